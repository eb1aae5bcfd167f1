/*
 * Represents a tree node that points, through RealID, at a stored real node and borrows that
 * node's device. Several virtual nodes may share one real node. Deleting the last of them also
 * deletes the shared device, inside one ObjectContext whose failure flag is set if either delete
 * does not succeed.
 */
using System;
using System.Linq;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 虚拟节点
    /// </summary>
    [Serializable]
    public class VirtualNode : NodeBase
    {
        //真实节点缓存
        private RealNode _realNode;

        /// <summary>
        /// 真实节点ID
        /// </summary>
        public int RealID { get; set; }

        /// <summary>
        /// 实现获取设备方式
        /// </summary>
        protected RealNode RealNode
        {
            get
            {
                if (_realNode == null)
                {
                    // Only a positive RealID is loaded. If the stored node is missing or is not a
                    // RealNode, the cache stays null and the load is retried on the next read; 0
                    // or less caches a fresh empty RealNode.
                    if (RealID > 0)
                    {
                        var node = RepositoryService.Create<NodeBase>().Get(RealID);
                        if (node != null) _realNode = node as RealNode;
                    }
                    else
                    {
                        _realNode = new RealNode();
                    }
                }
                return _realNode;
            }
        }

        /// <summary>
        /// 届时以此设备为准
        /// </summary>
        public override DeviceBase DeviceBase
        {
            get
            {
                if (this.RealNode != null)
                    return this.RealNode.DeviceBase;
                return null;
            }
        }

        /// <summary>
        /// 删除虚拟节点
        /// </summary>
        /// <returns></returns>
        public override bool Delete()
        {
            var ret=true;
            if (HasChildren()) 
                return false;

            if (RealID == 0)
            {
                // With RealID 0 only this node's record is removed, outside any context.
                ret = ret && RepositoryService.Create<NodeBase>().Delete(this);
            } 
            else
            {
                // Counted before deletion, so it includes this node: 1 means no other virtual node
                // shares the real node.
                int count = Gets().OfType<VirtualNode>().Where(i => i.RealID == RealID).Count();
                using (var conn = new ObjectContext(true))
                {
                    try
                    {
                        ret = ret && RepositoryService.Create<NodeBase>().Delete(this);

                        //处理共享情况
                        if (count == 1 && this.RealNode != null && this.DeviceBase != null)
                        {
                            ret = ret && this.DeviceBase.Delete();
                        }
                        // A false result from either delete marks the context as failed without
                        // throwing.
                        if (!ret) conn.TransactionFailed = true;
                    }
                    catch (Exception ex)
                    {
                        conn.TransactionFailed = true;
                        ret = false;
                        throw ex;
                    }
                }
            } 
            return ret;
        }

        /// <summary>
        /// 保存节点
        /// </summary>
        /// <returns></returns>
        public bool SaveNode()
        {
            return RepositoryService.Create<NodeBase>().Save(this);
        }
    }
}
