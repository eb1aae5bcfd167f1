/*
 * Configuration element with a required integer port attribute, which the validator holds to 0
 * through 4 inclusive.
 */
using System.Configuration;

namespace NORLALIX.DeviceDeploy.Configuration
{
    public class COMElement : ConfigurationElement
    {
        [ConfigurationProperty("port", IsRequired = true)]
        [IntegerValidator(MinValue = 0, MaxValue = 4)]
        public int Port
        {
            get { return (int)base["port"]; }
            set { base["port"] = value; }
        }
    }
}
