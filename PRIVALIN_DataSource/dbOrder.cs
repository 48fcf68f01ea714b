using System;
using System.Collections.Generic;
using PRIVALIN_Interface;

namespace PRIVALIN_DataSource
{
    public class dbOrder
    {
        public static IOrder order;

        public List<IOrder> GetOrders()
        {
            return Load("");
        }

        /// <summary>
        /// Orders dated from StartDate's day to EndDate's day, both included; status 0 takes every
        /// status.
        /// </summary>
        public List<IOrder> GetOrdersByDates(DateTime StartDate, DateTime EndDate, int status = 0)
        {
            return Load("WHERE DATE(Invoice_Date) BETWEEN DATE(@StartDate) AND DATE(@EndDate) AND (@status = 0 OR orderStatusID = @status)",
                new { StartDate, EndDate, status });
        }

        /// <summary>
        /// Orders whose invoice or delivery address has this phone number.
        /// </summary>
        public List<IOrder> GetOrdersBycustomerPhone(string phoneNo)
        {
            return Load("WHERE id IN (SELECT OrderId FROM address WHERE Phone = @phoneNo)", new { phoneNo });
        }

        /// <summary>
        /// Stores orderStatusID and orderStatus; false when no order has the id.
        /// </summary>
        public bool UpdateOrderStatus(IOrder o)
        {
            return DBConnect.Execute("UPDATE orders SET orderStatusID = @orderStatusID, orderStatus = @orderStatus WHERE id = @id", o) > 0;
        }

        public int LoadIsRedOrder(long OrderId)
        {
            return Convert.ToInt32(DBConnect.Scalar("SELECT IsRedOrder FROM orders WHERE id = @OrderId", new { OrderId }) ?? 0);
        }

        public string LoadOrderMessage(long OrderId)
        {
            return (string)DBConnect.Scalar("SELECT Message FROM orders WHERE id = @OrderId", new { OrderId });
        }

        private List<IOrder> Load(string where, object args = null)
        {
            var orders = DBConnect.Query(order.CreateNew, "SELECT * FROM orders " + where + " ORDER BY Invoice_Date, id", args);
            // Each order's own address objects are filled in place.
            foreach (var o in orders)
            {
                DBConnect.Query(() => o.InvoiceAddress, "SELECT * FROM address WHERE OrderId = @id AND Kind = 'invoice'", o);
                DBConnect.Query(() => o.DeliveryAddress, "SELECT * FROM address WHERE OrderId = @id AND Kind = 'delivery'", o);
            }
            return orders;
        }
    }

    public class dbOrderItem
    {
        public static IOrderItem orderDetail;

        /// <summary>
        /// Lines with their product's stock JSON (SerializedObject) and their order's id, date and
        /// customer.
        /// </summary>
        private const string Select = "SELECT l.*, s.SerializedObject, CAST(o.id AS CHAR) AS OrdersId, o.CustomerId AS ContactID, "
            + "o.Customer_Email AS ContactEmail, o.Customer AS ContactName, o.Invoice_Date AS OrderDate FROM order_detail l "
            + "JOIN orders o ON o.id = l.OrderID LEFT JOIN stock s ON s.ProductId = l.ProductID AND s.ProductAttributeId = l.CombinationID ";

        public List<IOrderItem> LoadOrderDetail(long OrderId)
        {
            return DBConnect.Query(orderDetail.CreateNew, Select + "WHERE l.OrderID = @OrderId ORDER BY l.id", new { OrderId });
        }

        public List<IOrderItem> LoadOrdersDetail(List<long> OrdersId)
        {
            return DBConnect.Query(orderDetail.CreateNew, Select + "WHERE FIND_IN_SET(l.OrderID, @ids) ORDER BY l.OrderID, l.id",
                new { ids = string.Join(",", OrdersId) });
        }

        /// <summary>
        /// Every line that sold this product or combination, newest order first.
        /// </summary>
        public List<IOrderItem> LoadItemOrdersHistory(long ProductID, long ProductAttributID, ImportType importType)
        {
            return DBConnect.Query(orderDetail.CreateNew, Select + "WHERE l.ProductID = @ProductID AND l.CombinationID = @ProductAttributID "
                + "ORDER BY o.Invoice_Date DESC, l.id", new { ProductID, ProductAttributID });
        }
    }
}
