using System.Configuration;

namespace TordeNia.CardSystem.Report.Configuration
{
    /// <summary>
    /// A provider entry in the report sections: its name and the type that provides it.
    /// </summary>
    public class ProviderElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("type", IsRequired = false)]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }
    }

    /// <summary>
    /// One key/value option of a filter field, as the option elements of the report files carry.
    /// </summary>
    public class OptionElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = false)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
