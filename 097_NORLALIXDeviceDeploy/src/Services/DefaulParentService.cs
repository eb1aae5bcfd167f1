/*
 * Finds a real node's ancestor workstation or node board by inspecting its parent. When the parent
 * is a virtual node, the workstation comes from the grandparent; when the parent is a real node,
 * it comes from the parent itself. A node board is found only when the parent is a virtual node
 * whose device is a NodeDevice. Every other case yields null.
 */
using NORLALIX.DeviceDeploy.Models;

namespace NORLALIX.DeviceDeploy.Services
{
    public class DefaulParentService : IParent
    {
        public WorkstationDevice GetAncestorWorkstation(RealNode realNode)
        {
            WorkstationDevice workstation = null;
            if (realNode.Parent is VirtualNode)
            {
                var node = realNode.Parent.Parent;
                if (node.DeviceBase != null && node.DeviceBase is WorkstationDevice)
                {
                    workstation = node.DeviceBase as WorkstationDevice;
                }
            }
            else if (realNode.Parent is RealNode)
            {
                if (realNode.Parent.DeviceBase != null && realNode.Parent.DeviceBase is WorkstationDevice)
                {
                    workstation = realNode.Parent.DeviceBase as WorkstationDevice;
                }
            }

            return workstation;
        }

        public NodeDevice GetAncestorNode(RealNode realNode)
        {
            NodeDevice nodeDevice = null;

            if (realNode.Parent is VirtualNode && realNode.Parent.DeviceBase != null
                && realNode.Parent.DeviceBase is NodeDevice)
            {
                nodeDevice = realNode.Parent.DeviceBase as NodeDevice;
            }

            return nodeDevice;
        }
    }
}
