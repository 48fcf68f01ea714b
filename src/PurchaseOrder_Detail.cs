/*
 * Defines a purchase order line, the flat view row used to show and edit lines, and static helpers
 * that load, create and receive lines through one shared dbPurchaseOrder_Detail. Loading replaces
 * each line's Product with the result of GetProduct, so loaded lines carry full product data.
 */
using PRIVALIN_Interface;
using PRIVALIN_DataSource;
using System;
using System.Collections.Generic;

namespace LanleVik
{
    public class PurchaseOrder_Detail : IPurchaseOrder_Detail
    {
        public int Id { get; set; }
        public int PO_ID { get; set; }
        public IProduct Product { get; set; }
        public int Quantity { get; set; }
        public int QuantityRecieved { get; set; }
        public int StockQuantity { get; set; }
        public decimal CostPrice { get; set; }

        #region ICloneable
        public IPurchaseOrder_Detail CreateNew()
        {
            return new PurchaseOrder_Detail();
        }
        #endregion
    }

    public class PurchaseOrderDetailView
    {
        public long? IdProduct { get; set; }
        public long? IdProductAttribute { get; set; }

        public string ProductRefrence { get; set; }
        public string CategoryName { get; set; }
        public string Name { get; set; }
        public string CombinationName { get; set; }
        public string Ean13 { get; set; }
        public string SupplierLink { get; set; }
        public string Stock_location { get; set; }
        public string Stock_location_Alternative { get; set; }

        public int Minimum_Quantity_Red { get; set; }
        /// <summary>
        /// Yellow threshold is the red one times 1.2 rounded up, so red 10 gives 12 and red 7 gives
        /// 9.
        /// </summary>
        public int Minimum_Quantity_Yellow => (int)Math.Ceiling((double)Minimum_Quantity_Red * 1.2);

        public decimal Price { get; set; }

        public int OrderQuantity { get; set; }
        public int QuantityRecieved { get; set; }
        public int StockQuantity { get; set; }
        public decimal CostPrice { get; set; }
    }

    public static class PurchaseOrders_Detail 
    {
        public static dbPurchaseOrder_Detail DbPurchaseOrder_Detail = new dbPurchaseOrder_Detail();

        public static List<PurchaseOrder_Detail> GetWaitingPurchaseOrders(int POID)
        {
            var results = DbPurchaseOrder_Detail.GetPurchaseOrder_detail(POID).ConvertAll<PurchaseOrder_Detail>(x => (PurchaseOrder_Detail)x);
            // The Product reference from the detail rows is used to fetch the full product, which
            // replaces it on the line.
            results.ForEach(wod => wod.Product = (wod.Product as Product).GetProduct());
            return results;
        }

        public static void CreatePurchaseOrder_Detail(PurchaseOrder_Detail purchaseOrder_Detail)
        {
            // Stores the id returned by the data layer on the line that was saved.
            purchaseOrder_Detail.Id = DbPurchaseOrder_Detail.CreatePurchaseOrder_Detail(purchaseOrder_Detail);
        }


        public static void CreatePurchaseOrder_Details(List<PurchaseOrder_Detail> purchaseOrder_Details)
        {
            // Lines are expected to carry PO_ID already, which PurchaseOrders.CreatePurchaseOrder
            // sets before calling this.
            DbPurchaseOrder_Detail.CreatePurchaseOrder_Details(purchaseOrder_Details.ConvertAll<IPurchaseOrder_Detail>(pod => pod));
        }

        public static void ReceivePurchaseOrder_Details(List<PurchaseOrder_Detail> purchaseOrder_Details)
        {
            // Reached from PurchaseOrders.ReceivePurchaseOrder after the header has been sent.
            DbPurchaseOrder_Detail.ReceivePurchaseOrder_Details(purchaseOrder_Details.ConvertAll<IPurchaseOrder_Detail>(pod => pod));
        }
    }
    
}
