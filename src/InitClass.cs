/*
 * Fills the data layer's static slots with one instance of each matching type from this namespace.
 */
using PRIVALIN_DataSource;

namespace LanleVik
{
    public static class InitClass
    {
        /// <summary>
        /// Each call replaces every slot with a fresh object. Shown types such as Product, Tag and
        /// StockItem have CreateNew methods that return a new object of their own class.
        /// </summary>
        public static void InitializeDatasource()
        {
            dbProduct.product = new Product();
            dbProductTag.productTags = new ProductTags();
            dbTag.tag = new Tag();
            dbOrder.order = new Order();
            dbOrderItem.orderDetail = new OrderItem();
            dbStockItem.stockItem = new StockItem();
            dbCategory.category = new Category();
            dbSettings.settings = new Settings();
            dbSettings.pakking = new Pakking();
            dbPurchaseOrder.purchaseOrder = new PurchaseOrder();
            dbPurchaseOrder_Detail.purchaseOrder_Detail = new PurchaseOrder_Detail();
            dbSupplier.supplier = new Supplier();
            dbContact.contact = new Contact();
            dbStores.store = new Store();
            dbEmployee.employee = new Employee();
        }
    }
}
