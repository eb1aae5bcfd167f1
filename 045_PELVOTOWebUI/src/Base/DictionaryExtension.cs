using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.WebUI.Base
{
    /// <summary>
    /// 给字典对象添加 扩展方法
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// 尝试获取指定的 key 数据，找不到则返回 null
        /// </summary>
        /// <typeparam name="K"></typeparam>
        /// <typeparam name="V"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static V TryGet<K, V>(this Dictionary<K, V> dic, K key)
        {
            // A missing key returns default(V), which for a value type is not null but zero or
            // false.
            V val = default(V);
            dic.TryGetValue(key, out val);
            return val;
        }
        /// <summary>
        /// 转换为指定类型（只能针对 string类型的key，应用在反序列化时处理）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T Get<T>(this IDictionary<string, object> dic, string key)
        {
            object o = null;
            if (dic.TryGetValue(key, out o))
            {
                // A key that is present with a null value gives default(T).
                if (o != null && typeof(T).IsAssignableFrom(o.GetType()))
                    return (T)o;
                // A value of another type gives default(T) without any conversion, so a number
                // read from JSON as int is not returned for T = long.
                return default(T);
            }
            else
            {
                return default(T);
            }
        }
    }
}
