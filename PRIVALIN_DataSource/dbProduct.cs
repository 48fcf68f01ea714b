using System.Collections.Generic;
using System.Linq;
using PRIVALIN_Interface;

namespace PRIVALIN_DataSource
{
    public class dbProduct
    {
        public static IProduct product;

        /// <summary>
        /// One row per product and per combination, with its category name, stock (the stock
        /// JSON gives the locations, units on the way and supplier links) and image ids.
        /// </summary>
        private const string Select = "SELECT p.*, p.IdProductAttribute AS CombinationID, c.Name AS CategoryName, s.Quantity, "
            + "s.MinimumQuantityRed AS Minimum_Quantity_Red, NULLIF(s.SerializedObject, '') AS Json, "
            + "(SELECT GROUP_CONCAT(i.id ORDER BY i.id) FROM image i WHERE i.ProductId = p.id AND i.ProductAttributeId = p.IdProductAttribute) AS PicturesID "
            + "FROM product p LEFT JOIN category c ON c.Id = p.CategoryID "
            + "LEFT JOIN stock s ON s.ProductId = p.id AND s.ProductAttributeId = p.IdProductAttribute ";

        public IProduct GetProduct(long id, long? id_attribute)
        {
            return DBConnect.Query(product.CreateNew, Select + "WHERE p.id = @id AND p.IdProductAttribute = @attribute",
                new { id, attribute = id_attribute ?? 0 }).FirstOrDefault();
        }

        public List<IProduct> GetWebProducts()
        {
            return DBConnect.Query(product.CreateNew, Select + "ORDER BY p.id, p.IdProductAttribute");
        }

        /// <summary>
        /// The category belongs to the product, so its combinations move with it.
        /// </summary>
        public void UpdateProductCategories(IProduct p)
        {
            DBConnect.Execute("UPDATE product SET CategoryID = @CategoryID WHERE id = @id", p);
        }

        public void updateProducts(List<IProduct> products)
        {
            products.ForEach(p => DBConnect.Execute("UPDATE product SET Name = @Name, CombinationName = @CombinationName, "
                + "Reference = @Reference, Ean13 = @Ean13, CategoryID = @CategoryID, Price = @Price "
                + "WHERE id = @id AND IdProductAttribute = @IdProductAttribute", p));
        }

        /// <summary>
        /// The product's images, or with idProductAttribute the combination's own, at the first
        /// store's Url: id 123 gives {Url}/img/p/1/2/3/123.jpg.
        /// </summary>
        public static List<string> GetProductImageURL(long idProduct, long? idProductAttribute)
        {
            var url = DBConnect.Scalar("SELECT Url FROM store ORDER BY Id LIMIT 1");
            var ids = (string)DBConnect.Scalar("SELECT GROUP_CONCAT(id ORDER BY id) FROM image WHERE ProductId = @idProduct AND ProductAttributeId = @attribute",
                new { idProduct, attribute = idProductAttribute ?? 0 });
            return ids?.Split(',').Select(id => $"{url}/img/p/{string.Join("/", id.ToCharArray())}/{id}.jpg").ToList() ?? new List<string>();
        }
    }

    public class dbStockItem
    {
        public static IStockItem stockItem;

        private const string Select = "SELECT s.*, s.Quantity AS InitialQuantity, p.Ean13 AS EanCode, p.Name AS Description, p.Price, "
            + "p.Reference AS Refrence FROM stock s LEFT JOIN product p ON p.id = s.ProductId AND p.IdProductAttribute = s.ProductAttributeId ";

        public List<IStockItem> LoadStockItems()
        {
            return DBConnect.Query(stockItem.CreateNew, Select + "ORDER BY s.id");
        }

        public List<IStockItem> LoadspeseficStockItems(List<long> ProductsIds)
        {
            return DBConnect.Query(stockItem.CreateNew, Select + "WHERE FIND_IN_SET(s.ProductId, @ids) ORDER BY s.id",
                new { ids = string.Join(",", ProductsIds) });
        }

        public List<IStockItem> LoadspeseficStockItemByEan(string ProductsEAN)
        {
            return DBConnect.Query(stockItem.CreateNew, Select + "WHERE p.Ean13 = @ProductsEAN ORDER BY s.id", new { ProductsEAN });
        }

        /// <summary>
        /// Stores each item's FinalQuantity as its quantity, with its JSON, cost price and red
        /// minimum.
        /// </summary>
        public bool PersistStockItems(List<IStockItem> stockItems)
        {
            stockItems.ForEach(i => DBConnect.Execute("UPDATE stock SET Quantity = @FinalQuantity, SerializedObject = @SerializedObject, "
                + "Cost_Price = @Cost_Price, MinimumQuantityRed = @MinimumQuantityRed WHERE id = @id", i));
            return true;
        }
    }

    public class dbTag
    {
        public static ITag tag;

        /// <summary>
        /// The stored tag of that name, else a new one with Id -1 for saveTag to persist.
        /// </summary>
        public ITag GetTag(string TagName)
        {
            var found = DBConnect.Query(tag.CreateNew, "SELECT * FROM tag WHERE Name = @TagName", new { TagName }).FirstOrDefault();
            if (found != null)
                return found;
            var unknown = tag.CreateNew();
            unknown.Id = -1;
            unknown.Name = TagName;
            return unknown;
        }

        public List<ITag> GetTags()
        {
            return DBConnect.Query(tag.CreateNew, "SELECT * FROM tag ORDER BY Id");
        }

        /// <summary>
        /// Inserts the tag and gives its new id.
        /// </summary>
        public int PersistTag(ITag t)
        {
            return System.Convert.ToInt32(DBConnect.Scalar("INSERT INTO tag (Name, IdLang) VALUES (@Name, @IdLang); SELECT LAST_INSERT_ID()", t));
        }
    }

    public class dbProductTag
    {
        public static IProductTags productTags;

        /// <summary>
        /// Each product's name and its tag names joined by ';'.
        /// </summary>
        private const string Select = "SELECT p.id AS IdProduct, p.Name, COALESCE(GROUP_CONCAT(t.Name ORDER BY t.Id SEPARATOR ';'), '') AS Tags "
            + "FROM product p LEFT JOIN product_tag pt ON pt.IdProduct = p.id LEFT JOIN tag t ON t.Id = pt.IdTag WHERE p.IdProductAttribute = 0 ";

        public IProductTags GetProductTags(long idProduct)
        {
            return DBConnect.Query(productTags.CreateNew, Select + "AND p.id = @idProduct GROUP BY p.id", new { idProduct }).FirstOrDefault();
        }

        public List<IProductTags> GetProductTags()
        {
            return DBConnect.Query(productTags.CreateNew, Select + "GROUP BY p.id ORDER BY p.id");
        }

        /// <summary>
        /// Saves the new tags (Id below 0) first, then links the product to exactly TagsList.
        /// </summary>
        public void PersistProductTag(IProductTags pt)
        {
            foreach (var t in pt.TagsList.Where(t => t.Id < 0))
                t.Id = new dbTag().PersistTag(t);
            DBConnect.Execute("DELETE FROM product_tag WHERE IdProduct = @IdProduct", pt);
            foreach (var t in pt.TagsList)
                DBConnect.Execute("INSERT IGNORE INTO product_tag (IdProduct, IdTag) VALUES (@IdProduct, @Id)", pt, t);
        }
    }
}
