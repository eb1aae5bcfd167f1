using System.Configuration;

namespace PELVOTO.Business.Models.Tariff.Configuration
{
    /// <summary>
    /// One fee mode of the feeSettings section: Key is matched against the cross-day compute mode
    /// parameter, Type names the IChargeCompute to use, Name is the label shown in the tariff page.
    /// </summary>
    public class FeeElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = true)]
        public int Key
        {
            get { return (int)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("name", DefaultValue = "")]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("type", DefaultValue = "")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }
    }
}
