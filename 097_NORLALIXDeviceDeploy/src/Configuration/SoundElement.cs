/*
 * Configuration element pairing a required integer key with a required name; both are read and
 * written through the base indexer under their attribute names.
 */
using System.Configuration;

namespace NORLALIX.DeviceDeploy.Configuration
{
    public class SoundElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public int Key
        {
            get { return (int)base["key"]; }
            set { base["key"] = value; }
        }

        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)base["name"]; }
            set { base["name"] = value; }
        }
    }
}
