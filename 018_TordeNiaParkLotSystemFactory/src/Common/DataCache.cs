// TordeNia.ParkLotSystem.Common.DataCache: the factory's object cache (GetCache/SetCache, entries expire at 060's XMLHelp.CacheDateTime
// as 060's DataCache does). Written over MemoryCache rather than handed on to 060's HttpRuntime.Cache: outside a web site, touching
// HttpRuntime on Mono swaps in the web configuration, after which the program's appSettings read as empty.
using System.Runtime.Caching;
using TordeNia.CardSystem.Function;

namespace TordeNia.ParkLotSystem.Common
{
    public class DataCache
    {
        public static object GetCache(string CacheKey)
        {
            return MemoryCache.Default.Get(CacheKey);
        }

        public static void SetCache(string CacheKey, object objObject)
        {
            if (objObject == null) MemoryCache.Default.Remove(CacheKey);
            else MemoryCache.Default.Set(CacheKey, objObject, XMLHelp.CacheDateTime);
        }
    }
}
