/*
 * Plain data classes that Newtonsoft.Json maps to and from layout JSON. A dashboard layout holds a
 * named, captioned, positioned list of dashboard entries. A table layout holds named grid views,
 * each with its column settings. No class has behaviour, and the JsonProperty names fix the JSON
 * keys: renaming a C# property keeps the file format, but changing an attribute string breaks
 * existing JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanleVik.Classes
{
    [Serializable]
    public class DashboardLayout
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("caption")]
        public string Caption { get; set; }

        [JsonProperty("position")]
        public int Position { get; set; }

        [JsonProperty("dashboards")]
        public List<DashboardProps> Dashboards { get; set; }
    }
    [Serializable]
    public class DashboardProps
    {
        /// <summary>
        /// The key is width_percent, and nothing in these classes bounds or checks the value.
        /// </summary>
        [JsonProperty("width_percent")]
        public int WidthPercent { get; set; }

        [JsonProperty("reload")]
        public bool Reload { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("source_fileName")]
        public string SourceFileName { get; set; }

        [JsonProperty("position")]
        public int Position { get; set; }
    }

    public class DTableColumnLayout
    {

        /// <summary>
        /// Table layout keys use PascalCase, unlike the snake_case keys of the dashboard classes
        /// above.
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("FieldName")]
        public string FieldName { get; set; }

        [JsonProperty("Position")]
        public int Position { get; set; }

        [JsonProperty("Width")]
        public int Width { get; set; }

    }
    public class DTableLayout
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("GridViews")]
        public List<DGridLayout> GridViews { get; set; }
    }

    public class DGridLayout
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Columns")]
        public List<DTableColumnLayout> Columns { get; set; }
    }
}
