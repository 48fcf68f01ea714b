/*
 * Fetches the shop's carrier list from the Prestashop web service and turns each carrier into a
 * PacSoftTypeSettings entry. The request carries the API key in a Basic Authorization header and
 * is sent synchronously by waiting on the task results. Both the request URL and the raw response
 * are logged. Only CarrierId, packingType, isPacSoft and AddOns are filled from the reply, while
 * Cost, SrvId and OwnAgreement keep their defaults.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace LanleVik.PacSoft
{
    public class PacSoftTypeSettings
    {
        public long CarrierId { get; set; }
        public string packingType { get; set; }

        public string SrvId { get; set; }
        public List<AddOn> AddOns { get; set; }

        public decimal Cost { get; set; }
        public bool isPacSoft { get; set; }
        public bool OwnAgreement { get; set; }
        public static List<PacSoftTypeSettings> FetchCarierFromSite(bool onlyActive = true)
        {
            // Deleted carriers are always filtered out, but active ones only when onlyActive is
            // true, so passing false also returns inactive carriers.
            var endpoint = GlobalClass.ShopURL + "api/carriers?output_format=JSON&display=full&filter[deleted]=[0]" + (onlyActive ? "&filter[active]=[1]" : "");
            GlobalExtensions.CreateLog(ErrorLogging.DLog.Logger, ErrorLogging.DLogEventLevel.Information, $"Prestashop content: {endpoint}");

            var username = GlobalClass.PrestashopApiKey;
            var password = "";

            var base64AccessToken = GlobalExtensions.Base64Encode(username + ":" + password);

            var httpRequest = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(endpoint),
                Headers =
                   {
                       { "Accept", "application/json" },
                       { "Authorization", "Basic " + base64AccessToken }
                   }
            };
            using (var client = new HttpClient())
            using (var resultat = client.SendAsync(httpRequest))
            {
                using (var response = resultat.Result)
                {
                    var stringPayload = response.Content.ReadAsStringAsync();
                    GlobalExtensions.CreateLog(ErrorLogging.DLog.Logger, ErrorLogging.DLogEventLevel.Information, $"Prestashop Response: {stringPayload.Result}");

                    dynamic data = JsonConvert.DeserializeObject(stringPayload.Result);


                    // CarrierId comes from id_reference, not id, and long.Parse throws on a value
                    // that is not a whole number. isPacSoft compares external_module_name with a
                    // fixed module name. Each carrier gets a list holding one default AddOn.
                    return ((List<object>)data.carriers.ToObject<List<object>>()).Select<object, PacSoftTypeSettings>((dynamic x) =>
                       new PacSoftTypeSettings()
                       {
                           CarrierId = long.Parse(x.id_reference.ToObject<string>()),
                           packingType = x.name,
                           isPacSoft = x.external_module_name == "vcpostnord",
                           AddOns = new List<AddOn>() { new AddOn() { } }
                       }).ToList();

                }
            }
        }
    }
}
