/*
 * Lets callers enumerate a possibly null sequence without a null check by substituting an empty
 * one; a non-null sequence is returned as it is.
 */
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> ProcessNull<T>(this IEnumerable<T> list)
        {
            if (list == null) return Enumerable.Empty<T>();
            else return list;
        }
    }
}
