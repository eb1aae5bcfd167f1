using System.Configuration;
using TordeNia.Common.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    /// <summary>
    /// Root of the "monitor" section; the four required elements must all be present or loading the
    /// section fails. It extends the monitor server's section (maps, notices, timeouts), so the elevator monitor,
    /// whose services read this one and whose works (112) read that one, binds "monitor" once for both.
    /// </summary>
    public class MonitorSection:ALROREN.AM.Unity.Configurations.MonitorSection
    {
        [ConfigurationProperty("conn",IsRequired=true)]
        public ConnectionElement Connection
        {
            get { return (ConnectionElement) this["conn"]; }
            set { this["conn"] = value; }
        }

        [ConfigurationProperty("heartbeat", IsRequired = true)]
        public HeartbeatElement Heartbeat
        {
            get { return (HeartbeatElement) this["heartbeat"]; }
            set { this["heartbeat"] = value; }
        }

        [ConfigurationProperty("x2082", IsRequired = true)]
        public X2082Element X2082
        {
            get { return (X2082Element) this["x2082"]; }
            set { this["x2082"] = value; }
        }

        /// <summary>
        /// Each handler entry is a HandlerElement held in the shared collection type.
        /// </summary>
        [ConfigurationProperty("handlers",IsRequired=true)]
        [ConfigurationCollection(typeof (HandlerElement))]
        public CommonElementCollection<HandlerElement> Handlers
        {
            get { return (CommonElementCollection<HandlerElement>) this["handlers"]; }
            set { this["handlers"] = value; }
        }
    }
}
