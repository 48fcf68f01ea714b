/*
 * Holds one postal address as settable text fields behind IAddress and builds two display strings
 * from them, which differ in how they treat Address2 and in their spacing.
 */
using PRIVALIN_Interface;
using PRIVALIN_Interface.PacSoft;



namespace LanleVik
{
    public class Address : IAddress
    {
        public int id { get; set; }

        public string Alias { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }

        public string FullAddress
        {
            get
            {
                // Address2 that is null, empty or whitespace becomes a single space, so A, empty,
                // 1000, City, Land gives "A, 1000 City, Land", while Address2 "B" gives "A, B,
                // 1000 City, Land".
                var add2 = string.IsNullOrWhiteSpace(Address2) || string.IsNullOrEmpty(Address2) ? " " : " " + Address2 + ", ";
                return Address1 + "," + add2 + ZipCode + " " + City + ", " + Country;
            }
        }

        public IAddress CreateNew()
        {
            return new Address();
        }

        public override string ToString()
        {
            // Address2 is included even when empty, and commas are unspaced, so the same values
            // give "A, B,1000 City,Land" or "A, ,1000 City,Land".
            return Address1 + ", " + Address2 + "," + ZipCode + " " + City + "," + Country;
        }
    }
}
