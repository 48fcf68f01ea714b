/*
 * Represents a stock row and its quantities. StockItems loads and saves lists through the data
 * layer and casts each interface result back to StockItem. The location, comment, supplier and
 * link fields travel together as one JSON string through SerializedObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PRIVALIN_DataSource;
using PRIVALIN_Interface;

using Newtonsoft.Json;

namespace LanleVik
{
    public static class StockItems
    {
        public static dbStockItem DbStockItem = new dbStockItem();

        public static List<StockItem> GetStockItems()
        {
            // Each item must be a StockItem underneath; otherwise the cast throws
            // InvalidCastException.
            return DbStockItem.LoadStockItems().ConvertAll(I => (StockItem)I);
        }

        public static List<StockItem> GetWaitingStockItems()
        {
            // Loads every item and then filters in memory to those with goods on the way.
            return DbStockItem.LoadStockItems().ConvertAll(I => (StockItem)I).Where(w => w.On_the_Way > 0).ToList();
        }

        public static bool UpdatetStockItem(List<StockItem> stockItems)
        {
            return DbStockItem.PersistStockItems(stockItems.ConvertAll(i => (IStockItem)i));
        }

        public static List<StockItem> GetSpecificStockItems(List<long> ProductsIds)
        {
            // Same cast-back pattern, with the data layer filtering by product IDs here, or by EAN
            // below.
            return DbStockItem.LoadspeseficStockItems(ProductsIds).ConvertAll(s => (StockItem)s);
        }

        public static List<StockItem> GetSpecificStockItemByEan(string ProductsEAN)
        {
            return DbStockItem.LoadspeseficStockItemByEan(ProductsEAN).ConvertAll(s => (StockItem)s);
        }
    }

    public class StockItem : IStockItem
    {
        public long id { get; set; }
        public long ProductId { get; set; }
        public long ProductAttributeId { get; set; }
        public string EanCode { get; set; }
        public string Description { get; set; }
        public decimal InitialQuantity { get; set; }
        /// <summary>
        /// Derived as InitialQuantity plus QuantityToAdd. Setting it changes QuantityToAdd instead:
        /// with InitialQuantity 10, setting 14 makes QuantityToAdd 4.
        /// </summary>
        public decimal FinalQuantity { get { return InitialQuantity + QuantityToAdd; } set { QuantityToAdd = value - InitialQuantity; } }
        public decimal QuantityToAdd { get; set; }
        /// <summary>
        /// Final quantity plus reserved, so reserved units count as physically present.
        /// </summary>
        public decimal PhysicalQuantity { get { return FinalQuantity + ReservedQuantity; } }
        public bool ProductActive { get; set; }
        public decimal ReservedQuantity { get; set; }
        public decimal Cost_Price { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// True for any positive On_the_Way, the same test GetWaitingStockItems filters on.
        /// </summary>
        public bool WaitingItem { get { return On_the_Way > 0; } }
        public int On_the_Way { get; set; }
        public string Comment { get; set; }
        public string SupplierLink { get; set; }
        public string Stock_location { get; set; }
        public string Stock_location_Alternative { get; set; }
        public int MinimumQuantityRed { get; set; }
        /// <summary>
        /// The red threshold plus 20%, rounded up: red 7 gives 8.4, so 9, and red 0 gives 0.
        /// </summary>
        public int MinimumQuantityYellow { get { return (int)Math.Ceiling(MinimumQuantityRed * 1.2); } }
        public string Refrence { get; set; }
        public Dictionary<int, string> Links { get; set; }

        /// <summary>
        /// Packs the six free-form fields into one JSON object for storage; the setter unpacks it
        /// and overwrites all six.
        /// </summary>
        public string SerializedObject
        {
            get
            {
                return JsonConvert.SerializeObject(new
                {
                    Stock_location,
                    Stock_location_Alternative,
                    On_the_Way,
                    Comment,
                    SupplierLink,
                    Links
                });
            }
            set
            {
                // An empty string resets all six fields to empty values and zero instead of being
                // parsed.
                if (value == "")
                {
                    Stock_location = "";
                    Stock_location_Alternative = "";
                    On_the_Way = 0;
                    Comment = "";
                    SupplierLink = "";
                    Links = new Dictionary<int, string>();
                    return;
                }

                var definition = new
                {
                    Stock_location = "",
                    Stock_location_Alternative = "",
                    On_the_Way = 0,
                    Comment = "",
                    SupplierLink = "",
                    Links = new Dictionary<int, string>()
                };

                // The anonymous template only fixes the shape and types that Json.NET reads into.
                var serializeObj = JsonConvert.DeserializeAnonymousType(value, definition);

                Stock_location = serializeObj.Stock_location;
                Stock_location_Alternative = serializeObj.Stock_location_Alternative;
                On_the_Way = serializeObj.On_the_Way;
                Comment = serializeObj.Comment;
                SupplierLink = serializeObj.SupplierLink;
                // Without stored links, one entry is built from SupplierLink: key 1 if it contains
                // "efuma", otherwise 2 (also when SupplierLink is null).
                Links = (serializeObj.Links != null && serializeObj.Links.Count >= 1) ? serializeObj.Links : new Dictionary<int, string> { { (serializeObj.SupplierLink?.Contains("efuma") == true) ? 1 : 2, serializeObj.SupplierLink } };
            }
        }

        public IStockItem CreateNew()
        {
            return new StockItem();
        }
    }
}
