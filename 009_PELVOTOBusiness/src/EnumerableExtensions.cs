/*
 * Lets callers enumerate a possibly null sequence: null becomes an empty sequence, and anything
 * else passes through unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Business
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> ProcessNull<T>(this IEnumerable<T> list)
        {
            if (list == null)
                return Enumerable.Empty<T>();
            return list;
        }
    }
}
