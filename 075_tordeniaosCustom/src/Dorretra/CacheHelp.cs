/*
 * Wraps the process-wide ASP.NET HttpRuntime.Cache in static helpers, so all callers in the
 * application domain share one key/value store. The SetCache overloads store a value under a key
 * and differ only in how it expires. GetCache reads a value back, and the RemoveAllCache overloads
 * drop one key or every entry.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Caching;

namespace tordenia.os.Custom.Dorretra
{
    public class CacheHelp
    {
        /// <summary>
        /// 获取数据缓存
        /// </summary>
        /// <param name="CacheKey">键</param>
        public static Object GetCache(string CacheKey)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // Returns null when the key is absent or its entry has expired, so callers must check
            // before casting.
            return objCache[CacheKey];
        }
        /// <summary>
        /// 设置数据缓存
        /// </summary>
        public static void SetCache(String CacheKey, object objObject)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // Insert replaces any entry already stored under the same key, and this overload sets
            // no expiration.
            objCache.Insert(CacheKey, objObject);
        }
        /// <summary>
        /// 设置数据缓存
        /// </summary>
        /// <param name="CacheKey">键</param>
        /// <param name="objObject">值</param>
        /// <param name="Timeout">过期时间</param>
        public static void SetCache(String CacheKey, object objObject, TimeSpan Timeout)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // DateTime.MaxValue means no absolute expiry, so the entry lasts until Timeout passes
            // without access. NotRemovable keeps the cache from evicting it under memory pressure.
            objCache.Insert(CacheKey, objObject, null, System.DateTime.MaxValue, Timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);
        }
        /// <summary>   
        /// 设置数据缓存   
        /// </summary>   
        public static void SetCache(String CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // The cache rejects a call that sets both an absolute time and a nonzero sliding span,
            // so one of them must be a no-expiration value.
            objCache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }

        /// <summary>
        /// 移除指定缓存数
        /// </summary>
        public static void RemoveAllCache(string CacheKey)
        {
            System.Web.Caching.Cache _cache = HttpRuntime.Cache;
            _cache.Remove(CacheKey);
        }

        /// <summary>   
        /// 移除全部缓存   
        /// </summary>   
        public static void RemoveAllCache()
        {
            System.Web.Caching.Cache _cache = HttpRuntime.Cache;
            IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
            while (CacheEnum.MoveNext())
            {
                // Each key is removed as the enumerator yields it. Key is turned into a string
                // because Remove takes a string.
                _cache.Remove(CacheEnum.Key.ToString());
            }
        }
    }
}
