using System;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Function.Tree
{
    /// <summary>
    /// IEnumerable 扩展函数
    /// </summary>
    public static class TreeEnumerableExtension
    {
        /// <summary>
        /// 排除指定条件的子节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nodes"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static IEnumerable<Node<T>> Except<T>(this IEnumerable<Node<T>> nodes, Predicate<T> predicate) where T : class
        {
            // Relies on nodes arriving in pre-order, so a matched node's descendants follow it
            // directly with deeper levels; the first node at its level or shallower ends the
            // skipped run.
            bool has = false;
            int level = 0;
            foreach (var n in nodes)
            {
                //指定节点
                if (predicate(n.Item))
                {
                    // A matching node is dropped, and the skip starts at its level unless it
                    // sits inside a subtree already being skipped.
                    if (!has || n.Level <= level)
                    {
                        level = n.Level;
                    }
                    has = true;
                    continue;
                }

                if (has && n.Level > level)
                {
                    continue;
                }
                else
                {
                    // Reaching a shallower or equal level closes the skipped subtree, so this node
                    // and its later siblings are returned again.
                    has = false;
                    yield return n;
                }
            }
        }
    }
}
