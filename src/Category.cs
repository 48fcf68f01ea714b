/*
 * Plain data record for a category implementing ICategory, carrying its parent through parentID,
 * its ordering through Position, an Active and an Update flag, and page text and metadata;
 * CreateNew returns a blank instance for callers that only hold the interface.
 */
using PRIVALIN_Interface;

using PRIVALIN_DataSource;


namespace LanleVik
{
    public class Category : ICategory
    {
        public long Id { get; set; }

        public long parentID { get; set; }

        public string Name { get; set; }

        public string ShortDescription { get; set; }

        public string Description { get; set; }

        public string MetaTitle { get; set; }

        public string MetaDescription { get; set; }

        public string PageURL { get; set; }

        public int Position { get; set; }

        public bool Active { get; set; }

        public bool Update { get; set; }

        public ICategory CreateNew()
        {
            return new Category();
        }
    }
}
