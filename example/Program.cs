/*
 * Configures the data layer from App.config and loads the e-mail and carrier settings. It then
 * prints each waiting order with its lines, followed by the stock items on the way.
 */
using System;
using System.Configuration;
using LanleVik;
using LanleVik.PacSoft;
using PRIVALIN_DataSource;

namespace LanleVik.Example
{
    /// <summary>
    /// The host's part: settings from App.config, the data layer started, then the packing list
    /// of the waiting orders and the stock on the way.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The connection string must be set before InitializeDatasource or any load, since
            // every DBConnect call opens it. A missing LanleVik entry makes this line throw.
            DBConnect.ConnectionString = ConfigurationManager.ConnectionStrings["LanleVik"].ConnectionString;
            // bool.Parse accepts only true or false (in any case) and throws on a missing or
            // different value.
            DBConnect.Live = bool.Parse(ConfigurationManager.AppSettings["Live"]);
            GlobalClass.ShopURL = ConfigurationManager.AppSettings["ShopURL"];
            GlobalClass.PrestashopApiKey = ConfigurationManager.AppSettings["PrestashopApiKey"];
            GlobalClass.CompanyLogoURL = ConfigurationManager.AppSettings["CompanyLogoURL"];
            // This hands over the record prototypes the interfaces' comment describes, so it must
            // run before the first load.
            InitClass.InitializeDatasource();
            GlobalClass.Emails = EmailSetting.LoadEmailSetting();
            GlobalClass.PacSoftSettings = PacSoftTypeSettings.FetchCarierFromSite();

            Console.WriteLine($"{GlobalClass.Emails.Count} e-mail account(s), {GlobalClass.PacSoftSettings.Count} active carrier(s)");
            foreach (var order in Orders.GetWaitingOrders())
            {
                Console.WriteLine($"Order {order.Reference} {order.Invoice_Date:yyyy-MM-dd} {order.Customer}: {order.OrderType}");
                order.getOrderItems();
                foreach (var line in order.orderItems)
                    Console.WriteLine($"  {line.Quantity:0} x {line.Reference} {line.Description} @ {line.StockLocation} / {line.StockLocation_Alternative}");
            }
            Console.WriteLine("On the way:");
            foreach (var item in StockItems.GetWaitingStockItems())
                Console.WriteLine($"  {item.Refrence} {item.Description}: {item.On_the_Way} ({item.Stock_location})");
        }
    }
}
