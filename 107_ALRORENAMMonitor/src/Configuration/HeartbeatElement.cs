/*
 * Binds the "heartbeat" element of the monitor configuration section. Both attributes are
 * optional: the switch defaults to off, and the integer interval defaults to 2000 when omitted.
 */
using System.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    public class HeartbeatElement : ConfigurationElement
    {
        [ConfigurationProperty("enabled", IsRequired = false, DefaultValue = false)]
        public bool Enabled
        {
            get { return (bool)this["enabled"]; }
            set { this["enabled"] = value; }
        }

        [ConfigurationProperty("interval", IsRequired = false, DefaultValue = 2000)]
        public int Interval
        {
            get { return (int)this["interval"]; }
            set { this["interval"] = value; }
        }
    }
}
