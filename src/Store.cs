/*
 * Describes a shop with its languages and employee IDs. Stores returns the data layer's list
 * either as Store objects or as the raw interfaces.
 */
using System.Collections.Generic;
using PRIVALIN_Interface;
using PRIVALIN_DataSource;

namespace LanleVik
{
    public class Store : IStore
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public Dictionary<int, string> Languages { get; set; }
        public List<long> IdEmployee { get; set; }

        public IStore CreateNew()
        {
            return new Store();
        }
    }

    public static class Stores
    {
        public static dbStores DbStores = new dbStores();

        public static List<Store> GetStores()
        {
            // Each IStore must be a Store underneath or the cast throws; GetIStores avoids the
            // cast.
            return DbStores.GetStores().ConvertAll(r => (Store)r);
        }

        public static List<IStore> GetIStores()
        {
            return DbStores.GetStores();
        }
    }
}
