/*
 * Loads and stores categories, named JSON settings, suppliers, stores, newsletter subscribers and
 * employee logins through DBConnect. Each class keeps a static prototype whose CreateNew makes the
 * row objects, so those fields must be set before the first query. Settings are single text values
 * keyed by Name, and a default is returned when none is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using PRIVALIN_Interface;

namespace PRIVALIN_DataSource
{
    public class dbCategory
    {
        public static ICategory category;

        public List<ICategory> GetCategories()
        {
            return DBConnect.Query(category.CreateNew, "SELECT * FROM category ORDER BY parentID, Position, Id");
        }

        /// <summary>
        /// Writes back the categories whose Update is true.
        /// </summary>
        public bool UpdateCategories(List<ICategory> categories)
        {
            // Each flagged category is its own UPDATE on its own connection. The method returns
            // true once all have run; an exception from any of them propagates instead.
            foreach (var c in categories.Where(c => c.Update))
                DBConnect.Execute("UPDATE category SET parentID = @parentID, Name = @Name, ShortDescription = @ShortDescription, "
                    + "Description = @Description, MetaTitle = @MetaTitle, MetaDescription = @MetaDescription, PageURL = @PageURL, "
                    + "Position = @Position, Active = @Active WHERE Id = @Id", c);
            return true;
        }
    }

    /// <summary>
    /// Settings are JSON texts stored under a name.
    /// </summary>
    public class dbSettings
    {
        public static ISettings settings;
        public static IPakking pakking;

        public string LoadEamilsSettings()
        {
            return Load("Emails", "[]");
        }

        public void InsertEmailsSettings(string json)
        {
            Save("Emails", json);
        }

        public string LoadPakkingSettings()
        {
            return Load("Pakking", "{}");
        }

        public void InsertPakkingSettings(string json)
        {
            Save("Pakking", json);
        }

        /// <summary>
        /// The stored packing amounts keyed by their PackingType.
        /// </summary>
        public Dictionary<PackingType, decimal> LoadDictionarySettings()
        {
            // Each JSON property name must equal a PackingType member exactly (Enum.Parse is
            // case-sensitive here and throws otherwise), and each value must convert to decimal.
            // For example, {"HomeDelivery": 49} gives HomeDelivery → 49, and the default {} gives
            // an empty dictionary.
            return JObject.Parse(LoadPakkingSettings()).Properties()
                .ToDictionary(p => (PackingType)Enum.Parse(typeof(PackingType), p.Name), p => (decimal)p.Value);
        }

        private static string Load(string Name, string empty)
        {
            // Scalar gives null both for a missing row and for a NULL Value, and either case
            // returns the default.
            return (string)DBConnect.Scalar("SELECT Value FROM settings WHERE Name = @Name", new { Name }) ?? empty;
        }

        private static void Save(string Name, string Value)
        {
            // REPLACE INTO overwrites a row whose unique key matches instead of failing.
            DBConnect.Execute("REPLACE INTO settings (Name, Value) VALUES (@Name, @Value)", new { Name, Value });
        }
    }

    public class dbSupplier
    {
        public static ISupplier supplier;

        public List<ISupplier> GetSuppliers()
        {
            return DBConnect.Query(supplier.CreateNew, "SELECT * FROM supplier ORDER BY id");
        }

        public ISupplier GetSupplier(int id)
        {
            return DBConnect.Query(supplier.CreateNew, "SELECT * FROM supplier WHERE id = @id", new { id }).FirstOrDefault();
        }
    }

    public class dbStores
    {
        public static IStore store;

        public List<IStore> GetStores()
        {
            return DBConnect.Query(store.CreateNew, "SELECT * FROM store ORDER BY Id");
        }
    }

    public class dbContact
    {
        public static IContact contact;

        /// <summary>
        /// Newsletter subscribers added from dateFrom's day to dateTo's day, with the count and
        /// value of their orders.
        /// </summary>
        public List<IContact> GetNewSubscribedCustomers(DateTime dateFrom, DateTime dateTo)
        {
            // The LEFT JOIN keeps subscribers without orders: COUNT(o.id) gives them 0, and
            // COALESCE turns their NULL sum into 0. DATE() drops the time of day, so the whole end
            // day is included.
            return DBConnect.Query(contact.CreateNew, "SELECT c.*, COALESCE(SUM(o.TotalPaid), 0) AS OrdersValue, COUNT(o.id) AS OrdersCount "
                + "FROM contact c LEFT JOIN orders o ON o.CustomerId = c.ID WHERE c.NewsletterSubscribed = 1 "
                + "AND DATE(c.DateAdded) BETWEEN DATE(@dateFrom) AND DATE(@dateTo) GROUP BY c.ID ORDER BY c.ID", new { dateFrom, dateTo });
        }
    }

    public class dbEmployee
    {
        public static IEmployee employee;

        /// <summary>
        /// The employee with this e-mail and password, else null; the password is MD5-hashed (hex)
        /// first unless hashed is true.
        /// </summary>
        public IEmployee GetEmployeeByEmail(string email, string password, bool hashed)
        {
            // x2 writes each of the 16 hash bytes as two lowercase hex digits, giving a
            // 32-character string to compare with the stored Password.
            if (!hashed)
                using (var md5 = MD5.Create())
                    password = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            // CreateNew is a property on IEmployee, so this factory reads it again for each row.
            return DBConnect.Query(() => employee.CreateNew, "SELECT * FROM employee WHERE Email = @email AND Password = @password",
                new { email, password }).FirstOrDefault();
        }
    }
}
