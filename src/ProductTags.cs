/*
 * Links a product to its tags. The ';'-separated Tags text becomes Tag objects, each looked up by
 * name in the data layer, and the whole record is persisted through ProductsTags. Save keeps the
 * text and the list in step by rebuilding the list first.
 */
using PRIVALIN_Interface;
using PRIVALIN_DataSource;
using System.Collections.Generic;
using System.Linq;

namespace LanleVik
{
    public static class ProductsTags
    {
        public static dbProductTag _dbProductTag = new dbProductTag();

        public static ProductTags GetProductTags(long idProduct)
        {
            // The cast needs the data layer to return a ProductTags instance; any other
            // IProductTags throws InvalidCastException.
            return (ProductTags)_dbProductTag.GetProductTags(idProduct);
        }

        public static List<ProductTags> GetAllProductTags()
        {
            return _dbProductTag.GetProductTags().ConvertAll(pt => (ProductTags)pt);
        }

        public static void PersistProductTags(ProductTags productTags)
        {
            _dbProductTag.PersistProductTag(productTags);
        }
    }

    public class ProductTags : IProductTags
    {
        public long IdProduct { get; set; }
        public string Name { get; set; }
        public string Tags { get; set; }
        public List<ITag> TagsList { get; set; }

        public IProductTags CreateNew()
        {
            return new ProductTags();
        }

        /// <summary>
        /// Rebuilds TagsList from the ';'-separated Tags; null or blank text gives an empty list.
        /// Each name is looked up in the data layer as split, untrimmed.
        /// </summary>
        public void CheckTags()
        {
            if (string.IsNullOrEmpty(this.Tags?.Trim()))
            {
                this.TagsList = new List<ITag>();
                return;
            }
            this.TagsList = this.Tags.Split(';').Select(t => new Tag(t)).Cast<ITag>().ToList();
        }

        public void Save()
        {
            // Rebuilt before persisting so that TagsList reflects the current Tags text.
            this.CheckTags();
            ProductsTags.PersistProductTags(this);
        }
    }
}
