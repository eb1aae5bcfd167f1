/*
 * Lists the allowed device types and parses each type's parent list. Gets renames two types and
 * keeps only nine fixed IDs. GetPTypes turns the comma- or semicolon-separated parent string into
 * IDs, keeping only those that Gets returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Services;

namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public class NodeType
    {
        /// <summary>
        /// 类型ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 父设备类型ID
        /// </summary>
        public string PTypes { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }

        public int[] GetPTypes()
        {
            // A blank parent string means the type sits directly under the root, ID 0.
            int[] ret = new int[] { 0 };
            if (!string.IsNullOrWhiteSpace(PTypes))
            {
                var ptypes = this.PTypes.Split(new char[] { ',', ';' });
                var ls = new List<int>();
                var ids = Gets().Select(i => i.ID);

                foreach (var item in ptypes)
                {
                    var ptype = 0;
                    int.TryParse(item, out ptype);
                    // Example: "100;abc;0;9999" gives [100], since "abc" parses to 0, 0 is dropped
                    // and 9999 is not an allowed ID; a non-blank string with no valid entry gives
                    // an empty array, not [0].
                    if (ptype != 0 && ids.Contains(ptype))
                    {
                        ls.Add(ptype);
                    }
                }
                ret = ls.ToArray();
            }
            return ret;
        }

        /// <summary>
        /// 相当于DeviceTypes.AllList
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<NodeType> Gets()
        {
            var list =RepositoryService.Create<NodeType>().Gets();
            foreach (var item in list)
            {
                item.Name = item.ID == 2200 ? "发卡器" : (item.ID == 600 ? "显示屏" : item.Name);
            }

            // A stored type with any other ID is left out of every list built from here, including
            // the node and type trees.
            var ret=list.Where(i => new[] { 100, 500, 600, 200, 1300, 1310, 1200, 2200, 1400 }.Contains(i.ID));
            return ret;
        }
    }
}
