/*
 * Settings record holding the packing configuration, with a static loader that returns one decimal
 * per PackingType; the dbSettings field is static, so every instance and the loader share one
 * data-layer object.
 */
using PRIVALIN_DataSource;
using PRIVALIN_Interface;
using System;
using System.Collections.Generic;

namespace LanleVik
{
    public class Settings : ISettings
    {
        private static dbSettings DbSettings = new dbSettings();
        public IPakking pakking { get; set; }
        #region ICloneable
        public ISettings CreateNew()
        {
            return new Settings();
        }
        #endregion

        #region static
        public static Dictionary<PackingType, decimal> LoadDictionarySettings()
        {
            return DbSettings.LoadDictionarySettings();
        }
        #endregion

    }


}
