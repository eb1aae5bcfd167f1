using System.Collections.Generic;
using System.Configuration;

namespace tordenia.os.Util
{
    /// <summary>
    /// 公用元素集合
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CommonElementCollection<T> : ConfigurationElementCollection,IEnumerable<T> where T : ConfigurationElement, new()
    {
        /// <summary>
        /// 元素列表
        /// </summary>
        private List<T> _list;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CommonElementCollection()
        {
            // The list mirrors every element the configuration system creates, so GetElementKey can
            // find them.
            _list = new List<T>();
        }

        /// <summary>
        /// 创建新元素
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            T element = new T();

            // Recording the element here is what makes it visible to GetElementKey below.
            _list.Add(element);

            return element;
        }

        /// <summary>
        /// 获取用于标识配置元素集合中指定的<see cref="T:System.Configuration.ConfigurationElement"/>对象的元素键。
        /// </summary>
        /// <param name="element">要返回其键的<see cref="T:System.Configuration.ConfigurationElement"/>。</param>
        /// <returns>
        /// <see cref="T:System.Configuration.ConfigurationElement"/> 对象，由指定的配置元素组成。
        /// </returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the matching element itself, found by Equals; if none matches, the key is
            // null.
            return _list.Find(i => i.Equals(element));
        }

        /// <summary>
        /// 返回一个循环访问集合的枚举器。
        /// </summary>
        /// <returns>
        /// 可用于循环访问集合的 <see cref="T:System.Collections.IEnumerator"/>。
        /// </returns>
        public new IEnumerator<T> GetEnumerator()
        {
            // This enumerates the base collection, not _list.
            for (int i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }
}
