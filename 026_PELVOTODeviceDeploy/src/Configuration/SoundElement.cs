/*
 * Binds a configuration element with two required attributes, an integer key and a string name,
 * reading and writing both through the base class indexer by attribute name.
 */
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Configuration
{
    public class SoundElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public int Key
      {
          get
          {
              return (int)this["key"];
          }
          set
          {
              this["key"] = value;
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
    }
}
