/*
 * Holds the common fields of a stored tree node and builds the node tree from stored nodes.
 * GetTree loads every stored node whose type is among the allowed node types, optionally only the
 * visible ones. It then attaches them under a synthetic root with ID 0 over repeated passes.
 * Parent and ChangeParent each rebuild the visible tree to find a node, and the node type is
 * looked up by TypeID on each access rather than held.
 */
using PELVOTO.DeviceDeploy.Services;
using TordeNia.Common.Tree;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 节点基础类
    /// </summary>
    [Serializable]
    public abstract class NodeBase : IHierarchy
    {
        //上级节点缓存或设备缓存
        private NodeBase _parent;

        /// <summary>
        /// 节点设备
        /// </summary>
        public abstract DeviceBase DeviceBase { get; }

        /// <summary>
        /// 节点ID
        /// </summary>
        [Display(Name = "设备编号")]
        public int ID { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        [Display(Name = "父设备编号")]
        public int PID { get; set; }

        /// <summary>
        /// 真实名称
        /// </summary>
        [Display(Name = "设备名称")]
        public string Name { get; set; }

        /// <summary>
        /// 别名
        /// </summary>
        public string AliasName { get; set; }

        /// <summary>
        /// 类型ID
        /// </summary>
        [Display(Name = "类型编号")]
        public int TypeID { get; set; }

        /// <summary>
        /// 获取该节点类型
        /// </summary>
        public virtual NodeType Type
        {
            get
            {
                // Reads the repository directly rather than through NodeType.Gets, so that
                // method's fixed ID filter is not applied here; it is queried anew on each access.
                return RepositoryService.Create<NodeType>().Gets().FirstOrDefault(i => i.ID == TypeID);
            }
        }

        /// <summary>
        /// 获取该节点类型名字
        /// </summary>
        public string NodeTypeName
        {
            get
            {
                string nameStr = string.Empty;

                if (Type != null)
                {
                    //名称_通信方式
                    nameStr = Type.Name;
                    // Only a card reader node of type 2200 gets a suffix, taken from its reader
                    // type's description. "ID" is tested before "IC", so a description containing
                    // both gives ",ID", and a null reader type is looked up as 0.
                    if (Type.ID == 2200 && this.DeviceBase is CardReaderDevice)
                    {
                        CardReaderDevice cp = this.DeviceBase as CardReaderDevice;

                        string readerinfo = string.Empty;
                        if (cp.ReaderTypes.TryGetValue(cp.ReaderType ?? 0, out readerinfo))
                            nameStr += readerinfo.Contains("ID") ? ",ID" : (readerinfo.Contains("IC") ? ",IC" : (readerinfo.Contains("条码") ? ",条码" : ""));
                    }
                }

                return nameStr;
            }
        }

        /// <summary>
        /// 实现获取和设置节点父级方式 - 连接上级节点
        /// </summary>
        public NodeBase Parent
        {
            get
            {
                // The root, ID 0, never looks up a parent. A node missing from the visible tree,
                // such as a hidden one, keeps a null cache and is searched again on the next read.
                if (_parent == null && ID != 0)
                {
                    var item = GetVisibleTree().FirstOrDefault(i => i.Item.ID == ID);
                    if (item != null) _parent = item.Parent.Item;
                }

                return _parent;
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <returns></returns>
        public abstract bool Delete();

        /// <summary>
        /// 节点是否可见
        /// </summary>
        public virtual bool Visible { get { return this.TypeID != 1300; } }

        /// <summary>
        /// 获取树
        /// </summary>
        /// <param name="onlyVisible">只获取可见</param>
        /// <returns></returns>
        public static TreeEnumerable<NodeBase> GetTree(bool onlyVisible = false)
        {
            var types = NodeType.Gets();
            var typeids = types.Select(i => i.ID).ToList();

            // Nodes whose TypeID is not returned by NodeType.Gets are dropped before the tree is
            // built. Sorting by PID puts the root's children, PID 0, ahead of nodes under parents
            // with positive IDs.
            var list=Gets().Where(i => typeids.Contains(i.TypeID)&&(onlyVisible ? i.Visible : true)).OrderBy(i => i.PID).ToList();
 
            TreeEnumerable<NodeBase> ret = new TreeEnumerable<NodeBase>();
            NodeBase root = new RealNode { ID = 0, PID = -1, Name = "车场配置" };
            ret.Add(new Node<NodeBase>(root));

            for (int count = 0; true; )
            {
                // Nodes whose Add returns false stay for another pass, and any still left when a
                // pass attaches none are not in the result.
                list = list.Where(i => ret.Add(new Node<NodeBase>(i))==false).ToList();
                if (list.Count() != count) count = list.Count();
                else break;
            }
            return ret;
        }

        /// <summary>
        /// 获取可见树
        /// </summary>
        /// <returns></returns>
        public static TreeEnumerable<NodeBase> GetVisibleTree()
        {
            return GetTree(true);
        }

        /// <summary>
        /// 改变节点父级
        /// </summary>
        /// <param name="id">虚拟节点ID</param>
        /// <param name="pid">上级节点ID</param>
        public bool ChangeParent(int id, int pid)
        {
            // Only nodes in the visible tree can be moved; false means the node was not found or
            // its save returned false.
            var vnode = GetVisibleTree().FirstOrDefault(i => i.Item.ID == id);
            if (vnode != null)
            {
                vnode.Item.PID = pid;
                return vnode.Item.Save();
            }
            return false;
        }

        /// <summary>
        /// 是否存在子项
        /// </summary>
        /// <returns></returns>
        protected virtual bool HasChildren()
        {
            // Counts every stored node with this PID, visible or not, so a hidden child also makes
            // VirtualNode.Delete refuse.
            var count = Gets().Where(i => i.PID == ID).Count();
            if (count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        internal virtual bool Save()
        {
            return RepositoryService.Create<NodeBase>().Save(this);
        }

        #region  static

        public static IEnumerable<NodeBase> Gets()
        {
            return RepositoryService.Create<NodeBase>().Gets();
        }

        public static NodeBase Get(int id)
        {
            return RepositoryService.Create<NodeBase>().Get(id);
        }
        #endregion
    }
}
