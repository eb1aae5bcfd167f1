/*
 * Reads one device entry from an application configuration section, with required key, name, coms
 * and baud attributes. It derives a numeric ID from the hex key and a list of port numbers from
 * the comma-separated coms text.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace NORLALIX.DeviceDeploy.Configuration
{
    public class DeviceElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public string Key
        {
            get
            {
                return (string)this["key"];
            }
            set
            {
                this["key"] = value;
            }
        }

        public int ID
        {
            // Parses Key as base 16, so "1A" gives 26; a key that isn't hex throws
            // FormatException.
            get { return System.Convert.ToInt32(Key, 16); }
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

        [ConfigurationProperty("coms", IsRequired = true)]
        public string Coms
        {
            get
            {
                return (string)this["coms"];
            }
            set
            {
                this["coms"] = value;
            }
        }

        public IEnumerable<int> ComIDs
        {
            get
            {
                var coms = this.Coms.Split(',');
                // Recomputed on each read: "1,,3,a" splits into "1", "", "3" and "a", and yields 1
                // and 3, because empty entries and entries with any non-digit character, spaces
                // included, are dropped.
                return coms.Where(i => i.Length > 0 && i.All(n=>char.IsDigit(n))).Select(i=>int.Parse(i));
            }
        }

        [ConfigurationProperty("baud", IsRequired = true)]
        public int Baud
        {
            get
            {
                return (int)this["baud"];
            }
            set
            {
                this["baud"] = value;
            }
        }
    }
}
