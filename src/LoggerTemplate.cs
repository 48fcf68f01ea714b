/*
 * Lets a subclass write itself as indented JSON. Deserialize returns a new T and leaves the
 * current object unchanged.
 */
namespace LanleVik
{
    using Newtonsoft.Json;

    public class LoggerTemplate<T> where T : class
    {
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        public T Deserialize(string jsonStr)
        {
            return JsonConvert.DeserializeObject<T>(jsonStr);
        }
    }
}
