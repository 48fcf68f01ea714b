/*
 * Keeps process-wide settings in static properties that any code can read or replace. They include
 * the shop and logo URLs used by the shipped-order mail, the barcode prefix used by
 * GenerateBarcode, the mail accounts, carrier settings and company details. Nothing here loads
 * them, and there is no locking.
 */
using System.Collections;
using System.Collections.Generic;
using LanleVik.ShipMondo;
using LanleVik.PacSoft;

namespace LanleVik
{
    public static class GlobalClass
    {
        public static string ShopURL { get; set; }

        public static string TestURL { get; set; }

        public static string OrderLocation { get; set; }

        public static string FileExtention { get; set; }

        public static string BarcodePrefix { get; set; }

        public static CompanyInfo Company { get; set; }

        public static string DashboardLocation { get; set; }

        public static string MailChimpApi { get; set; }

        public static string PrestashopApiKey { get; set; }

        public static string CompanyLogoURL { get; set; }

        private static ShipMondoInfo shipMondo = new ShipMondoInfo();

        public static ShipMondoInfo ShipMondo
        {
            get { return shipMondo; }
            set
            {
                shipMondo = value;
            }
        }

        public static ShipmondoPrinter ShipmondoPrinter { get; set; } = new ShipmondoPrinter();

        /// <summary>
        /// Starts empty, so mail sending is skipped until accounts are added.
        /// </summary>
        public static List<EmailSetting> Emails { get; set; } = new List<EmailSetting>();

        public static List<PacSoftTypeSettings> PacSoftSettings { get; set; } = new List<PacSoftTypeSettings>();

        public static Hashtable TableLayouts { get; set; } = new Hashtable();
    }

    public struct CompanyInfo
    {
        public string Name { get; set; }

        public dynamic Attention { get; set; }

        public string Address1 { get; set; }

        public dynamic Address2 { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public string CountryCode { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string VatNo { get; set; }

        public string HomePage { get; set; }
    }

    /// <summary>
    /// Because this is a struct, the ShipMondo getter hands back a copy. To change one field, read
    /// the value, alter it and assign it back whole.
    /// </summary>
    public struct ShipMondoInfo
    {
        public bool Active { get; set; }

        public string ApiUserName { get; set; }

        public string ApiKey { get; set; }

        public string ApiAuthKey
        {
            get
            {
                // A Basic-auth style token: the UTF-8 Base64 of "user:key". For example, user a
                // with key b gives YTpi. A null part becomes empty in the concatenation.
                return (ApiUserName + ":" + ApiKey).Base64Encode();
            }
        }
    }
}
