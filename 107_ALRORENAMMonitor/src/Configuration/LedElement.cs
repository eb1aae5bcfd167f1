/*
 * Configuration entry for one LED unit, keyed by an integer, with its address, serial port, baud
 * rate, delay, args and group. Validators on the attributes reject out-of-range values when the
 * configuration is read, so code using these properties gets only values inside those bounds.
 */
using System.Configuration;
using System.Text.RegularExpressions;


namespace ALROREN.AM.Monitor.Configuration
{
    public class LedElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public int Key
        {
            get { return (int)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("address", IsRequired = true)]
        public int Address
        {
            get { return (int)this["address"]; }
            set { this["address"] = value; }
        }

        /// <summary>
        /// COM must be 4 or 5 characters long, so "COM1" through "COM99" fit but "COM100" does not.
        /// </summary>
        [ConfigurationProperty("com", IsRequired = true, DefaultValue = "COM1")]
        [StringValidator(MinLength = 4, MaxLength = 5)]
        public string COM
        {
            get { return (string)this["com"]; }
            set { this["com"] = value; }
        }

        /// <summary>
        /// The default is given as a string and converted to int by the configuration system.
        /// Accepted rates run from 1 to 1152000.
        /// </summary>
        [ConfigurationProperty("baudRate", DefaultValue = "9600")]
        [IntegerValidator(MinValue = 1, MaxValue = 1152000)]
        public int BaudRate
        {
            get { return (int)this["baudRate"]; }
            set { this["baudRate"] = value; }
        }

        /// <summary>
        /// Delay and Group both default to 0 and reject negative values.
        /// </summary>
        [ConfigurationProperty("delay", DefaultValue = "0")]
        [IntegerValidator(MinValue = 0)]
        public int Delay
        {
            get { return (int)this["delay"]; }
            set { this["delay"] = value; }
        }

        [ConfigurationProperty("args", DefaultValue = "303D30313039")]
        public string Args
        {
            get { return (string)this["args"]; }
            set { this["args"] = value; }
        }

        [ConfigurationProperty("group", DefaultValue = "0")]
        [IntegerValidator(MinValue = 0)]
        public int Group
        {
            get { return (int)this["group"]; }
            set { this["group"] = value; }
        }
    }
}
