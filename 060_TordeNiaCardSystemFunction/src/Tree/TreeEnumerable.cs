/*
 * Builds a tree with a single root from nodes added one at a time, linking each node to its parent
 * by ID, and enumerates the tree depth first. The first node added becomes the root, whatever its
 * parent ID. Each later node is attached to the first node, in enumeration order, whose ID equals
 * its PID, so parents have to be added before their children. The variant with a key type works
 * the same way but matches IDs with CompareTo.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Function.Tree
{
    /// <summary>
    /// 树形结构实现
    /// </summary>
    /// <typeparam name="T">实现 IHierarchy 的类型</typeparam>
    public class TreeEnumerable<T> : IEnumerable<Node<T>> where T : class, IHierarchy
    {
        //树根节点
        protected Node<T> root;

        /// <summary>
        /// Returns false and leaves the node unlinked when no parent is found yet. Each call walks
        /// the tree, so adding n nodes costs on the order of n² comparisons.
        /// </summary>
        public bool Add(Node<T> node)
        {
            bool result = true;
            //添加节点
            if (root == null)
            {
                //如果为空,添加为根节点
                root = node;
                node.Level = 0;//设置为第一级
            }
            else
            {
                //获取添加项的父节点
                Node<T> parent = this.FirstOrDefault(i => i.Item.ID == node.Item.PID);
                // With duplicate IDs, the parent is the first match in pre-order.
                if (parent != null)
                {
                    //如果没有子节点,添加一个新的集合
                    if (parent.Children == null)
                        parent.Children = new List<Node<T>>();
                    parent.Children.Add(node);
                    //设置level
                    node.Level = parent.Level + 1;
                    // Levels follow parent depth: the root is 0, its children 1 and their children
                    // 2.
                    node.Parent = parent;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        #region IEnumerable<Node<T>> 接口实现
        /// <summary>
        /// A pre-order walk with an explicit stack. Children are pushed from last to first so that
        /// they pop in list order. Example: root A with children B and C, where B has child D,
        /// yields A, B, D, C.
        /// </summary>
        public IEnumerator<Node<T>> GetEnumerator()
        {
            // An empty tree yields nothing instead of failing on a null root.
            if (root == null) yield break;

            Stack<Node<T>> nodes = new Stack<Node<T>>();
            nodes.Push(root);

            while (nodes.Count > 0)
            {
                Node<T> current = nodes.Pop();

                if (current.Children != null)
                {
                    for (int i = current.Children.Count - 1; i >= 0; i--)
                    {
                        nodes.Push(current.Children[i]);
                    }
                }

                yield return current;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }

    /// <summary>
    /// 树形结构实现(带可比较的 ID 项)
    /// </summary>
    /// <typeparam name="T">实现 IHierarchy 的类型</typeparam>
    /// <typeparam name="K">IComparable 的实现类型</typeparam>
    public class TreeEnumerable<T, K> : IEnumerable<Node<T>> where T : class, IHierarchy<K> where K : IComparable<K>
    {
        //树根节点
        protected Node<T> root;

        /// <summary>
        /// Same as the non-generic Add, except that an ID matches the PID when CompareTo returns 0.
        /// </summary>
        public bool Add(Node<T> node)
        {
            bool result = true;
            //添加节点
            if (root == null)
            {
                //如果为空,添加为根节点
                root = node;
                node.Level = 0;//设置为第一级
            }
            else
            {
                //获取添加项的父节点
                Node<T> parent = this.FirstOrDefault(i => i.Item.ID.CompareTo(node.Item.PID) == 0);
                if (parent != null)
                {
                    //如果没有子节点,添加一个新的集合
                    if (parent.Children == null)
                        parent.Children = new List<Node<T>>();
                    parent.Children.Add(node);
                    //设置level
                    node.Level = parent.Level + 1;
                    node.Parent = parent;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        #region IEnumerable<Node<T>> 接口实现
        /// <summary>
        /// Same stack-based pre-order walk as in the non-generic tree.
        /// </summary>
        public IEnumerator<Node<T>> GetEnumerator()
        {
            if (root == null) yield break;

            Stack<Node<T>> nodes = new Stack<Node<T>>();
            nodes.Push(root);

            while (nodes.Count > 0)
            {
                Node<T> current = nodes.Pop();

                if (current.Children != null)
                {
                    for (int i = current.Children.Count - 1; i >= 0; i--)
                    {
                        nodes.Push(current.Children[i]);
                    }
                }

                yield return current;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
    }
}
