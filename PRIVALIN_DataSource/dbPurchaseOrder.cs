/*
 * Reads and writes supplier purchase orders and their lines through DBConnect, making each loaded
 * object with a static prototype's CreateNew. An order is inserted as Waiting and its lines are
 * inserted with their new ids written back. On receipt the header becomes Received and each line's
 * received quantity is added to stock. Extra anonymous objects give Run the values a record
 * doesn't carry, because Run takes each @name from the first source that has a property of that
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIVALIN_Interface;

namespace PRIVALIN_DataSource
{
    public class dbPurchaseOrder
    {
        /// <summary>
        /// Must be set before any query here, since each row object comes from its CreateNew.
        /// </summary>
        public static IPurchaseOrder purchaseOrder;

        public List<IPurchaseOrder> GetWaitingPurchaseOrder(int SupplierId)
        {
            return DBConnect.Query(purchaseOrder.CreateNew, "SELECT * FROM purchase_order WHERE status = @status AND SupplierID = @SupplierId ORDER BY Id",
                new { status = PurchaseOrderStatus.Waiting, SupplierId });
        }

        public List<IPurchaseOrder> GetWaitingPurchaseOrder()
        {
            return DBConnect.Query(purchaseOrder.CreateNew, "SELECT * FROM purchase_order WHERE status = @status ORDER BY Id",
                new { status = PurchaseOrderStatus.Waiting });
        }

        /// <summary>
        /// Saves the header as Waiting and gives its new Id.
        /// </summary>
        public int CreatePurchaseOrder(IPurchaseOrder po)
        {
            // The anonymous object is searched first, so @status is always Waiting whatever po
            // holds. Every other @name must be a property of po, or Run's First throws. The insert
            // and SELECT LAST_INSERT_ID() run on one connection, so the id returned is this row's.
            return Convert.ToInt32(DBConnect.Scalar("INSERT INTO purchase_order (OrderId, SupplierID, OrderDate, subtotal, freight, tax, Total, InvoiceNo, status) "
                + "VALUES (@OrderId, @SupplierID, @OrderDate, @subtotal, @freight, @tax, @Total, @InvoiceNo, @status); SELECT LAST_INSERT_ID()",
                new { status = PurchaseOrderStatus.Waiting }, po));
        }

        /// <summary>
        /// True when this supplier already has an order with this reference.
        /// </summary>
        public bool CheckPurchaseOrderNo(int SupplierID, string OrderRef)
        {
            // SELECT 1 yields 1 on a match and no row otherwise, and Scalar returns no row as
            // null.
            return DBConnect.Scalar("SELECT 1 FROM purchase_order WHERE SupplierID = @SupplierID AND OrderId = @OrderRef LIMIT 1",
                new { SupplierID, OrderRef }) != null;
        }

        /// <summary>
        /// Marks the order Received with its received date (now, when none is set), invoice no and
        /// amounts.
        /// </summary>
        public void ReceivePurchaseOrder(IPurchaseOrder po)
        {
            // A null RecievedDate is sent as DBNull, so COALESCE stores NOW(). @status again comes
            // from the anonymous object, so it is always Received.
            DBConnect.Execute("UPDATE purchase_order SET status = @status, RecievedDate = COALESCE(@RecievedDate, NOW()), InvoiceNo = @InvoiceNo, "
                + "subtotal = @subtotal, freight = @freight, tax = @tax, Total = @Total WHERE Id = @Id",
                new { status = PurchaseOrderStatus.Received }, po);
        }
    }

    public class dbPurchaseOrder_Detail
    {
        public static IPurchaseOrder_Detail purchaseOrder_Detail;

        /// <summary>
        /// The order's lines, each with a Product from dbProduct's prototype holding only the
        /// product's id and IdProductAttribute.
        /// </summary>
        public List<IPurchaseOrder_Detail> GetPurchaseOrder_detail(int POID)
        {
            return DBConnect.Query(() =>
            {
                var line = purchaseOrder_Detail.CreateNew();
                // Product must be assigned here, before Fill runs: the `Product.id` aliases are
                // set by walking into this object, and with a null Product those two columns are
                // skipped.
                line.Product = dbProduct.product.CreateNew();
                return line;
            }, "SELECT *, ProductId AS `Product.id`, ProductAttributeId AS `Product.IdProductAttribute` FROM purchase_order_detail "
                + "WHERE PO_ID = @POID ORDER BY Id", new { POID });
        }

        public int CreatePurchaseOrder_Detail(IPurchaseOrder_Detail line)
        {
            // The line is searched before ProductKey, so ProductKey's ids are used only for names
            // the line's own type lacks.
            return Convert.ToInt32(DBConnect.Scalar("INSERT INTO purchase_order_detail (PO_ID, ProductId, ProductAttributeId, Quantity, CostPrice) "
                + "VALUES (@PO_ID, @ProductId, @ProductAttributeId, @Quantity, @CostPrice); SELECT LAST_INSERT_ID()", line, ProductKey(line)));
        }

        public void CreatePurchaseOrder_Details(List<IPurchaseOrder_Detail> lines)
        {
            // Each insert opens its own connection, so a failure stops the loop with the earlier
            // lines already stored and their ids set.
            lines.ForEach(line => line.Id = CreatePurchaseOrder_Detail(line));
        }

        /// <summary>
        /// Stores each line's received quantity and cost, and adds the received quantity to its
        /// product's stock.
        /// </summary>
        public void ReceivePurchaseOrder_Details(List<IPurchaseOrder_Detail> lines)
        {
            lines.ForEach(line =>
            {
                DBConnect.Execute("UPDATE purchase_order_detail SET QuantityRecieved = @QuantityRecieved, CostPrice = @CostPrice WHERE Id = @Id", line);
                // The stock row is matched by product and combination; when none matches, nothing
                // is added.
                DBConnect.Execute("UPDATE stock SET Quantity = Quantity + @QuantityRecieved WHERE ProductId = @ProductId "
                    + "AND ProductAttributeId = @ProductAttributeId", line, ProductKey(line));
            });
        }

        private static object ProductKey(IPurchaseOrder_Detail line)
        {
            // line.Product must not be null here.
            return new { ProductId = line.Product.id, ProductAttributeId = line.Product.IdProductAttribute };
        }
    }
}
