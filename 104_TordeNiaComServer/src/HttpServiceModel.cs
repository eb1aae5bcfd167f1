/*
 * Configuration section with a required baseAddress attribute and an optional services collection
 * whose child tags are named service, each read as an HttpServiceElement. Both properties read and
 * write through the section's property indexer.
 */
using System.Configuration;

namespace TordeNia.ComServer {
    public class HttpServiceModel : ConfigurationSection {
        [ConfigurationProperty("baseAddress", IsRequired = true)]
        public string BaseAddress {
            get {
                return (string) this["baseAddress"];
            }
            set {
                this["baseAddress"] = value;
            }
        }

        [ConfigurationProperty("services", IsRequired = false)]
        [ConfigurationCollection(typeof(HttpServiceElement), AddItemName = "service")]
        public CommonElementCollection<HttpServiceElement> Services {
            get {
                return (CommonElementCollection<HttpServiceElement>) this["services"];
            }
            set {
                this["services"] = value;
            }
        }

    }
}
