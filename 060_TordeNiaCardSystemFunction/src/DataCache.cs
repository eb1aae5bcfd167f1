/*
 * Static wrappers over the ASP.NET application cache, HttpRuntime.Cache, which all requests in the
 * application domain share. Entries can be read by key, inserted with an absolute expiry and no
 * sliding expiry, removed one key at a time, or all removed together.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace TordeNia.CardSystem.Function
{
    /// <summary>
    /// 缓存
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// 获取当前应用程序指定CacheKey的Cache值
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <returns></returns>
        public static object GetCache(string CacheKey)
        {
            var objCache = HttpRuntime.Cache;
            // The result is null when the key was never set, has expired, or has been removed.
            // Callers must cast it to the type they stored.
            return objCache[CacheKey];
        }


        /// <summary>
        /// 设置当前应用程序指定CacheKey的Cache值
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <param name="objObject"></param>
        public static void SetCache(string CacheKey, object objObject)
        {
            var objCache = HttpRuntime.Cache;
            // The absolute expiry comes from XMLHelp.CacheDateTime, read on every call. Insert
            // replaces any entry already stored under the same key.
            objCache.Insert(CacheKey, objObject, null, XMLHelp.CacheDateTime, Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// 设置当前应用程序指定CacheKey的Cache值
        /// </summary>
        /// <param name="CacheKey"></param>
        /// <param name="objObject"></param>
        /// <param name="absoluteExpiration"></param>
        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration)
        {
            var objCache = HttpRuntime.Cache;
            // This overload lets the caller choose the absolute expiry. There is no sliding
            // expiry, so reading the entry does not extend its life.
            objCache.Insert(CacheKey, objObject, null, absoluteExpiration, Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// 清除指定缓存
        /// </summary>
        /// <param name="CacheKey"></param>
        public static void ReMoveCache(string CacheKey)
        {
            var objCache = HttpRuntime.Cache;
            if (objCache[CacheKey] != null)
                objCache.Remove(CacheKey);
        }

        /// <summary>
        /// 清除所有缓存
        /// </summary>
        public static void ClearCache()
        {
            var objCache = HttpRuntime.Cache;
            // The enumerator yields each cache entry with its key. Each key is turned into a
            // string and removed in turn, which empties the whole application cache.
            var cacheEnum = objCache.GetEnumerator();
            while (cacheEnum.MoveNext())
            {
                objCache.Remove(cacheEnum.Key.ToString());
            }
        }
    }
}
