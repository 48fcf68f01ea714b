/*
 * Plain supplier record implementing ISupplier; ToString joins id and name, so id 7 and name
 * "North" give "7- North".
 */
using PRIVALIN_Interface;

namespace LanleVik
{
    public class Supplier : ISupplier
    {
        public int id { get; set; }

        public string Name { get; set; }

        public decimal DefaultShippingCost { get; set; }

        #region ICloneable
        public ISupplier CreateNew()
        {
            return new Supplier();
        }
        #endregion

        public override string ToString()
        {
            return $"{id}- {Name}";
        }
    }
}
