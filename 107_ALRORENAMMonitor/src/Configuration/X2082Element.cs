/*
 * Binds the "x2082" element, which the monitor section requires to be present. Both of its
 * attributes are optional: it defaults to enabled, with an interval of 60000.
 */
using System.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    public class X2082Element : ConfigurationElement
    {
        [ConfigurationProperty("enabled", IsRequired = false, DefaultValue = true)]
        public bool Enabled
        {
            get { return (bool)this["enabled"]; }
            set { this["enabled"] = value; }
        }

        [ConfigurationProperty("interval", IsRequired = false, DefaultValue = 60000)]
        public int Interval
        {
            get { return (int)this["interval"]; }
            set { this["interval"] = value; }
        }
    }
}
