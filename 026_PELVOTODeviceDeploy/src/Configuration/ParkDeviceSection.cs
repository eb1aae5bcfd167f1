/*
 * Reads the park device settings from an application configuration file. The section holds four
 * required child collections, for serial ports, baud rates, devices and sounds, and each is read
 * through the same generic collection type. The configuration system builds each collection by
 * calling CreateNewElement once per child entry. The collection remembers every element it made,
 * so GetElementKey can return that element itself as its key, and foreach yields the typed
 * elements in stored order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace PELVOTO.DeviceDeploy.Configuration
{
    public class ParkDeviceSection : ConfigurationSection
    {


        /// <summary>
        /// Each property is backed by the value stored under its attribute name, so the attribute
        /// name and the indexer string must match.
        /// </summary>
        [ConfigurationProperty("coms", IsRequired = true)]
        [ConfigurationCollection(typeof(COMElement))]
        public CommonElementCollection<COMElement> COMs 
        {
            get { return (CommonElementCollection<COMElement>)this["coms"]; }
            set { this["coms"] = value; }
        }
        [ConfigurationProperty("bauds", IsRequired = true)]
        [ConfigurationCollection(typeof(BaudElement))]
        public CommonElementCollection<BaudElement> Bauds 
        {
            get { return (CommonElementCollection<BaudElement>)this["bauds"]; }
            set { this["bauds"] = value; }
        }
        [ConfigurationProperty("devices", IsRequired = true)]
        [ConfigurationCollection(typeof(DeviceElement))]
        public CommonElementCollection<DeviceElement> Devices 
        {
            get { return (CommonElementCollection<DeviceElement>)this["devices"]; }
            set { this["devices"] = value; }
        }

        [ConfigurationProperty("sounds", IsRequired = true)]
        [ConfigurationCollection(typeof(SoundElement))]
        public CommonElementCollection<SoundElement> Sounds
        {
            get { return (CommonElementCollection<SoundElement>)this["sounds"]; }
            set { this["sounds"] = value; }
        }
    }

    public class CommonElementCollection<T> : ConfigurationElementCollection,IEnumerable<T> where T : ConfigurationElement, new()
    {
        private List<T> _list;

        public CommonElementCollection()
        {
            this._list = new List<T>();
        }

        /// <summary>
        /// Each created element is also kept in _list, which GetElementKey searches.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            T result = new T();
            this._list.Add(result);
            return result;
        }

        /// <summary>
        /// The key is the element object itself, found in _list by Equals; an element this instance
        /// did not create gives a null key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return _list.Find(i => i.Equals(element));
        }

        /// <summary>
        /// Hides the base enumerator, and like it enumerates the elements the collection holds.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            // Reading by index through BaseGet keeps the order in which the configuration system
            // stored the elements.
            for (int i = 0; i < Count; i++)
                yield return (T)BaseGet(i);
        }      
        
    }
}
