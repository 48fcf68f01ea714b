/*
 * XML serialization classes for a Pacsoft shipment document, plus a small helper for reading and
 * writing them. The root pacsoft element holds one shipment and one receiver. A shipment carries
 * val name/text pairs, one service with its addon list, a container, and a Ufonline block with an
 * option. Every list and child object is created at construction, so callers can add values
 * without null checks. Each class has a public parameterless constructor, as XmlSerializer
 * requires. XmlTools turns these objects into indented XML text or files and parses XML back.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LanleVik.PacSoft
{
    [XmlRoot(ElementName = "val")]
    public class Val
    {
        /// <summary>
        /// Serialized as the n attribute, the key of the pair, while Text becomes the element
        /// content; for example, new Val("x", "5") writes as &lt;val n="x"&gt;5&lt;/val&gt;.
        /// </summary>
        [XmlAttribute(AttributeName = "n")]
        public string N { get; set; }
        [XmlText]
        public string Text { get; set; }

        public Val(string n, string text)
        {
            N = n;
            Text = text;
        }

        public Val() { }
    }

    [XmlRoot(ElementName = "receiver")]
    public class Receiver
    {
        [XmlElement(ElementName = "val")]
        public List<Val> Val { get; set; } = new List<Val>();
        [XmlAttribute(AttributeName = "rcvid")]
        public string Rcvid { get; set; }
    }

    [XmlRoot(ElementName = "addon")]
    public class AddOn
    {
        [XmlAttribute(AttributeName = "adnid")]
        public string Adnid { get; set; } = string.Empty;

        public AddOn() { }

        public AddOn(string s)
        {
            Adnid = s;
        }
    }

    [XmlRoot(ElementName = "service")]
    public class Service
    {
        [XmlElement(ElementName = "addon")]
        public List<AddOn> AddOn { get; set; } = new List<AddOn>();
        [XmlAttribute(AttributeName = "srvid")]
        public string Srvid { get; set; }
    }

    [XmlRoot(ElementName = "container")]
    public class Container
    {
        [XmlElement(ElementName = "val")]
        public List<Val> Val { get; set; } = new List<Val>();
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
    }

    [XmlRoot(ElementName = "option")]
    public class Option
    {
        [XmlElement(ElementName = "val")]
        public List<Val> Val { get; set; } = new List<Val>();
        [XmlAttribute(AttributeName = "optid")]
        public string optid { get; set; }
    }

    [XmlRoot(ElementName = "ufonline")]
    public class Ufonline
    {
        [XmlElement(ElementName = "option")]
        public Option Option { get; set; } = new Option();
        [XmlElement(ElementName = "val")]
        public List<Val> Val { get; set; } = new List<Val>();
    }

    [XmlRoot(ElementName = "shipment")]
    public class Shipment
    {
        [XmlElement(ElementName = "val")]
        public List<Val> Val { get; set; } = new List<Val>();
        [XmlElement(ElementName = "service")]
        public Service Service { get; set; } = new Service();
        [XmlElement(ElementName = "container")]
        public Container Container { get; set; } = new Container();
        [XmlAttribute(AttributeName = "orderno")]
        public string Orderno { get; set; }
        [XmlAttribute(AttributeName = "linkprintkey")]
        public string Linkprintkey { get; set; }
        /// <summary>
        /// Inside a shipment the element name comes from this attribute, so it is written and read
        /// as Ufonline. The XmlRoot name on the class only applies when a Ufonline is the document
        /// root.
        /// </summary>
        [XmlElement(ElementName = "Ufonline")]
        public Ufonline Ufonline { get; set; } = new Ufonline();
    }

    [XmlRoot(ElementName = "pacsoft")]
    public class Pacsoft
    {
        [XmlElement(ElementName = "shipment")]
        public Shipment Shipment { get; set; } = new Shipment();
        [XmlElement(ElementName = "receiver")]
        public Receiver Receiver { get; set; } = new Receiver();
    }


    public static class XmlTools
    {
        public static T DeserializeObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)(serializer.Deserialize(reader));
            }
        }

        public static void SerializeObject<T>(T _object, string filename)
        {
            var encoding = Encoding.GetEncoding("UTF-8");

            var ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            ns.Add("", "");
            File.WriteAllText(filename, SerializeObject<T>(encoding, ns, _object));
        }

        public static string SerializeObject<T>(Encoding encoding, XmlSerializerNamespaces ns, T objectToSerialize)
        {

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, encoding);
            xmlWriter.Formatting = Formatting.Indented;
            xmlSerializer.Serialize(xmlWriter, objectToSerialize, ns);
            // The XML is written into memory first and the bytes are decoded with the same
            // encoding, so the encoding named in the XML declaration matches the one given here.
            return encoding.GetString(memoryStream.ToArray());
        }
    }
}
