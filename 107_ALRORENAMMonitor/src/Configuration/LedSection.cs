/*
 * Binds the configuration section that holds the required "leds" collection of LedElement entries.
 */
using TordeNia.Common.Configuration;
using System.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    public class LedSection : ConfigurationSection
    {
        /// <summary>
        /// The display process loads this section under the name "ledset" and drives one LED panel
        /// per entry, in collection order.
        /// </summary>
        [ConfigurationProperty("leds", IsRequired = true)]
        [ConfigurationCollection(typeof(LedElement))]
        public CommonElementCollection<LedElement> Leds
        {
            get
            {
                return (CommonElementCollection<LedElement>)this["leds"];
            }
            set 
            {
                this["leds"] = value; 
            }
        }
    }
}
