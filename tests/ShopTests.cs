/*
 * Runs against a shop web service at SHOP_URL, using the key from SHOP_KEY; both are copied into
 * GlobalClass before each test. Carrier settings fetched from the site are stored in
 * GlobalClass.PacSoftSettings and decide each order's packing type and shipping cost. The picture
 * test writes JPEG files under SHOP_IMAGES for the service to serve, and points the stored shop
 * URL at the service so the image URLs resolve.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using LanleVik.PacSoft;
using PRIVALIN_Interface;
using Xunit;

namespace LanleVik.Tests
{
    /// <summary>
    /// Against the shop stand-in that run-tests.sh starts at SHOP_URL.
    /// </summary>
    public class ShopTests
    {
        public ShopTests()
        {
            GlobalClass.ShopURL = Environment.GetEnvironmentVariable("SHOP_URL");
            GlobalClass.PrestashopApiKey = Environment.GetEnvironmentVariable("SHOP_KEY");
        }

        [Fact]
        public void CarriersGiveEachOrderItsPackingTypeAndShippingCost()
        {
            // Passing false returns all three carriers; the default call, two lines below, returns
            // only two of them.
            var all = PacSoftTypeSettings.FetchCarierFromSite(false);
            Assert.Equal(new long[] { 5, 6, 7 }, all.Select(c => c.CarrierId));
            GlobalClass.PacSoftSettings = PacSoftTypeSettings.FetchCarierFromSite();
            Assert.Equal(new[] { ("PostNord Pakkeshop", true), ("GLS Home", false) }, GlobalClass.PacSoftSettings.Select(c => (c.packingType, c.isPacSoft)));

            var order = new Order { shippingReferenceID = 5 };
            // The type and the cost are looked up by shippingReferenceID in
            // GlobalClass.PacSoftSettings on each read, so changing a setting's Cost shows at
            // once.
            Assert.Equal(("PostNord Pakkeshop", 0m), (order.OrderType, order.TotalShippingCost));
            GlobalClass.PacSoftSettings[0].Cost = 39;
            Assert.Equal(39m, order.TotalShippingCost);
            order.shippingReferenceID = 99;
            // A carrier id with no setting gives an empty type and zero cost.
            Assert.Equal(("", 0m), (order.OrderType, order.TotalShippingCost));

            GlobalClass.PrestashopApiKey = "wrong";
            // A wrong API key makes the fetch throw.
            Assert.ThrowsAny<Exception>(() => PacSoftTypeSettings.FetchCarierFromSite());
        }

        [Fact]
        public void ProductPicturesComeFromTheShop()
        {
            Db.Reset();
            Db.Run($"UPDATE store SET Url = '{GlobalClass.ShopURL}'");
            foreach (var id in new[] { "12", "13", "14" })
            {
                // Each digit of the id becomes a folder, so image 12 goes in p/1/2.
                var folder = Path.Combine(Environment.GetEnvironmentVariable("SHOP_IMAGES"), "p", string.Join("/", id.ToCharArray()));
                Directory.CreateDirectory(folder);
                // The width is 30 plus the id's last digit, so images 12, 13 and 14 are 32, 33 and
                // 34 wide and can be told apart by width.
                new Bitmap(30 + id[1] - '0', 20).Save(Path.Combine(folder, id + ".jpg"), ImageFormat.Jpeg);
            }
            Assert.EndsWith("//img/p/1/2/12.jpg", GlobalFunctions.GetUrlFromID(12, ImportType.Products));
            Assert.Equal(32, GlobalFunctions.GetImgFrommUrl(GlobalFunctions.GetUrlFromID(12, ImportType.Products)).Width);
            // Only images 12 and 13 belong to product 10's plain row.
            Assert.Equal(new[] { 32, 33 }, GlobalFunctions.GetProductImages(10).Select(i => i.Width));

            var red = Products.GetProduct(10, 7);
            red.GetProductPictures();
            Assert.Equal(new Size(34, 20), red.PictureList.Single().Size);
        }
    }
}
