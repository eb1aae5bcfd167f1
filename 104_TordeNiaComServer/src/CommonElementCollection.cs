/*
 * Lets the configuration system create typed T elements and lets callers enumerate them as T. Each
 * created element is also recorded in _list, and GetElementKey returns the first recorded element
 * that Equals the given one, or null if none does.
 */
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace TordeNia.ComServer {
    public class CommonElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
           where T : ConfigurationElement, new() {
        private List<T> _list;

        public CommonElementCollection() {
            _list = new List<T>();
        }

        /// <summary>
        /// Every element the configuration system creates is also kept in _list, for key lookup.
        /// </summary>
        protected override ConfigurationElement CreateNewElement() {
            T element = new T();
            _list.Add(element);
            return element;
        }

        protected override object GetElementKey(ConfigurationElement element) {
            return _list.Find(delegate(T i) { return i.Equals(element); });
        }

        /// <summary>
        /// Hides the base non-generic enumerator: it walks indices 0 to Count-1 through BaseGet and
        /// casts each element to T.
        /// </summary>
        public new IEnumerator<T> GetEnumerator() {
            for (int i = 0; i < Count; i++) {
                yield return (T)BaseGet(i);
            }
        }
    }
}
