/*
 * Builds a tree from IHierarchy items by matching each node's PID to another node's ID, and
 * enumerates it depth-first. Add uses that enumeration to find a parent. A node can therefore join
 * only after its parent is already in the tree, or directly above the current root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.Common.Tree
{
    public class TreeEnumerable<T, K> : IEnumerable<Node<T>>
        where T : class, IHierarchy<K>
        where K : IComparable<K>
    {
        protected Node<T> root;

        public bool Add(Node<T> node)
        {
            var added = true;

            if (root == null)
            {
                root = node;
                node.Level = 0;
            }
            else if (node.Item.ID.CompareTo(root.Item.PID) == 0)
            {
                node.PutAbove(root, this);
                root = node;
            }
            else
            {
                // Searches the whole tree in preorder, and with duplicate IDs the first node
                // visited wins. With no match the node is left out and Add returns false.
                var parent = this.FirstOrDefault(i => i.Item.ID.CompareTo(node.Item.PID) == 0);
                if (parent != null)
                {
                    if (parent.Children == null)
                        parent.Children = new List<Node<T>>();
                    parent.Children.Add(node);
                    node.Level = parent.Level + 1;
                    node.Parent = parent;
                }
                else
                    added = false;
            }

            return added;
        }

        public IEnumerator<Node<T>> GetEnumerator()
        {
            if (root == null) yield break;

            var nodes = new Stack<Node<T>>();
            nodes.Push(root);

            while (nodes.Count > 0)
            {
                var current = nodes.Pop();
                if (current.Children != null)
                {
                    // Children are pushed in reverse so they pop in list order: root A with
                    // children B and C, and D under B, yields A, B, D, C.
                    for (var i = current.Children.Count - 1; i >= 0; i--)
                    {
                        nodes.Push(current.Children[i]);
                    }
                }

                yield return current;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
