/*
 * Exposes one device entry of the application configuration file. The required key, name, coms and
 * baud attributes are read and written through the ConfigurationElement indexer. Two values are
 * derived from them: a numeric ID parsed from the key, and a list of port numbers parsed from
 * coms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Configuration
{
    public class DeviceElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        public int ID
        {
            // Key is read as hexadecimal, so "1A" gives 26, and a key that is not valid hex
            // throws.
            get { return Convert.ToInt32(Key, 16); }
        }

        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("coms", IsRequired = true)]
        public string Coms
        {
            get { return (string)this["coms"]; }
            set { this["coms"] = value; }
        }

        public IEnumerable<int> ComIDs
        {
            get
            {
                string[] coms = Coms.Split(',');
                // Empty and non-digit entries are dropped, so "1,,2,a3, 4" yields 1 and 2, and the
                // string is split again on each access.
                return coms.Where(i => i.Length > 0 && i.All(n => Char.IsDigit(n))).Select(i => int.Parse(i));
            }
        }

        [ConfigurationProperty("baud", IsRequired = true)]
        public int Baud
        {
            get { return (int)this["baud"]; }
            set { this["baud"] = value; }
        }
    }
}
