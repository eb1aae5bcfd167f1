/*
 * Describes one upload entry in an application configuration file and exposes its XML attributes
 * and child elements as typed properties through the ConfigurationElement indexer. The table and
 * keys attributes must be present. When omitted, enabled, method and type fall back to true, "I"
 * and "Data". The sql child is a TextElement and maps is a collection of FieldMapElement items,
 * both filled in when the section loads.
 */
using System;
using System.Configuration;
using TordeNia.Common.Configuration;

namespace ALROREN.Center.Configurations
{
    public class UploadItemElement : ConfigurationElement
    {
        /// <summary>
        /// Because this attribute is required, a missing table attribute makes the configuration
        /// system reject the element when the section is read, instead of this getter returning
        /// null.
        /// </summary>
        [ConfigurationProperty("table", IsRequired = true)]
        public string Table
        {
            get {
                return (string)this["table"];
            }
            set {
                this["table"] = value;
            }
        }

        [ConfigurationProperty("keys", IsRequired = true)]
        public string Keys
        {
            get
            {
                return (string)this["keys"];
            }
            set
            {
                this["keys"] = value;
            }
        }



        [ConfigurationProperty("enabled",DefaultValue=true)]
        public bool Enabled
        {
            get
            {
                return (bool)this["enabled"];
            }
            set
            {
                this["enabled"] = value;
            }
        }

        [ConfigurationProperty("method",IsRequired=false,DefaultValue="I")]
        public string Method
        {
            get
            {
                return (string)this["method"];
            }
            set
            {
                this["method"] = value;
            }
        }


        [ConfigurationProperty("type", DefaultValue = "Data")]
        public string Type
        {
            get
            {
                return (string)this["type"];
            }
            set
            {
                this["type"] = value;
            }
        }


        /// <summary>
        /// The property has no setter, so callers work with the TextElement instance the
        /// configuration system supplies rather than assigning their own.
        /// </summary>
        [ConfigurationProperty("sql")]
        public TextElement Sql
        {
            get
            {
                return this["sql"] as TextElement;
            }
        }


        [ConfigurationCollection(typeof(FieldMapElement))]
        [ConfigurationProperty("maps")]
        public CommonElementCollection<FieldMapElement> Maps
        {
            get
            {
                return (CommonElementCollection<FieldMapElement>)this["maps"];
            }
            set
            {
                this["maps"] = value;
            }
        }
    }
}
