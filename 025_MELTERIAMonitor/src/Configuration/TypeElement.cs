// One device type of the "export" configuration section: its type key and name, the module it belongs to (name and id), the device-number prefix and the exporter class to create.
namespace MELTERIA.Monitor.Configuration
{
    using System.Configuration;

    public class TypeElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public int Key
        {
            get { return (int)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("name")]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("moduleName")]
        public string ModuleName
        {
            get { return (string)this["moduleName"]; }
            set { this["moduleName"] = value; }
        }

        [ConfigurationProperty("moduleID")]
        public int ModuleID
        {
            get { return (int)this["moduleID"]; }
            set { this["moduleID"] = value; }
        }

        [ConfigurationProperty("prefix")]
        public string Prefix
        {
            get { return (string)this["prefix"]; }
            set { this["prefix"] = value; }
        }

        [ConfigurationProperty("type")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }
    }
}
