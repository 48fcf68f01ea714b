/*
 * Models a purchase order to a supplier and its detail lines, plus the static PurchaseOrders
 * helper that loads, creates and receives them through dbPurchaseOrder and PurchaseOrders_Detail.
 * Loading attaches each order's details right after the header rows arrive. Creating writes the
 * header first so its new Id can be stamped on every detail before the details are written.
 * GetProductsViews turns details into editable view rows, and SetDetailsFromview copies received
 * quantities and cost prices back, matching on product id and attribute.
 */
using System;
using System.Linq;
using PRIVALIN_Interface;
using System.Collections.Generic;

using ErrorLogging;

using PRIVALIN_DataSource;

namespace LanleVik
{
    public class PurchaseOrder : IPurchaseOrder
    {
        public int Id { get; set; }
        public string OrderId { get; set; }
        public int SupplierID { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? RecievedDate { get; set; }

        public decimal subtotal { get; set; }
        public decimal freight { get; set; }
        public decimal tax { get; set; }
        public decimal Total { get; set; }

        public string InvoiceNo { get; set; }

        public PurchaseOrderStatus status { get; set; }

        public List<IPurchaseOrder_Detail> purchaseOrder_Details { get; set; }

        /// <summary>
        /// Resolved on each read from Instance.AllSuppliers by SupplierID, so it is null when no
        /// supplier has that id.
        /// </summary>
        public ISupplier supplier => Instance.AllSuppliers.FirstOrDefault(s => s.id == this.SupplierID);

        #region ICloneable
        public IPurchaseOrder CreateNew()
        {
            return new PurchaseOrder();
        }
        #endregion

        #region Product Management methods

        public void SetDetailsFromview(List<PurchaseOrderDetailView> productsViews)
        {
            // Each detail is matched to the view row with the same IdProduct and
            // IdProductAttribute; when no row matches, product is null and the next line throws
            // NullReferenceException, leaving details earlier in the list already updated.
            this.purchaseOrder_Details.ForEach(p => {
                    var product = productsViews.FirstOrDefault(pv => pv.IdProduct == p.Product.id && pv.IdProductAttribute == p.Product.IdProductAttribute);
                    p.QuantityRecieved = product.QuantityRecieved;
                    p.CostPrice = product.CostPrice;
                });
        }

         public List<PurchaseOrderDetailView> GetProductsViews()
        {
            List<PurchaseOrderDetailView> productsview = new List<PurchaseOrderDetailView>();
            try
            {
                // Received quantity starts equal to the ordered quantity until edited;
                // SupplierLink is the link stored under this order's SupplierID, or "" when Links
                // is null or has no such key.
                productsview = this.purchaseOrder_Details.Select(pod=> new PurchaseOrderDetailView {
                    IdProduct = pod.Product.id,
                    IdProductAttribute = pod.Product.IdProductAttribute,
                    ProductRefrence = pod.Product.Reference,
                    CategoryName = pod.Product.CategoryName,
                    Name = pod.Product.Name,
                    CombinationName = pod.Product.CombinationName,
                    Ean13 = pod.Product.Ean13,
                    SupplierLink = pod.Product.Links != null && pod.Product.Links.ContainsKey(this.SupplierID) ? pod.Product.Links[this.SupplierID]:"",
                    Stock_location = pod.Product.Stock_location,
                    Stock_location_Alternative = pod.Product.Stock_location_Alternative,
                    Minimum_Quantity_Red=  pod.Product.Minimum_Quantity_Red,
                    Price=  pod.Product.Price,
                    OrderQuantity = pod.Quantity,
                    QuantityRecieved = pod.Quantity,
                    StockQuantity = pod.Product.Quantity,
                    CostPrice = pod.CostPrice
                }).ToList();
            }
            catch(Exception e)
            {
                // Any exception, such as a detail with a null Product, is logged and the
                // still-empty list from the top of the method is returned.
                DLog.Logger.CreateLog(DLogEventLevel.Error, "Error in GetProductsViews", null, null, e);
            }
            return productsview;
        }
        #endregion

    }

    public static class PurchaseOrders 
    {
        public static dbPurchaseOrder DbPurchaseOrder = new dbPurchaseOrder();

        public static List<PurchaseOrder> GetWaitingPurchaseOrders(int SupplierId)
        {
            // Details are fetched with one extra query per order, so N waiting orders cost N + 1
            // data-layer calls.
            var results = DbPurchaseOrder.GetWaitingPurchaseOrder(SupplierId).ConvertAll<PurchaseOrder>(x => (PurchaseOrder)x);
             results.ForEach(o => o.purchaseOrder_Details = PurchaseOrders_Detail.GetWaitingPurchaseOrders(o.Id).ConvertAll<IPurchaseOrder_Detail>(x => x));
            return results;
        }

        public static List<PurchaseOrder> GetWaitingPurchaseOrders()
        {
            // Same as the overload above but with no supplier filter.
            var results = DbPurchaseOrder.GetWaitingPurchaseOrder().ConvertAll<PurchaseOrder>(x => (PurchaseOrder)x);
            results.ForEach(o => o.purchaseOrder_Details = PurchaseOrders_Detail.GetWaitingPurchaseOrders(o.Id).ConvertAll<IPurchaseOrder_Detail>(x=>x));
            return results;
        }


        public static void CreatePurchaseOrder(PurchaseOrder purchaseOrder)
        {
            // The header must be written first, because the Id returned here is copied into every
            // detail's PO_ID before the details are saved.
            purchaseOrder.Id = DbPurchaseOrder.CreatePurchaseOrder(purchaseOrder);
            purchaseOrder.purchaseOrder_Details.ForEach(pod => pod.PO_ID = purchaseOrder.Id);
            // Each detail is cast to PurchaseOrder_Detail, so any other IPurchaseOrder_Detail
            // implementation throws InvalidCastException.
            PurchaseOrders_Detail.CreatePurchaseOrder_Details(purchaseOrder.purchaseOrder_Details.ConvertAll<PurchaseOrder_Detail>(pod => (PurchaseOrder_Detail)pod));
        }

        public static bool CheckPurchaseOrderNo(int SupplierID, string OrderRef)
        {
            return DbPurchaseOrder.CheckPurchaseOrderNo(SupplierID, OrderRef);
        }

        public static void ReceivePurchaseOrder(PurchaseOrder purchaseOrder)
        {
            // The header is sent before the details, which are passed as they stand, for example
            // after SetDetailsFromview has filled their received quantities and cost prices.
            DbPurchaseOrder.ReceivePurchaseOrder(purchaseOrder);
            PurchaseOrders_Detail.ReceivePurchaseOrder_Details(purchaseOrder.purchaseOrder_Details.ConvertAll<PurchaseOrder_Detail>(pod => (PurchaseOrder_Detail)pod));
        }
    }
}
