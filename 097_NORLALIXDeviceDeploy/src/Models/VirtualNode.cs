/*
 * A tree node that can stand for a real node through RealID and exposes that node's device. On
 * deletion it also removes the device when no other virtual node points at the same real node.
 */
using System;
using System.Linq;
using TordeNia.Common;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Models
{
    [Serializable]
    public class VirtualNode : NodeBase
    {
        private RealNode _realNode;
        
        public int RealID { get; set; }

        protected RealNode RealNode
        {
            get
            {
                // Loaded once. A positive RealID fetches that node, leaving null and retrying on
                // the next read if the node is missing or not a RealNode; zero or negative gives a
                // new unsaved RealNode.
                if (_realNode == null)
                {
                    if (RealID > 0)
                    {
                        var node = Get(RealID);
                        if (node != null)
                            _realNode = node as RealNode;
                    }
                    else
                    {
                        _realNode = new RealNode();
                    }
                }
                return _realNode;
            }
        }

        public override DeviceBase DeviceBase
        {
            get { return this.RealNode == null ? null : this.RealNode.DeviceBase; }
        }

        public override bool Delete()
        {
            var ret = true;

            // A node with children is never deleted.
            if (this.HasChildren())
            {
                return false;
            }

            // No real node: delete just this row, outside any ObjectContext.
            if (RealID == 0)
            {
                ret = ret && RepositoryService.Create<NodeBase>().Delete(this);
            }
            else
            {
                //检查是否有与该设备节点还连接其它节点
                var count = NodeBase.Gets().OfType<VirtualNode>().Where(i => i.RealID == this.RealID).Count();                
                // count is taken before this node is removed, so 1 means this node is the last
                // reference and the device is deleted with it. Both deletes share one
                // ObjectContext, which gets TransactionFailed set when either returns false or
                // throws.
                using (var objectContext = new ObjectContext(true))
                {
                    try
                    {
                        ret = ret && RepositoryService.Create<NodeBase>().Delete(this);
                        if (count == 1 && this.RealNode != null && this.DeviceBase != null)
                        {
                            ret = ret && this.DeviceBase.Delete();
                        }
                        if (!ret) objectContext.TransactionFailed = true;
                    }
                    catch(Exception ex)
                    {
                        objectContext.TransactionFailed = true;
                        ret = false;
                        throw ex;
                    }
                }
            }
            return ret;
        }

        public bool SaveNode()
        {
            return RepositoryService.Create<NodeBase>().Save(this);
        }
    }
}
