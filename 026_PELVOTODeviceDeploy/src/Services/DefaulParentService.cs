/*
 * Finds the workstation or node device above a real node by following one or two parent links.
 * GetAncestorWorkstation accepts a workstation device on a real parent, or on the grandparent when
 * the parent is a virtual node. GetAncestorNode accepts only a node device on a virtual parent,
 * and each returns null otherwise.
 */
namespace PELVOTO.DeviceDeploy.Services
{
    public class DefaulParentService : IParent
    {
        /// <summary>
        /// 获取祖先工作站
        /// </summary>
        /// <param name="realNode"></param>
        /// <returns></returns>
        public Models.WorkstationDevice GetAncestorWorkstation(Models.RealNode realNode)
        {
            Models.WorkstationDevice workstation = null;
            var parent = realNode.Parent;
            if (parent is Models.VirtualNode)
            {
                // Example: a real node under a virtual node under a workstation returns that
                // workstation, and any deeper nesting returns null.
                var rn = parent.Parent;
                if (rn.DeviceBase != null && rn.DeviceBase is Models.WorkstationDevice)
                {
                    workstation = rn.DeviceBase as Models.WorkstationDevice;
                }
            }
            else if (parent is Models.RealNode && parent.DeviceBase != null && parent.DeviceBase is Models.WorkstationDevice)
            {
                workstation = parent.DeviceBase as Models.WorkstationDevice;
            }
            return workstation;
        }

        /// <summary>
        /// 获取祖先节点设备
        /// </summary>
        /// <param name="realNode"></param>
        /// <returns></returns>
        public Models.NodeDevice GetAncestorNode(Models.RealNode realNode)
        {
            Models.NodeDevice node = null;
            // A node device on a real parent is not returned.
            if (realNode.Parent is Models.VirtualNode && realNode.Parent.DeviceBase != null && realNode.Parent.DeviceBase is Models.NodeDevice)
            {
                node = realNode.Parent.DeviceBase as Models.NodeDevice;
            }
            return node;
        }
    }
}
