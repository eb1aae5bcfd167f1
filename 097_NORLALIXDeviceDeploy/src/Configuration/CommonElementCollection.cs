using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace NORLALIX.DeviceDeploy.Configuration
{
    /// <summary>
    /// Collection that also keeps its own list of created elements, for key lookup; callers
    /// enumerate the collection's items as typed items.
    /// </summary>
    public class CommonElementCollection<T> : ConfigurationElementCollection, IEnumerable<T> where T : ConfigurationElement, new()
    {
        private List<T> _list;

        public CommonElementCollection()
            : base()
        {
            _list = new List<T>();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            var item = new T();
            // Each new element is recorded in the list, so the list holds every element the
            // configuration system creates for this collection.
            _list.Add(item);
            return item;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The element itself serves as its key, so no two entries are ever merged as
            // duplicates.
            return _list.Find(i => i.Equals(element));
        }

        /// <summary>
        /// Hides the base enumerator so that foreach yields the collection's items, typed.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }
}
