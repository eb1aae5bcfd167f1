/*
 * Configuration for a periodic check. Both attributes are optional, with enabled defaulting to
 * true and interval to 60000. Interval has no validator, so any int is accepted, including zero or
 * a negative number.
 */
using System.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    /// <summary>
    /// 门控制器服务器检测
    /// </summary>
    public class X2081Element:ConfigurationElement
    {
        [ConfigurationProperty("enabled", IsRequired = false, DefaultValue = true)]
        public bool Enabled
        {
            get { return (bool)this["enabled"]; }
            set { this["enabled"] = value; }
        }

        [ConfigurationProperty("interval", IsRequired = false,DefaultValue=60000)]
        public int Interval
        {
            get { return (int)this["interval"]; }
            set { this["interval"] = value; }
        }
    }
}
