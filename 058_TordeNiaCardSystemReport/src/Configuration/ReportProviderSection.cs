/*
 * Defines a configuration section that requires one "provider" element, plus a BasicMap collection
 * of OptionElement entries. The collection keeps its own list of every element it creates, so it
 * can be enumerated as OptionElement.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace TordeNia.CardSystem.Report.Configuration
{
    public class ReportProivderSection : ConfigurationSection
    {
        #region 可配置属性
        [ConfigurationProperty("provider",IsRequired=true)]
        public ProviderElement Provider
        {
            get { return (ProviderElement)this["provider"]; }
        }
        #endregion
    }

    /// <summary>
    /// OptionElement 集合类
    /// </summary>
    [ConfigurationCollection(typeof(OptionElement),CollectionType=ConfigurationElementCollectionType.BasicMap)]
    public class OptionsCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Holds every element returned by CreateNewElement, in creation order; GetElementKey and
        /// GetEnumerator both read it.
        /// </summary>
        private List<OptionElement> _list;

        public OptionsCollection()
        {
            _list = new List<OptionElement>();
        }
        protected override ConfigurationElement CreateNewElement()
        {
            var ele = new OptionElement();
            _list.Add(ele);
            return ele;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the element instance itself, found in the list by Equals; an element not
            // created by this collection yields null.
            return _list.Find((i) => i.Equals(element));
        }

        /// <summary>
        /// Declared with new, so it hides the base enumerator only when the collection is typed as
        /// OptionsCollection; foreach on that type yields typed OptionElement items from the list.
        /// </summary>
        public new IEnumerator<OptionElement> GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
