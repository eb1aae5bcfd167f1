/*
 * A serializable node whose device is loaded lazily by its ID. Delete refuses nodes that have
 * children, runs inside an ObjectContext scope, and removes the device when there is one, or
 * otherwise the bare node row through the NodeBase repository.
 */
using System;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Models
{
    [global::System.Serializable()]
    public class RealNode : NodeBase
    {
        private DeviceBase _deviceBase;
        public override DeviceBase DeviceBase
        {
            get
            {
                // The device is cached after the first successful lookup; a null result is not
                // cached, so later reads look it up again.
                if (_deviceBase == null)
                    _deviceBase = DeviceBase.Get(ID);
                return _deviceBase;
            }
        }

        public override bool Delete()
        {
            bool bSucceed = true;
            if (HasChildren())
                return false;

            using (var scope = new ObjectContext(true))
            {
                try
                {
                    if (this.DeviceBase == null)
                        this.DeleteNode();
                    else
                        bSucceed = this.DeviceBase.Delete();                      
                }
                catch (Exception ex)
                {
                    scope.TransactionFailed = true;
                    bSucceed = false;
                    throw ex;
                }
            }
            return bSucceed;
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
