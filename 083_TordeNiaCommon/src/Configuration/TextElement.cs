using System.Configuration;
using System.Xml;

namespace TordeNia.Common.Configuration
{
    /// <summary>
    /// A configuration element whose text content (or CDATA) is its value, e.g. &lt;sql&gt;select ...&lt;/sql&gt;.
    /// </summary>
    public class TextElement : ConfigurationElement
    {
        public string Value { get; set; }

        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {
            Value = reader.ReadElementContentAsString();
        }
    }
}
