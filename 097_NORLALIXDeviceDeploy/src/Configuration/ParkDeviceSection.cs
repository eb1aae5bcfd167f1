/*
 * Configuration section holding four required collections: COM ports, bauds, devices and sounds.
 * Each collection maps to a child element by name. Every property reads and writes the base
 * indexer under that element name and casts the value to CommonElementCollection of the item type
 * given in its ConfigurationCollection attribute. Because each collection is required, loading the
 * section fails with a configuration error if any of the four elements is missing.
 */
using System.Configuration;

namespace NORLALIX.DeviceDeploy.Configuration
{
    public class ParkDeviceSection : ConfigurationSection
    {
        [ConfigurationCollection(typeof(COMElement))]
        [ConfigurationProperty("coms", IsRequired = true)]
        public CommonElementCollection<COMElement> COMs
        {
            get { return (CommonElementCollection<COMElement>)base["coms"]; }
            set { base["coms"] = value; }
        }

        [ConfigurationCollection(typeof(BaudElement))]
        [ConfigurationProperty("bauds", IsRequired = true)]
        public CommonElementCollection<BaudElement> Bauds
        {
            get { return (CommonElementCollection<BaudElement>)base["bauds"]; }
            set { base["bauds"] = value; }
        }

        [ConfigurationCollection(typeof(DeviceElement))]
        [ConfigurationProperty("devices", IsRequired = true)]
        public CommonElementCollection<DeviceElement> Devices
        {
            get { return (CommonElementCollection<DeviceElement>)base["devices"]; }
            set { base["devices"] = value; }
        }

        [ConfigurationCollection(typeof(SoundElement))]
        [ConfigurationProperty("sounds", IsRequired = true)]
        public CommonElementCollection<SoundElement> Sounds
        {
            get { return (CommonElementCollection<SoundElement>)base["sounds"]; }
            set { base["sounds"] = value; }
        }
    }
}
