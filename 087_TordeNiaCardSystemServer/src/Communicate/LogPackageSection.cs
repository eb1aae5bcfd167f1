/*
 * Defines a configuration section that describes a package logger: a required type name, an enable
 * flag that defaults to true, and an args string that defaults to empty.
 */
using System;
using System.Configuration;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class LogPackageSection : ConfigurationSection
    {
        /// <summary>
        /// Marked required, so loading a section without a type attribute raises a configuration
        /// error.
        /// </summary>
        [ConfigurationProperty("type", IsRequired = true)]
        public String Type
        {
            get { return (String)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("enable", DefaultValue = true)]
        public Boolean Enable
        {
            get { return (Boolean)this["enable"]; }
            set { this["enable"] = value; }
        }

        [ConfigurationProperty("args", DefaultValue = "")]
        public String Args
        {
            get { return (String)this["args"]; }
            set { this["args"] = value; }
        }
    }
}
