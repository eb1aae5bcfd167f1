/*
 * Builds a tree of device types. Each type from NodeType.Gets except ID 1300 becomes one entry per
 * parent type it lists, so a type allowed under two parents appears twice. The entries are then
 * attached under a synthetic root with ID 0 over repeated passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Services;
using TordeNia.Common.Tree;


namespace PELVOTO.DeviceDeploy.Models
{
   public class DeviceTypeNode:IHierarchy
    {
        public int ID { get; set; }

        /// <summary>
        /// 父设备类型ID
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 生成设备类型树
        /// </summary>
        /// <returns></returns>
        public static TreeEnumerable<DeviceTypeNode> GetTreeDeviceType()
        {
            var list = NodeType.Gets().Where(i => i.ID != 1300);
            List<DeviceTypeNode> listAll = new List<DeviceTypeNode>();
            foreach (NodeType typeNode in list)
            {
                // A type with a blank parent list gets the single parent 0, the root.
                foreach (int pType in typeNode.GetPTypes())
                {
                    listAll.Add(new DeviceTypeNode
                    {
                        ID = typeNode.ID,
                        PID = pType,
                        TypeName = typeNode.Name
                    });
                }
            }
            TreeEnumerable<DeviceTypeNode> ret = new TreeEnumerable<DeviceTypeNode>();
            DeviceTypeNode root = new DeviceTypeNode { ID = 0, PID = -1, TypeName ="Root" };
            ret.Add(new Node<DeviceTypeNode>(root));
            for (int count = 0; true; )
            {
                // Add runs for every remaining entry during ToList, and entries it rejects stay
                // for the next pass.
                listAll = listAll.Where(i => ret.Add(new Node<DeviceTypeNode>(i)) == false).ToList();
                // The loop stops when a pass leaves the count unchanged, and entries still left
                // are not in the returned tree.
                if (listAll.Count() != count) count = listAll.Count();
                else break;
            }
            return ret;
        }
    }
}
