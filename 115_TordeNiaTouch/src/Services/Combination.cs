/*
 * Returns every n-element subset of an array as its own array, keeping the original element order
 * inside each subset. The public method checks the size and prepares a shared index buffer. The
 * private recursive method fills that buffer from its last slot down to its first, copying out one
 * combination each time the first slot is set.
 */
using System.Collections.Generic;

namespace TordeNia.Touch.Services
{
    /// <summary>
    /// 艘实组合算法
    /// </summary>
    /// <typeparam name="T">组合元素的类</typeparam>
    public class Combination<T>
    {
        /// <summary>
        /// 从t中返回所有n个元素的组合
        /// </summary>
        /// <param name="t">原始数组</param>
        /// <param name="n">选取元素的个数</param>
        /// <returns></returns>
        public static List<T[]> GetCombination(T[] t, int n)
        {
            // Asking for more elements than the array holds gives null rather than an empty list.
            if (t.Length < n)
            {
                return null;
            }
            int[] temp = new int[n];
            List<T[]> result = new List<T[]>();
            GetCombination(ref result, t, t.Length, n, temp, n);
            return result;
        }
        private static void GetCombination(ref List<T[]> list, T[] t, int n, int m, int[] b, int M)
        {
            for (int i = n; i >= m; i--)
            {
                // Slot m-1 takes each index from n-1 down to m-1, and the remaining slots recurse
                // into smaller indices only. For {a,b,c} with n=2, the output order is [b,c], then
                // [a,c], then [a,b].
                b[m - 1] = i - 1;
                if (m > 1)
                {
                    GetCombination(ref list, t, i - 1, m - 1, b, M);
                }
                else
                {
                    if (list == null)
                    {
                        list = new List<T[]>();
                    }
                    // A fresh array is built for every combination, because later iterations
                    // overwrite b and would otherwise change results that were already stored.
                    T[] amamam = new T[M];
                    for (int j = 0; j < b.Length; j++)
                    {
                        amamam[j] = t[b[j]];
                    }
                    list.Add(amamam);
                }
            }
        }
    }

}
