/*
 * Base for nodes of a device tree, each with an ID, a parent ID in PID and a type looked up from
 * the node type repository; subclasses supply the attached device and deletion. GetTree loads the
 * stored nodes whose TypeID names an existing node type and hangs them under a synthetic root with
 * ID 0. Parent and ChangeParent rebuild the visible tree on each call to find a node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using TordeNia.Common.Tree;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Models
{
    [Serializable]
    public abstract class NodeBase : IHierarchy
    {
        public abstract DeviceBase DeviceBase { get; }

        public abstract bool Delete();

        [Display(Name = "设备编号")]
        public int ID { get; set; }

        [Display(Name = "父设备编号")]
        public int PID { get; set; }

        [Display(Name = "设备名称")]
        public string Name { get; set; }

        public string AliasName { get; set; }
        
        [Display(Name = "类型编号")]
        public int TypeID { get; set; }
        
        public virtual NodeType Type
        {
            // Queries the repository on every read; null when no stored type has this TypeID,
            // which NodeTypeName turns into an empty string.
            get { return RepositoryService.Create<NodeType>().Gets().FirstOrDefault(i => i.ID == this.TypeID); }
        }

        public string NodeTypeName
        {
            get
            {
                var ret = string.Empty;
                if (this.Type != null)
                {
                    ret = this.Type.Name;
                }
                return ret;
            }            
        }

        private NodeBase _parent;
        public NodeBase Parent
        {
            get
            {
                // Cached once found; the root (ID 0) never looks its parent up, and a node missing
                // from the visible tree keeps returning null and rebuilds the tree on each read.
                if (_parent == null && ID != 0)
                {
                    var node = GetVisibleTree().FirstOrDefault(i => i.Item.ID == this.ID);
                    if (node != null)
                        _parent = node.Parent.Item;
                }
                return _parent;
            }
        }

        public virtual bool Visible
        {
            get
            {
                // GetTree(true) drops nodes whose TypeID is 1300.
                return this.TypeID != 1300;
            }
        }

        /// <summary>
        /// 获取树结构
        /// </summary>
        public static TreeEnumerable<NodeBase> GetTree(bool onlyVisible = false)
        {
            var nodeTypes = NodeType.Gets();

            var typeids = nodeTypes.Select(i => i.ID).ToList();

            // Sorting by PID puts nodes under the root (PID 0) at the front of the first pass.
            var allNodes = Gets().Where(i => typeids.Contains(i.TypeID) && (onlyVisible ? i.Visible : true)).OrderBy(i => i.PID).ToList();

            var ret = new TreeEnumerable<NodeBase>();

            // Synthetic root with PID -1; nodes with PID 0 attach under it.
            var rootNode = new RealNode { ID = 0, PID = -1, Name = "通道配置" };
            ret.Add(new Node<NodeBase>(rootNode));

            var curNodes = allNodes;
            var lastCount = 0;
            while (true)
            {
                // Keeps the nodes Add rejected and retries them on the next pass. The loop stops
                // when a pass leaves as many as the one before, so 5 left, then 2, then 2 ends
                // with those 2 outside the tree; if the first pass leaves none, 0 equals the
                // starting lastCount and it stops at once.
                curNodes = curNodes.Where(i => !ret.Add(new Node<NodeBase>(i))).ToList();
                if (curNodes.Count() != lastCount)
                    lastCount = curNodes.Count();                
                else
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 获取树结构
        /// </summary>
        public static TreeEnumerable<NodeBase> GetVisibleTree()
        {
            return GetTree(true);
        }

        /// <summary>
        /// 更改父节点
        /// </summary>
        /// <param name="id">需要更改节点</param>
        /// <param name="pid">父节点ID</param>
        public bool ChangeParent(int id, int pid)
        {
            // Searches only visible nodes and returns false when id is absent; pid is saved
            // without checking that such a node exists.
            var node = GetVisibleTree().FirstOrDefault(i => i.Item.ID == id);
            if(node != null)
            {
                node.Item.PID = pid;
                return node.Item.Save();
            }
            return false;
        }

        protected virtual bool HasChildren()
        {
            // Counts hidden nodes too, since it reads every stored node.
            var count = Gets().Where(i=>i.PID == this.ID).Count();
            return count == 0 ? false : true;
        }

        internal virtual bool Save()
        {
            return RepositoryService.Create<NodeBase>().Save(this);
        }

        public static IEnumerable<NodeBase> Gets()
        {
            return RepositoryService.Create<NodeBase>().Gets();
        }

        public static NodeBase Get(int id)
        {
            return RepositoryService.Create<NodeBase>().Get(id);
        }
    }
}
