/*
 * Declares the enums and record interfaces the data layer works through, so that it never names
 * the host's concrete classes. Each interface's CreateNew (a property on IEmployee) gives the
 * object that a row is filled into.
 */
using System.Collections.Generic;

namespace PRIVALIN_Interface
{
    // Each record type's interface: CreateNew, which the data layer calls on the prototype that
    // InitClass hands it, and the members that code outside the class uses through the interface.
    // Rows are filled by column name, so a stored field needs no member here.

    public enum ImportType
    {
        Products,
        Combinations,
        Static_StockUpdate
    }

    /// <summary>
    /// One value per amount of the packing settings (Pakking).
    /// </summary>
    public enum PackingType
    {
        /// <summary>
        /// These names must match the keys of the stored Pakking JSON exactly, since
        /// LoadDictionarySettings parses those keys with Enum.Parse. Renaming a member breaks
        /// reading that setting.
        /// </summary>
        FlexDelivery,
        HomeDelivery,
        PakkeShopDelivery,
        BusinessDelivery,
        OutsideDkDelivery,
        Unkown
    }

    public enum PurchaseOrderStatus
    {
        /// <summary>
        /// CreatePurchaseOrder stores Waiting, GetWaitingPurchaseOrder selects it, and
        /// ReceivePurchaseOrder moves an order to Received.
        /// </summary>
        Waiting,
        Received
    }

    public interface ICategory
    {
        /// <summary>
        /// dbCategory.UpdateCategories writes back only the categories with this set to true.
        /// </summary>
        bool Update { get; }
        ICategory CreateNew();
    }

    public interface IContact
    {
        IContact CreateNew();
    }

    public interface IEmailSetting
    {
        IEmailSetting CreateNew();
    }

    public interface IEmployee
    {
        long IdEmployee { get; }
        string FirstName { get; }
        string LastName { get; }
        string Email { get; }
        IEmployee CreateNew { get; }
    }

    public interface IOrder
    {
        long? id { get; }
        string Reference { get; }
        /// <summary>
        /// dbOrder fills these address objects in place, so a new order must return them non-null.
        /// </summary>
        PacSoft.IAddress InvoiceAddress { get; }
        PacSoft.IAddress DeliveryAddress { get; }
        IOrder CreateNew();
    }

    public interface IOrderItem
    {
        long? id { get; }
        string Reference { get; }
        IOrderItem CreateNew();
    }

    public interface IPakking
    {
        IPakking CreateNew();
    }

    public interface IProduct
    {
        long id { get; }
        long IdProductAttribute { get; }
        long CategoryID { get; }
        string Name { get; }
        string CombinationName { get; }
        string CategoryName { get; }
        string Reference { get; }
        string Ean13 { get; set; }
        decimal Price { get; }
        int Quantity { get; }
        int Minimum_Quantity_Red { get; }
        string Stock_location { get; }
        string Stock_location_Alternative { get; }
        Dictionary<int, string> Links { get; }
        IProduct CreateNew();
    }

    public interface IProductTags
    {
        long IdProduct { get; }
        /// <summary>
        /// PersistProductTag first saves the tags with Id below 0 and sets their new Id, then links
        /// the product to every tag in this list.
        /// </summary>
        List<ITag> TagsList { get; }
        IProductTags CreateNew();
    }

    public interface IPurchaseOrder
    {
        IPurchaseOrder CreateNew();
    }

    public interface IPurchaseOrder_Detail
    {
        /// <summary>
        /// CreatePurchaseOrder_Details writes the inserted row's id back here.
        /// </summary>
        int Id { get; set; }
        int PO_ID { get; set; }
        /// <summary>
        /// Set by GetPurchaseOrder_detail's factory and read for the stock key, so it must not be
        /// null when lines are inserted or received.
        /// </summary>
        IProduct Product { get; set; }
        int Quantity { get; }
        int QuantityRecieved { get; set; }
        decimal CostPrice { get; set; }
        IPurchaseOrder_Detail CreateNew();
    }

    public interface ISettings
    {
        ISettings CreateNew();
    }

    public interface IStockItem
    {
        IStockItem CreateNew();
    }

    public interface IStore
    {
        IStore CreateNew();
    }

    public interface ISupplier
    {
        ISupplier CreateNew();
    }

    public interface ITag
    {
        long Id { get; set; }
        string Name { get; set; }
        ITag CreateNew();
    }
}

namespace PRIVALIN_Interface.PacSoft
{
    public interface IAddress
    {
        string Company { get; }
        string Phone { get; }
        IAddress CreateNew();
    }
}
