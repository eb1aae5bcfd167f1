/*
 * Builds a tree of device types from NodeType records under a synthetic root with ID 0. Each type
 * becomes one node per parent ID returned by GetPTypes. Nodes are inserted in repeated passes, so
 * a child listed before its parent is placed on a later pass.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TordeNia.Common.Tree;

namespace NORLALIX.DeviceDeploy.Models
{
    public class DeviceTypeNode : IHierarchy
    {
        public int ID { get; set; }
        public int PID { get; set; }
        public string TypeName { get; set; }
        static public TreeEnumerable<DeviceTypeNode> GetTreeDeviceType()
        {
            var nodes = from i in NodeType.Gets() where i.ID != 1300 select i;
            var alldevicetypes = new List<DeviceTypeNode>();
            foreach(NodeType node in nodes)
            {
                // A type with blank PTypes gets {0} from GetPTypes, so its single node has PID 0
                // and hangs directly under the root.
                foreach(int ptype in node.GetPTypes())
                {
                    alldevicetypes.Add(new DeviceTypeNode { ID = node.ID, PID = ptype, TypeName = node.Name });
                }
            }
            TreeEnumerable<DeviceTypeNode> ret = new TreeEnumerable<DeviceTypeNode>();
            DeviceTypeNode r = new DeviceTypeNode { ID = 0, PID = -1, TypeName = "Root" };
            ret.Add(new Node<DeviceTypeNode>(r));
            int count = 0;
            var types = alldevicetypes;
            // Each pass keeps only the nodes whose Add returned false. The loop stops when a pass
            // places nothing, and nodes whose parent never appears stay out of the tree.
            while (types.Count() != count)
            {
                count = types.Count();
                types = (from i in types where !ret.Add(new Node<DeviceTypeNode>(i)) select i).ToList();
            }
            return ret;
        }
    }
}
