/*
 * Configuration section holding one required "items" collection of UploadItemElement entries; the
 * Items property only casts and stores through the base indexer, so its contents come from the
 * section's configuration.
 */
using System.Configuration;
using TordeNia.Common.Configuration;

namespace ALROREN.Center.Configurations
{
    public class UploadSection : ConfigurationSection
    {
        [ConfigurationCollection(typeof(UploadItemElement))]
        [ConfigurationProperty("items", IsRequired = true)]
        public CommonElementCollection<UploadItemElement> Items
        {
            get
            {
                return (CommonElementCollection<UploadItemElement>)this["items"];
            }
            set
            {
                this["items"] = value;
            }
        }
    }
}
