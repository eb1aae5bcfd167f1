/*
 * Defines one configuration element with a required integer key and a baud rate. Both properties
 * read and write the base class's property bag under the attribute names key and baudRate, and the
 * validator keeps the rate between 2400 and 1152000.
 */
using System;
using System.Configuration;

namespace NORLALIX.DeviceDeploy.Configuration
{
    /// <summary>
    /// 波特率元素
    /// </summary>
    public class BaudElement : ConfigurationElement
    {
        /// <summary>
        /// 类型ID
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true)]
        public int Key
        {
            get { return ((int)this["key"]); }
            set { this["key"] = value; }
        }
        /// <summary>
        /// 波特率
        /// </summary>
        [ConfigurationProperty("baudRate", DefaultValue = "9600")]
        [IntegerValidator(MinValue = 2400, MaxValue = 1152000)]
        public Int32 BaudRate
        {
            get { return ((Int32)this["baudRate"]); }
            set { this["baudRate"] = value; }
        }
    }
}
