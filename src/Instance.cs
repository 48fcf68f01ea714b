/*
 * Caches the supplier list. AllSuppliers refetches it when the cache is empty or Load is true, and
 * since Load is never reset here, every read refetches while it stays true.
 */
using System.Collections.Generic;
using PRIVALIN_DataSource;
using PRIVALIN_Interface;

namespace LanleVik
{
    public static class Instance
    {
        public static bool Load = false;
        private static List<Supplier> suppliers = new List<Supplier>();

        public static List<Supplier> AllSuppliers
        {
            get
            {
                if (suppliers.Count == 0 || Load)
                {
                    suppliers = Suppliers.GetSuppliers();
                }

                return suppliers;
            }
        }
    }
}
