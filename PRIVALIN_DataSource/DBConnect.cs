using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;
using Newtonsoft.Json;

namespace PRIVALIN_DataSource
{
    /// <summary>
    /// The database the host points the data layer at, and the few helpers every db class runs
    /// its SQL through.
    /// </summary>
    public static class DBConnect
    {
        /// <summary>
        /// True in production: mail goes to customers, not to the test address.
        /// </summary>
        public static bool Live { get; set; }

        public static string ConnectionString { get; set; }

        /// <summary>
        /// One object per row, made by create and filled by Fill.
        /// </summary>
        internal static List<T> Query<T>(Func<T> create, string sql, params object[] sources)
        {
            var list = new List<T>();
            Run(sql, sources, cmd =>
            {
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var item = create();
                        Fill(item, reader);
                        list.Add(item);
                    }
                }
            });
            return list;
        }

        internal static int Execute(string sql, params object[] sources)
        {
            int rows = 0;
            Run(sql, sources, cmd => rows = cmd.ExecuteNonQuery());
            return rows;
        }

        /// <summary>
        /// The first column of the first row, or null.
        /// </summary>
        internal static object Scalar(string sql, params object[] sources)
        {
            object value = null;
            Run(sql, sources, cmd => value = cmd.ExecuteScalar());
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// Each @name in the SQL takes the property of that name from the first source that has
        /// one.
        /// </summary>
        private static void Run(string sql, object[] sources, Action<MySqlCommand> action)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            using (var cmd = new MySqlCommand(sql, connection))
            {
                foreach (var name in Regex.Matches(sql, @"@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct())
                {
                    var (source, property) = sources.Select(s => (s, s.GetType().GetProperty(name))).First(p => p.Item2 != null);
                    cmd.Parameters.AddWithValue("@" + name, property.GetValue(source) ?? DBNull.Value);
                }
                connection.Open();
                action(cmd);
            }
        }

        /// <summary>
        /// Sets each writable property named like a column ("Product.id" sets id on the Product
        /// property); a column named Json is read as JSON onto the object's properties.
        /// </summary>
        private static void Fill(object target, IDataRecord row)
        {
            for (int i = 0; i < row.FieldCount; i++)
            {
                if (row.IsDBNull(i))
                    continue;
                var value = row.GetValue(i);
                var path = row.GetName(i).Split('.');
                if (path[0] == "Json")
                {
                    JsonConvert.PopulateObject((string)value, target);
                    continue;
                }
                var owner = target;
                foreach (var name in path.Take(path.Length - 1))
                    owner = owner?.GetType().GetProperty(name)?.GetValue(owner);
                var property = owner?.GetType().GetProperty(path.Last());
                if (property == null || !property.CanWrite)
                    continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(owner, type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type));
            }
        }
    }
}
