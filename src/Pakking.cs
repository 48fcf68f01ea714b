/*
 * Holds one decimal per delivery type and stores the set as a JSON object through the data layer's
 * settings store. A separate per-type dictionary is passed straight through from the data layer.
 */
using System.Collections.Generic;
using PRIVALIN_DataSource;
using PRIVALIN_Interface;
using Newtonsoft.Json;

namespace LanleVik
{
    public class Pakking : IPakking
    {
        private static dbSettings DbSettings = new dbSettings();
        public decimal FlexDelivery { get; set; }
        public decimal HomeDelivery { get; set; }
        public decimal PakkeShopDelivery { get; set; }
        public decimal BusinessDelivery { get; set; }
        public decimal OutsideDkDelivery { get; set; }
        public decimal Unkown { get; set; }

        public IPakking CreateNew()
        {
            return new Pakking();
        }

        /// <summary>
        /// All six amounts start at zero, so a new object saved unchanged stores zeros.
        /// </summary>
        public Pakking()
        {
            FlexDelivery = 0;
            HomeDelivery = 0;
            PakkeShopDelivery = 0;
            BusinessDelivery = 0;
            OutsideDkDelivery = 0;
            Unkown = 0;
        }

        public static Pakking LoadPakkings()
        {
            // Fields missing from the stored JSON keep the constructor's zero, because Json.NET
            // runs the parameterless constructor before setting properties.
            return JsonConvert.DeserializeObject<Pakking>(DbSettings.LoadPakkingSettings());
        }

        public static void InsertPakking(Pakking pakking)
        {
            DbSettings.InsertPakkingSettings(JsonConvert.SerializeObject(pakking));
        }

        public static Dictionary<PackingType, decimal> LoadDictionarySettings()
        {
            return DbSettings.LoadDictionarySettings();
        }
    }
}
