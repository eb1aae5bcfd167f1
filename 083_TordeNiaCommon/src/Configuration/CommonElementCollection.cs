/*
 * Exposes a configuration section's repeated child elements as a typed IEnumerable<T>. Each
 * element the framework creates through CreateNewElement is also recorded in _list, which
 * GetElementKey searches to give every element its key.
 */
using System.Collections.Generic;
using System.Configuration;

namespace TordeNia.Common.Configuration
{
    /// <summary>
    /// A typed configuration element collection (same shape as tordenia.os.Util.CommonElementCollection).
    /// </summary>
    public class CommonElementCollection<T> : ConfigurationElementCollection, IEnumerable<T> where T : ConfigurationElement, new()
    {
        private List<T> _list = new List<T>();

        protected override ConfigurationElement CreateNewElement()
        {
            T element = new T();
            _list.Add(element);
            return element;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the first recorded element that Equals the given one, not an attribute
            // value.
            return _list.Find(i => i.Equals(element));
        }

        public new IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }
}
