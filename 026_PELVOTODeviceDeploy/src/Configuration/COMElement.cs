/*
 * Binds the required "port" attribute of a configuration element to an int, which the
 * configuration system rejects unless it is between 0 and 4 inclusive.
 */
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Configuration
{
    public class COMElement : ConfigurationElement
    {
        [IntegerValidator(MinValue = 0, MaxValue = 4)]
        [ConfigurationProperty("port", IsRequired = true)]
        public int Port
        {
            get
            {
                return (int)this["port"];
            }
            set
            {
                this["port"] = value;
            }
        }
    }
}
