/*
 * Configuration entry for one handler: a required key that identifies it within its collection, a
 * required enabled flag and an optional args string.
 */
using System.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    public class HandlerElement : ConfigurationElement
    {
        /// <summary>
        /// 类型Key
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        /// <summary>
        /// 启禁用
        /// </summary>
        [ConfigurationProperty("enabled", IsRequired = true)]
        public bool Enabled
        {
            // Because enabled is required, a missing attribute is a configuration error, not
            // false.
            get { return (bool)this["enabled"]; }
            set { this["enabled"] = value; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        [ConfigurationProperty("args", DefaultValue = "")]
        public string Args
        {
            // An absent args attribute reads as an empty string, not null.
            get { return (string)this["args"]; }
            set { this["args"] = value; }
        }
    }
}
