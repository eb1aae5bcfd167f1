/*
 * Tree-node data shape with id, parent id, text and a child list; strings default to empty,
 * expanded to true and children to null.
 */
using System.Collections.Generic;

namespace TordeNia.CardSystem.Function.Tree
{
    public class Tree
    {
        public string id = "";

        public string pid = "";

        public string text = "";

        public string textCode = "";

        public string iconCls = "";

        public bool expanded = true;

        public IList<Tree> children = null;

        public string typeid = "";

        public object Data = null;
    }
}
