/*
 * Tree node backed by a real device, which is looked up by the node's own ID and then cached.
 * Delete refuses while the node has children. Otherwise it deletes the device, or the bare node
 * record if no device exists, inside an ObjectContext whose transaction is marked failed when an
 * exception escapes.
 */
using System;
using NORLALIX.DeviceDeploy.Repositories.Linq;
using NORLALIX.DeviceDeploy.Services;

namespace NORLALIX.DeviceDeploy.Models
{
    [Serializable]
    public class RealNode : NodeBase
    {
        private DeviceBase _deviceBase;

        public override DeviceBase DeviceBase
        {
            get
            {
                // Only a non-null lookup is cached; a missing device is looked up again on each
                // access.
                if (_deviceBase == null)
                    _deviceBase = DeviceBase.Get(ID);
                return _deviceBase;
            }
        }

        public override bool Delete()
        {
            bool result = true;

            if (this.HasChildren())
                return false;

            using (ObjectContext context = new ObjectContext(true))
            {
                try
                {
                    if (this.DeviceBase == null)
                    {
                        DeleteNode();
                    }
                    else
                    {
                        result = this.DeviceBase.Delete();
                    }
                }
                catch (Exception e)
                {
                    // Flags the context's transaction as failed before the exception leaves the
                    // using block.
                    context.TransactionFailed = true;
                    result = false;
                    throw e;
                }
            }
            return result;
        }

        internal bool DeleteNode()
        {
            return RepositoryService.Create<NodeBase>().Delete(this);
        }

        internal override bool Save()
        {
            return RepositoryService.Create<NodeBase>().Save(this);
        }
    }
}
