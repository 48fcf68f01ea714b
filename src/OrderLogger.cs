using PRIVALIN_Interface;

using Newtonsoft.Json;

namespace LanleVik
{
    /// <summary>
    /// Class which stores all data
    ///  about an order to be printed
    ///  by the logger.
    /// </summary>
    public class OrderLogger : LoggerTemplate<OrderLogger>
    {
        /// <summary>
        /// Representation for order_id
        /// </summary>
        [JsonProperty("id_order")]
        public long? id { get; private set; }
        /// <summary>
        /// Representation for order'd reference
        /// </summary>
        [JsonProperty("reference")]
        public string Reference { get; private set; }
        /// <summary>
        /// The Specify Message tha will
        /// print on the log.
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// For Json.NET, which fills the properties when Deserialize reads a record back.
        /// </summary>
        [JsonConstructor]
        private OrderLogger() { }

        /// <summary>
        /// Constructor which takes an IOrder Object
        /// and store all data in a object type Order Logger
        /// </summary>
        /// <param name="o"></param>
        public OrderLogger(IOrder o)
        {
            // Only id and Reference are kept; a null id prints as empty text in ToString.
            id = o.id;
            Reference = o.Reference;
            Message = string.Empty;
        }

        /// <summary>
        /// Override Method for 
        /// returning a full 
        /// representarion for an
        /// order log on string format
        /// </summary>
        /// <returns>
        ///  Order -> id_order:{0}, reference:{1}, message:'{2}'
        /// </returns>
        public override string ToString()
        {
            // Full form with the id; the message sits in single quotes so an empty message shows
            // as ''.
            return $"Order -> id_order:{id}, reference:{Reference}, message:'{Message}'";
        }
        /// <summary>
        /// Method for 
        /// returning a short
        /// representarion for an
        /// order log on string format
        /// </summary>
        /// <returns>The string</returns>
        public string ToShortString()
        {
            // Leaves out the id for shorter log lines.
            return "Order -> reference:" + Reference + ", message:'" + Message + "'";
        }
    }
}
