/*
 * Exposes a required feeModes collection of FeeElement entries from a configuration section,
 * reading and writing it through the base ConfigurationSection indexer under that same key.
 */
using TordeNia.Common.Configuration;
using System.Configuration;

namespace PELVOTO.Business.Models.Tariff.Configuration
{
    public class FeeSettingSection : ConfigurationSection
    {
        [ConfigurationCollection(typeof(FeeElement))]
        [ConfigurationProperty("feeModes", IsRequired = true)]
        public CommonElementCollection<FeeElement> FeeModes
        {
            get
            {
                return (CommonElementCollection<FeeElement>)this["feeModes"];
            }
            set
            {
                this["feeModes"] = value;
            }
        }
    }
}
