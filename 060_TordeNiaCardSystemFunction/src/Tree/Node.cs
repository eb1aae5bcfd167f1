/*
 * Generic tree node holding an item, its parent and its children; Level starts at 0, and a null or
 * empty Children list both count as no children.
 */
using System.Collections.Generic;

namespace TordeNia.CardSystem.Function.Tree
{
    public class Node<T> where T : class
    {
        public Node(T item)
        {
            this.Item = item;
            Level = 0;
        }

        public Node<T> Parent { get; set; }
        public IList<Node<T>> Children { get; set; }
        public T Item { get; set; }
        public int Level { get; set; }
        public bool HasChildren { get { return Children != null && Children.Count != 0; } }
    }
}
