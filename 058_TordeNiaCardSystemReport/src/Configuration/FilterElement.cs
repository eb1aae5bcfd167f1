/*
 * Maps one configuration element with required field and name attributes and an optional nested
 * options collection of OptionElement entries. Each property reads and writes the base element's
 * value store by attribute name, so the name in each ConfigurationProperty attribute must match
 * the one used in its indexer. The configuration system reports a missing required attribute when
 * the section loads.
 */
using System.Configuration;
using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Report.Configuration
{
    public class FilterElement : ConfigurationElement
    {
        [ConfigurationProperty("field", IsRequired = true)]
        public string Field
        {
            get
            {
                return (string)this["field"];
            }

            set
            {
                this["field"] = value;
            }
        }
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }

            set
            {
                this["name"] = value;
            }
        }
        [ConfigurationCollection(typeof(OptionElement))]
        [ConfigurationProperty("options", IsRequired = false)]
        public CommonElementCollection<OptionElement> Options
        {
            get
            {
                return (CommonElementCollection<OptionElement>)this["options"];
            }

            set
            {
                this["options"] = value;
            }
        }

    }
}
