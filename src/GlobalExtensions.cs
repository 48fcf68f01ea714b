/*
 * Small string helpers, plus a logging shortcut that forwards to the data layer's log writer with
 * optional order, item and exception context.
 */
using System;
using System.Text;

namespace LanleVik
{
    using ErrorLogging;
    using PRIVALIN_DataSource.Extensions;
    using PRIVALIN_Interface;

    public static class GlobalExtensions
    {
        /// <summary>
        /// Works even when called on a null string, and whitespace-only text such as three spaces
        /// also counts as empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str?.Trim());
        }

        public static void CreateLog(this DLogger e, DLogEventLevel eventLevel,
            string message = "", IOrder order = null,
            IOrderItem orderItem = null, Exception ex = null) => DtoExtensions.ICreateLog(e, eventLevel, message, order, orderItem, ex);

        public static string Base64Encode(this string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Throws FormatException on text that is not valid Base64.
        /// </summary>
        public static string Base64Decode(this string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
