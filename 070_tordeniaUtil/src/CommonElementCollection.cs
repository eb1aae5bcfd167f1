/*
 * Exposes a typed configuration element collection. The configuration system creates elements
 * through CreateNewElement, which also records each one in a private list. Enumeration reads the
 * base collection's items back by index and casts them to T.
 */
using System;
using System.Configuration;
using System.Collections.Generic;

namespace tordenia.Util
{
    public class CommonElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : ConfigurationElement, new()
    {
        private List<T> _list;
        public CommonElementCollection()
        {
            _list = new List<T>();
        }

        /// <summary>
        /// Every element the configuration system creates is also kept here, in creation order, for
        /// GetElementKey.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            var item = new T();
            _list.Add(item);
            return item;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the element object itself, found in the list by Equals. It is null for an
            // element this collection did not create.
            return _list.Find(i => i.Equals(element));
        }

        public new IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return (T)BaseGet(i);
        }
    }
}
