using System.Configuration;
namespace TordeNia.Center.Transport.Configuration
{
    /// <summary>
    /// The transport section's debug element: when enable is true, handler and job errors are
    /// appended to the file at path.
    /// </summary>
    public class DebugElement : ConfigurationElement
    {
        [ConfigurationProperty("enable", DefaultValue = false)]
        public bool Enable
        {
            get { return (bool)this["enable"]; }
            set { this["enable"] = value; }
        }

        [ConfigurationProperty("path", IsRequired = false)]
        public string Path
        {
            get { return (string)this["path"]; }
            set { this["path"] = value; }
        }
    }
}
