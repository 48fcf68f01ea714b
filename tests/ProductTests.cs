/*
 * Runs product, category, tag, product-tag and stock queries and updates against the seed rows,
 * with the database reset before each test. A product is keyed by id plus IdProductAttribute, so
 * product 10's plain row (0) and its combination (7) are separate entries, each with its own
 * price, reference and pictures. After each update the tests read the value back to confirm it was
 * stored, and check that neighbouring rows were left as they were.
 */
using System.Collections.Generic;
using System.Linq;
using PRIVALIN_Interface;
using Xunit;

namespace LanleVik.Tests
{
    public class ProductTests
    {
        public ProductTests() => Db.Reset();

        [Fact]
        public void ProductsComeWithCategoryStockLinksAndPictures()
        {
            // The result is sorted here because the assertions below depend on order.
            var products = Products.GetProducts().OrderBy(p => p.id).ThenBy(p => p.IdProductAttribute).ToList();
            // For a combination row, ToString adds the combination name after a colon.
            Assert.Equal(new[] { "Cup", "Cup: Red", "Plate" }, products.Select(p => p.ToString()));
            var cup = products[0];
            // The cup's stock JSON gives the locations and an On_the_Way of 3, and WaitingItem
            // comes back true. Quantity and the red minimum come from the stock row.
            Assert.Equal(("Cups", 5, 2, "A1", "B2", true), (cup.CategoryName, cup.Quantity, cup.Minimum_Quantity_Red, cup.Stock_location, cup.Stock_location_Alternative, cup.WaitingItem));
            // Each Links entry is shown as its supplier key, a colon and the URL.
            Assert.Equal(new[] { "1: http://efuma/10" }, cup.LinkStr);
            // Images 12 and 13 belong to the plain row and image 14 to the combination.
            Assert.Equal(new long[] { 12, 13 }, cup.PictureIds);
            Assert.Equal(new long[] { 14 }, products[1].PictureIds);

            var red = Products.GetProduct(10, 7);
            // For a combination, CombinationID and IdProductAttribute both hold the attribute id
            // 7.
            Assert.Equal((7L, 7L, "C10R", 22m), (red.CombinationID, red.IdProductAttribute, red.Reference, red.Price));
            Assert.Equal("Red", ((Product)red.GetProduct()).CombinationName);
            Assert.Equal("Cup", ((Product)new Product().GetProduct(10)).ToString());
        }

        [Fact]
        public void ProductUpdatesAreStored()
        {
            var red = Products.GetProduct(10, 7);
            red.CategoryID = 4;
            Products.UpdateProductCategories(red);
            // The category is the product's: the plain row moves too.
            Assert.Equal("Mugs", Products.GetProduct(10).CategoryName);

            red.Price = 25;
            red.Ean13 = "5701234000121";
            // Only the combination row is written, so the plain row keeps its price of 20.
            Products.UpdateProducts(new List<Product> { red });
            var stored = Products.GetProduct(10, 7);
            Assert.Equal((25m, "5701234000121"), (stored.Price, stored.Ean13));
            Assert.Equal(20m, Products.GetProduct(10).Price);
        }

        [Fact]
        public void CategoriesUpdateOnlyThoseMarked()
        {
            var categories = Categories.GetCategories();
            Assert.Equal(new[] { "Cups", "Mugs" }, categories.Select(c => c.Name));
            categories.ForEach(c => c.Name += "!");
            // Every name changes in memory, but only the entry marked Update is stored.
            categories[1].Update = true;
            Assert.True(Categories.UpdateCategories(categories));
            Assert.Equal(new[] { "Cups", "Mugs!" }, Categories.GetCategories().Select(c => c.Name));
        }

        [Fact]
        public void TagsAreFoundOrMadeAndSaved()
        {
            Assert.Equal(new[] { "red", "blue" }, Tags.GetTags().Select(t => t.Name));
            // Building a Tag from a name looks the name up: a known name gets its id, and an
            // unknown one gets -1 until it is saved.
            Assert.Equal(1, new Tag("red").Id);
            var green = new Tag("green");
            Assert.Equal((-1L, "green"), (green.Id, green.Name));
            green.saveTag();
            Assert.Equal(green.Id, Tags.GetTag("green").Id);
            // The new id comes after the two seeded tags.
            Assert.True(green.Id > 2);

            // Id 0 is not new: nothing is saved.
            new Tag { Name = "pink" }.saveTag();
            // GetTag returns a tag with id -1 for a name that is not in the table.
            Assert.Equal(-1, Tags.GetTag("pink").Id);
        }

        [Fact]
        public void ProductTagsSaveNewTagsAndLinks()
        {
            // There is one entry per product; the plate has no tags and gives an empty string.
            Assert.Equal(new[] { "red", "" }, ProductsTags.GetAllProductTags().Select(pt => pt.Tags));
            var tags = ProductsTags.GetProductTags(10);
            Assert.Equal("Cup", tags.Name);
            // Tags are separated by semicolons. Saving adds the unknown tag to the tag table and
            // replaces the product's links, so "red" is gone afterwards.
            tags.Tags = "blue;violet";
            tags.Save();
            Assert.Equal("blue;violet", ProductsTags.GetProductTags(10).Tags);
            Assert.True(Tags.GetTag("violet").Id > 0);

            tags.Tags = " ";
            // A blank tag string gives an empty list, not a list with one blank tag.
            tags.CheckTags();
            Assert.Empty(tags.TagsList);
        }

        [Fact]
        public void StockItemsLoadFilterAndPersist()
        {
            var items = StockItems.GetStockItems();
            Assert.Equal(new[] { "A1", "" }, items.Select(i => i.Stock_location));
            // InitialQuantity is the stored quantity, and Links is keyed by supplier id, here 1.
            Assert.Equal((5m, "5701234000107", "Cup", "C10", "http://efuma/10"), (items[0].InitialQuantity, items[0].EanCode, items[0].Description, items[0].Refrence, items[0].Links[1]));
            // Only product 10 has goods on the way.
            Assert.Equal(10, StockItems.GetWaitingStockItems().Single().ProductId);
            // Id 12 has no stock row and is skipped.
            Assert.Equal(11, StockItems.GetSpecificStockItems(new List<long> { 11, 12 }).Single().ProductId);
            Assert.Equal(10, StockItems.GetSpecificStockItemByEan("5701234000107").Single().ProductId);

            var plate = items[1];
            // FinalQuantity is stored as the new quantity and comes back as InitialQuantity. The
            // location, link and prices are stored as well.
            plate.FinalQuantity = 14;
            plate.Stock_location = "C3";
            plate.SupplierLink = "";
            plate.Cost_Price = 4.5m;
            plate.MinimumQuantityRed = 6;
            Assert.True(StockItems.UpdatetStockItem(new List<StockItem> { plate }));
            var stored = StockItems.GetSpecificStockItems(new List<long> { 11 }).Single();
            Assert.Equal((14m, "C3", 4.5m, 6), (stored.InitialQuantity, stored.Stock_location, stored.Cost_Price, stored.MinimumQuantityRed));
        }
    }
}
