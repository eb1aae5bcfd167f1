/*
 * Maps one configuration element onto a required integer key and a baud rate, each read from and
 * written to the element's property bag under its attribute name.
 */
using System;
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Configuration
{
    /// <summary>
    /// 波特率
    /// </summary>
    public class BaudElement : ConfigurationElement
    {

        /// <summary>
        /// ID
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true)]
        public Int32 Key
        {
            get
            {

                return (Int32)this["key"];
            }

            set
            {

                this["key"] = value;
            }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        [ConfigurationProperty("baudRate", DefaultValue = "9600"), IntegerValidator(MinValue = 2400, MaxValue = 1152000)]
        public Int32 BaudRate
        {

            get
            {

                // Values outside 2400 to 1152000 are rejected by the validator, and an absent
                // attribute yields the declared default.
                return (Int32)this["baudRate"];
            }

            set
            {

                this["baudRate"] = value;
            }
        }





    }
}
