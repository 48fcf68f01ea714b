using System.Collections.Generic;
using System.Linq;
using PRIVALIN_Interface;

namespace PRIVALIN_DataSource
{
    /// <summary>
    /// A product or one of its combinations as the data layer loads it; CombinationID and
    /// IdProductAttribute are 0 for a plain product.
    /// </summary>
    public class ProductDTO : IProduct
    {
        public long id { get; set; }
        public long IdProductAttribute { get; set; }
        public long CombinationID { get; set; }
        public string Name { get; set; }
        public string CombinationName { get; set; }
        public string Reference { get; set; }
        public string Ean13 { get; set; }
        public long CategoryID { get; set; }
        public string CategoryName { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        public string Stock_location { get; set; }
        public string Stock_location_Alternative { get; set; }
        public int Minimum_Quantity_Red { get; set; }
        public int On_the_Way { get; set; }
        /// <summary>
        /// Supplier id to the product's page at that supplier.
        /// </summary>
        public Dictionary<int, string> Links { get; set; }
        /// <summary>
        /// Image ids joined by ','.
        /// </summary>
        public string PicturesID { get; set; }

        public virtual IProduct CreateNew()
        {
            return new ProductDTO();
        }
    }

    public static class ProductDTOExtensions
    {
        /// <summary>
        /// A new TChild holding the values of parent's TParent properties.
        /// </summary>
        public static TChild ParentToChild<TParent, TChild>(this TParent self, TParent parent) where TChild : TParent, new()
        {
            var child = new TChild();
            foreach (var property in typeof(TParent).GetProperties().Where(p => p.CanRead && p.CanWrite))
                property.SetValue(child, property.GetValue(parent));
            return child;
        }
    }
}
