/*
 * Maps a chosen service point and delivery options to and from JSON using exactly the key names
 * below, which mix hyphenated, underscore and camel-case forms. Every value, including coordinates
 * and opening hours, is held as a plain string.
 */
using Newtonsoft.Json;

namespace LanleVik
{
    public class VcPostNord
    {
        /// <summary>
        /// The attribute names, not the property names, decide which JSON keys are read and
        /// written, so editing one changes which data matches.
        /// </summary>
        [JsonProperty("service-key")]
        public string ServiceKey { get; set; }

        [JsonProperty("service-point-id")]
        public string ServicePointId { get; set; }

        [JsonProperty("service-name")]
        public string ServiceName { get; set; }

        [JsonProperty("service-street-name")]
        public string ServiceStreetName { get; set; }

        [JsonProperty("service-street-number")]
        public string ServiceStreetNumber { get; set; }

        [JsonProperty("service-postal-code")]
        public string ServicePostalCode { get; set; }

        [JsonProperty("service-city")]
        public string ServiceCity { get; set; }

        [JsonProperty("service-coords")]
        public string ServiceCoords { get; set; }

        [JsonProperty("service-opening-hours")]
        public string ServiceOpeningHours { get; set; }

        [JsonProperty("carrier_id")]
        public string CarrierId { get; set; }

        [JsonProperty("postcode_choose")]
        public string PostcodeChoose { get; set; }

        [JsonProperty("flexSelect")]
        public string FlexSelect { get; set; }

        [JsonProperty("flexValue")]
        public string FlexValue { get; set; }
    }
}
