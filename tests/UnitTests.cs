/*
 * Tests that need no database or server: PacSoft XML round trips, EAN-13 barcodes, URL slugs, log
 * records and the log file, text helpers, JSON mapping of layouts and carrier data, and the
 * derived stock quantities. Each test builds its own objects. The barcode test sets the static
 * GlobalClass.BarcodePrefix, and the log test appends a line to DLog.Logger's file and reads it
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ErrorLogging;
using LanleVik.Classes;
using LanleVik.PacSoft;
using Newtonsoft.Json;
using Xunit;

namespace LanleVik.Tests
{
    public class UnitTests
    {
        [Fact]
        public void PacSoftShipmentWritesToAFileAndReadsBack()
        {
            var pacsoft = new Pacsoft();
            pacsoft.Shipment.Orderno = "A1";
            pacsoft.Shipment.Service = new Service { Srvid = "P19DK", AddOn = { new AddOn("NOTSMS") } };
            pacsoft.Receiver = new Receiver { Rcvid = "7", Val = { new Val("name", "Ann Æbelø") } };
            // A temporary file is used so that the serializer's file output is what gets checked.
            var file = Path.GetTempFileName();
            XmlTools.SerializeObject(pacsoft, file);
            var xml = File.ReadAllText(file);
            Assert.Contains("<service srvid=\"P19DK\">", xml);
            Assert.Contains("<addon adnid=\"NOTSMS\" />", xml);
            Assert.Contains("<Ufonline>", xml);
            var back = XmlTools.DeserializeObject<Pacsoft>(xml);
            // The Æ and ø in the receiver name must survive both writing and reading.
            Assert.Equal(("A1", "7", "name", "Ann Æbelø"), (back.Shipment.Orderno, back.Receiver.Rcvid, back.Receiver.Val[0].N, back.Receiver.Val[0].Text));
        }

        [Fact]
        public void BarcodeGetsTheCheckDigitAndCombinationsTheirAttribute()
        {
            GlobalClass.BarcodePrefix = "12345";
            var product = new Product { id = 6789, CategoryID = 12 };
            product.GenerateBarcode();
            // The expected value is the prefix 12345, the id 6789, category 12 padded to 012, and
            // an EAN-13 check digit. With weights 1 and 3 from the left the sum is 92, and 10
            // minus 2 gives 8.
            Assert.Equal("1234567890128", product.Ean13);
            product.IdProductAttribute = 7;
            product.GenerateBarcode();
            // For a combination, attribute 7 takes the category's place as 007. The weighted sum
            // is then 106, so the check digit is 4.
            Assert.Equal("1234567890074", product.Ean13);
            // å loses its ring. The space and the "!" become dashes, and the trailing dash is
            // trimmed.
            Assert.Equal("bla-kop-2", new Product { Name = "Blå Kop 2!" }.GetRewritelink());
            // æ becomes "ae" and ø becomes "o" before accents are stripped, which gives
            // "aero-skal".
            Assert.Equal("aero-skal", new Product { Name = "Ærø Skål" }.GetRewritelink());
        }

        [Fact]
        public void LogRecordsPrintSerializeAndWriteToTheLogFile()
        {
            var employee = new Employee { IdEmployee = 3, FirstName = "Kim", Email = "k@mail.example" }.ToEmployeeLogger("in");
            // The missing last name leaves an empty field between two commas; ToShortString leaves
            // out the id.
            Assert.Equal("Employee -> id_employee:3, full_name:Kim, , email:k@mail.example, message:'in'", employee.ToString());
            Assert.Equal("Employee -> full_name:Kim, , email:k@mail.example, message:'in'", employee.ToShortString());
            Assert.Equal(employee.ToString(), employee.Deserialize(employee.Serialize()).ToString());

            var order = new Order { id = 5, Reference = "REF5" }.ToOrderLogger("sent");
            Assert.Equal("Order -> id_order:5, reference:REF5, message:'sent'", order.ToString());
            Assert.Equal("Order -> reference:REF5, message:'sent'", order.ToShortString());
            // The serialized JSON uses the lower-case key names.
            Assert.Contains("\"reference\": \"REF5\"", order.Serialize());
            Assert.Equal(order.ToString(), order.Deserialize(order.Serialize()).ToString());

            // The log line written here carries the level, the message, the order's id and
            // reference, and the exception's type and message.
            DLog.Logger.CreateLog(DLogEventLevel.Error, "Label failed", new Order { id = 6, Reference = "REF6" }, null, new InvalidOperationException("no printer"));
            var line = File.ReadLines(DLog.Logger.FilePath).Last();
            Assert.Contains("[Error] Label failed | order 6 REF6 | System.InvalidOperationException: no printer", line);
        }

        [Fact]
        public void TextHelpers()
        {
            Assert.Equal("Ærø ø", "Ærø ø".Base64Encode().Base64Decode());
            Assert.Equal("w4Y=", "Æ".Base64Encode());
            // A string of only spaces counts as empty.
            Assert.True("  ".IsNullOrEmpty());
            Assert.False(" a ".IsNullOrEmpty());
            Assert.Equal("dTpr", new ShipMondoInfo { ApiUserName = "u", ApiKey = "k" }.ApiAuthKey);
            var address = new Address { Address1 = "Main St 1", ZipCode = "1234", City = "Town", Country = "Land" };
            // FullAddress leaves out an empty Address2. ToString joins the parts with commas but
            // puts no space after the comma before the zip code and the country.
            Assert.Equal("Main St 1, 1234 Town, Land", address.FullAddress);
            address.Address2 = "2nd floor";
            Assert.Equal("Main St 1, 2nd floor, 1234 Town, Land", address.FullAddress);
            Assert.Equal("Main St 1, 2nd floor,1234 Town,Land", address.ToString());
        }

        [Fact]
        public void JsonFormatsReadTheirKeys()
        {
            // Snake-case JSON keys map to the Pascal-case properties.
            var layout = JsonConvert.DeserializeObject<DashboardLayout>("{\"name\":\"Main\",\"dashboards\":[{\"source_fileName\":\"s.xml\",\"width_percent\":50}]}");
            Assert.Equal(("Main", "s.xml", 50), (layout.Name, layout.Dashboards[0].SourceFileName, layout.Dashboards[0].WidthPercent));
            var table = JsonConvert.DeserializeObject<DTableLayout>("{\"GridViews\":[{\"Columns\":[{\"FieldName\":\"Ref\",\"Width\":80}]}]}");
            Assert.Equal(80, table.GridViews[0].Columns[0].Width);
            var order = new Order { VcData = "{\"service-point-id\":\"9021\",\"service-city\":\"Town\",\"carrier_id\":\"5\"}" };
            // The hyphenated and underscored keys in VcData map to the properties.
            var point = JsonConvert.DeserializeObject<VcPostNord>(order.VcData);
            Assert.Equal(("9021", "Town", "5"), (point.ServicePointId, point.ServiceCity, point.CarrierId));
        }

        [Fact]
        public void StockItemQuantitiesAndItsJson()
        {
            var item = new StockItem { InitialQuantity = 10, ReservedQuantity = 3, MinimumQuantityRed = 7 };
            item.FinalQuantity = 14;
            // QuantityToAdd is 14 minus 10, which is 4. PhysicalQuantity is 14 plus 3 reserved,
            // which is 17. A red minimum of 7 gives a yellow minimum of 9, here and in the view on
            // the next line.
            Assert.Equal((4m, 17m, 9), (item.QuantityToAdd, item.PhysicalQuantity, item.MinimumQuantityYellow));
            Assert.Equal(9, new PurchaseOrderDetailView { Minimum_Quantity_Red = 7 }.Minimum_Quantity_Yellow);

            item.SerializedObject = "{\"Stock_location\":\"A1\",\"On_the_Way\":2,\"SupplierLink\":\"http://efuma/1\"}";
            // The supplier link is stored in Links under key 1.
            Assert.Equal(("A1", 2, "http://efuma/1"), (item.Stock_location, item.On_the_Way, item.Links[1]));
            item.SerializedObject = "{\"SupplierLink\":\"http://other/1\"}";
            // After a different document is set, its link is stored under key 2.
            Assert.Equal("http://other/1", item.Links[2]);
            item.SerializedObject = "{\"Stock_location\":\"C3\"}";
            // A field missing from the new JSON is reset, so SupplierLink becomes null.
            Assert.Equal(("C3", null), (item.Stock_location, item.SupplierLink));
            var copy = new StockItem { SerializedObject = item.SerializedObject };
            Assert.Equal(item.SerializedObject, copy.SerializedObject);
            copy.SerializedObject = "";
            // An empty string gives an empty location, nothing on the way and no links.
            Assert.Equal(("", 0, 0), (copy.Stock_location, copy.On_the_Way, copy.Links.Count));
        }

        [Fact]
        public void OrderItemJsonFillsOrClearsTheStockLocations()
        {
            var line = new OrderItem { SerializedObject = "{\"Stock_location\":\"A1\",\"Stock_location_Alternative\":\"B2\"}" };
            Assert.Equal(("A1", "B2"), (line.StockLocation, line.StockLocation_Alternative));
            line.SerializedObject = null;
            // Setting null clears both locations to empty strings.
            Assert.Equal(("", ""), (line.StockLocation, line.StockLocation_Alternative));
        }

        [Fact]
        public void ProductPictureIdsAndCombination()
        {
            // Spaces around ids are allowed, and an entry that cannot be parsed becomes 0.
            Assert.Equal(new long[] { 12, 7, 0 }, new Product { PicturesID = "12, 7,x" }.PictureIds);
            Assert.Empty(new Product().PictureIds);
            // Combination is false for CombinationID 0 and true for 7.
            Assert.False(new Product { CombinationID = 0 }.Combination);
            Assert.True(new Product { CombinationID = 7 }.Combination);
        }
    }
}
