/*
 * Collects display-field configuration elements and records each element it creates in a private
 * list, so the same objects can later be enumerated as DisplayElement values.
 */
using System.Collections.Generic;
using System.Configuration;


namespace TordeNia.CardSystem.Report.Configuration
{
    /// <summary>
    /// 展示字段集合
    /// </summary>
    public class DisplayElementCollection : ConfigurationElementCollection
    {
        private List<DisplayElement> _list;
        public DisplayElementCollection()
        {
            _list = new List<DisplayElement>();
        }

        /// <summary>
        /// Every element the configuration system builds for this collection is a
        /// ColumnDisplayElement. It is added to _list when it is created, so GetEnumerator yields
        /// it.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            ColumnDisplayElement filter = new ColumnDisplayElement();
            _list.Add(filter);
            return filter;
        }

        /// <summary>
        /// The key is the element instance itself, as found in _list.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return _list.Find(i => i.Equals(element));
        }

        public IEnumerator<DisplayElement> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// 类型名
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }
}
