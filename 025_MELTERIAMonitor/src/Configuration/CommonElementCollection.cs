namespace MELTERIA.Monitor.Configuration
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;

    /// <summary>
    /// 线节点的集合对象
    /// </summary>
    /// <typeparam name="T">节点类型</typeparam>
    public class CommonElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : ConfigurationElement, new()
    {
        private List<T> _list;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CommonElementCollection()
        {
            _list = new List<T>();
        }

        /// <summary>
        /// 创建新元素
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            // Every element the configuration system creates is also kept here, in creation order,
            // for key lookup.
            T element = new T();
            _list.Add(element);
            return element;
        }

        /// <summary>
        /// 获取元素的Key
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The element is its own key, so two distinct elements never collide and duplicates in
            // configuration are all kept.
            return _list.Find(i => i.Equals(element));
        }

        #region IEnumerable<T> 成员
        /// <summary>
        /// 枚举
        /// </summary>
        /// <returns></returns>
        public new IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
        #endregion
    }
}
