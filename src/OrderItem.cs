/*
 * Holds one order line with ids, quantities, prices and discount, plus contact and order fields
 * used for cancellation lists. Setting SerializedObject parses JSON text and copies its two stock
 * location values into StockLocation and StockLocation_Alternative, so those properties reflect
 * whatever text was last assigned there.
 */
using PRIVALIN_Interface;

using System;

using Newtonsoft.Json;

namespace LanleVik
{
    public class OrderItem : IOrderItem
    {

        #region properties
        public long? id { get; set; }

        public long? OrderID { get; set; }

        public long? CategoryID { get; set; }

        public long? ProductID { get; set; }

        public long? CombinationID { get; set; }

        public string Description { get; set; }

        public string EanCode { get; set; }

        public string AdditionalEAN { get; set; }

        public string Reference { get; set; }

        public decimal Quantity { get; set; }

        public decimal TotalPaid { get; set; }

        public decimal TotalPaid_NoTAX { get; set; }

        public decimal UnitPrice { get; set; }

        public decimal LineDiscount { get; set; }

        public decimal LineCost { get; set; }

        public string StockLocation { get; set; } // Only used on PackingView To Show Product Stock Location

        public string StockLocation_Alternative { get; set; }  // Only used on PackingView To Show Alternative Product Stock Location

        #region Fiels for Cancelation
        public string OrdersId { get; set; }
        public long ContactID { get; set; }
        public string ContactEmail { get; set; }
        public string ContactName { get; set; }
        public DateTime OrderDate { get; set; }
        #endregion

        /// <summary>
        /// Starts as an empty string rather than null, so the getter returns "" until something is
        /// assigned.
        /// </summary>
        private string _serializeObject = "";
        public string SerializedObject
        {
            get
            {
                return _serializeObject;
            }
            set
            {
                _serializeObject = value;
                // Null or empty text clears both locations instead of being parsed.
                if (string.IsNullOrEmpty(_serializeObject))
                {
                    StockLocation = "";
                    StockLocation_Alternative = "";
                    return;
                }

                // Serves only as a shape for DeserializeAnonymousType: JSON properties with these
                // names fill the result and other properties are ignored. For example
                // {"Stock_location":"A3"} yields StockLocation "A3" and StockLocation_Alternative
                // null.
                var anonymousTypeObject = new
                {
                    Minimum_Quantity_Red = "",
                    Minimum_Quantity_Yellow = "",
                    Available_Quantity = 0,
                    Stock_location = "",
                    Stock_location_Alternative = ""
                };

                // The new text is already stored in _serializeObject before this call, so
                // malformed JSON throws here while the getter keeps returning that text.
                var result = JsonConvert.DeserializeAnonymousType(value, anonymousTypeObject);

                StockLocation = result.Stock_location;
                StockLocation_Alternative = result.Stock_location_Alternative;
            }
        }
        #endregion

        #region ICloneable
        public IOrderItem CreateNew()
        {
            return new OrderItem();
        }
        #endregion
    }
}
