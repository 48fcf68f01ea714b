/*
 * Static access to categories through one shared dbCategory, converting between the data layer's
 * ICategory items and Category for both reading and saving.
 */
using PRIVALIN_DataSource;

using System.Collections.Generic;

namespace LanleVik
{
    public static class Categories 
    {
        public static dbCategory DbCategory = new dbCategory();

        public static List<Category> GetCategories()
        {
            // Each item is cast, so anything the data layer returns that is not a Category throws
            // InvalidCastException.
            return DbCategory.GetCategories().ConvertAll<Category>(c => (Category)c);
        }

        public static bool UpdateCategories(List<Category> categories)
        {
            return DbCategory.UpdateCategories(categories.ConvertAll<PRIVALIN_Interface.ICategory>(c => c));
        }
    }
}
