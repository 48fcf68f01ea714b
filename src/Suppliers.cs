/*
 * Static access to suppliers through one shared dbSupplier: all suppliers, or one by id, each cast
 * to Supplier.
 */
using PRIVALIN_DataSource;
using PRIVALIN_Interface;
using System.Collections.Generic;

namespace LanleVik
{
    public static class Suppliers 
    {
        public static dbSupplier DbSupplier = new dbSupplier();

        public static List<Supplier> GetSuppliers()
        {
            return DbSupplier.GetSuppliers().ConvertAll(s => (Supplier)s);
        }

        public static Supplier GetSupplier(int id)
        {
            // A null result stays null after the cast, while an object that is not a Supplier
            // throws InvalidCastException.
            return (Supplier)DbSupplier.GetSupplier(id);
        }
    }
}
