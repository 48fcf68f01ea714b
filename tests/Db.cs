/*
 * Shared fixture for every database test. The static constructor runs once, before any member is
 * used: it takes the connection string from LANLEVIK_DB or falls back to a local database, then
 * initializes the library's data source. Reset truncates each table of the current schema and runs
 * the seed script, so each test that calls it starts from the same rows. Run and Scalar each open
 * their own connection for one command and dispose it, so no connection is held between calls.
 * Parallel test runs are switched off for the assembly because all test classes share this
 * database and the library's static settings.
 */
using System;
using System.Linq;
using LanleVik;
using MySqlConnector;
using PRIVALIN_DataSource;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleVik.Tests
{
    /// <summary>
    /// Points the library at the test database as a host would, and lays the same rows into it
    /// before each test that reads them.
    /// </summary>
    public static class Db
    {
        static Db()
        {
            // The connection string must be set first, because InitializeDatasource is called on
            // the next line.
            DBConnect.ConnectionString = Environment.GetEnvironmentVariable("LANLEVIK_DB")
                ?? "Server=localhost;User ID=lanlevik;Password=lanlevik;Database=lanlevik_test";
            InitClass.InitializeDatasource();
        }

        /// <summary>
        /// Rows the tests assert against. Product 10 has a plain row (attribute 0) and a
        /// combination row (attribute 7), and each has its own images. Only product 10 has a stock
        /// JSON document and a tag. Orders 4 and 5 are dated relative to NOW(), so on whatever day
        /// the tests run, order 4 is recent and order 5 is old. Doubled quotes are verbatim-string
        /// escapes, so MySQL receives plain JSON.
        /// </summary>
        private const string Seed = @"
INSERT INTO store (Id, Name, Url) VALUES (1, 'Shop', 'http://shop.example');
INSERT INTO supplier (id, Name, DefaultShippingCost) VALUES (1, 'Efuma', 39), (2, 'Other', 0);
INSERT INTO category (Id, parentID, Name, Position) VALUES (3, 0, 'Cups', 1), (4, 3, 'Mugs', 2);
INSERT INTO product (id, IdProductAttribute, Name, CombinationName, Reference, Ean13, CategoryID, Price) VALUES
  (10, 0, 'Cup', NULL, 'C10', '5701234000107', 3, 20), (10, 7, 'Cup', 'Red', 'C10R', '5701234000114', 3, 22),
  (11, 0, 'Plate', NULL, 'P11', NULL, 4, 15);
INSERT INTO image (id, ProductId, ProductAttributeId) VALUES (12, 10, 0), (13, 10, 0), (14, 10, 7);
INSERT INTO stock (id, ProductId, ProductAttributeId, Quantity, MinimumQuantityRed, Cost_Price, SerializedObject) VALUES
  (1, 10, 0, 5, 2, 8, '{""Stock_location"":""A1"",""Stock_location_Alternative"":""B2"",""On_the_Way"":3,""SupplierLink"":""http://efuma/10"",""Links"":{""1"":""http://efuma/10""}}'),
  (2, 11, 0, 9, 0, 4, '');
INSERT INTO tag (Id, Name) VALUES (1, 'red'), (2, 'blue');
INSERT INTO product_tag (IdProduct, IdTag) VALUES (10, 1);
INSERT INTO orders (id, Reference, CustomerId, Customer, Customer_Email, Invoice_Date, orderStatusID, TotalPaid, IsRedOrder, Message, shippingReferenceID, TrackingNo) VALUES
  (1, 'A', 1, 'Ann', 'ann@mail.example', '2026-03-01 10:00', 2, 100, 1, 'Ring first', 5, 'T1'),
  (2, 'B', 1, 'Ann', 'ann@mail.example', '2026-03-31 23:00', 4, 50, 0, NULL, 6, NULL),
  (3, 'C', NULL, 'Cy', 'cy@mail.example', '2026-04-01 00:00', 4, 10, 0, NULL, 0, NULL),
  (4, 'W', NULL, 'Di', 'di@mail.example', NOW() - INTERVAL 2 DAY, 2, 10, 0, NULL, 0, NULL),
  (5, 'Old', NULL, 'Ed', 'ed@mail.example', NOW() - INTERVAL 2 MONTH, 2, 10, 0, NULL, 0, NULL);
INSERT INTO address (OrderId, Kind, Address1, ZipCode, City, Country, Phone, Company) VALUES
  (1, 'invoice', 'Main St 1', '1234', 'Town', 'Land', '111', 'Acme'), (1, 'delivery', 'Dock 2', '1234', 'Town', 'Land', '222', NULL),
  (2, 'invoice', 'Main St 1', '1234', 'Town', 'Land', '222', NULL);
INSERT INTO order_detail (id, OrderID, ProductID, CombinationID, Reference, Quantity) VALUES
  (1, 1, 10, 0, 'C10', 1), (2, 1, 11, 0, 'P11', 2), (3, 2, 10, 0, 'C10', 1), (4, 3, 10, 7, 'C10R', 1);
INSERT INTO contact (ID, Email, Name, NewsletterSubscribed, DateAdded) VALUES
  (1, 'ann@mail.example', 'Ann', 1, '2026-03-01 08:00'), (2, 'bo@mail.example', 'Bo', 0, '2026-03-01'), (3, 'cy@mail.example', 'Cy', 1, '2026-03-02');
INSERT INTO employee (Email, FirstName, LastName, Password) VALUES ('boss@mail.example', 'Kim', 'Lee', MD5('secret'));";

        /// <summary>
        /// Empties every table and lays the seed rows in again.
        /// </summary>
        public static void Reset()
        {
            // The TRUNCATE statements come before the inserts so the seed lands in empty tables;
            // the whole batch is sent as one multi-statement command.
            Run(string.Concat(Tables().Select(t => $"TRUNCATE {t};")) + Seed);
        }

        public static void Run(string sql)
        {
            using (var connection = new MySqlConnection(DBConnect.ConnectionString))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var connection = new MySqlConnection(DBConnect.ConnectionString))
            {
                connection.Open();
                // ExecuteScalar gives the first column of the first row as an object, and callers
                // cast it.
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        private static string[] Tables()
        {
            // GROUP_CONCAT returns the current schema's table names as one comma-separated value,
            // which is split back into names.
            return ((string)Scalar("SELECT GROUP_CONCAT(table_name) FROM information_schema.tables WHERE table_schema = DATABASE()")).Split(',');
        }
    }
}
