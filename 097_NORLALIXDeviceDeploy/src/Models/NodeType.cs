/*
 * Node type records loaded through RepositoryService. Gets loads every record and replaces the
 * Name of types 2200 and 600 with fixed labels, then returns only types 3100 and 3200. GetPTypes
 * splits PTypes on commas or semicolons into parent IDs and keeps only those that Gets also
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORLALIX.DeviceDeploy.Services;
using NORLALIX.DeviceDeploy.Models;

namespace NORLALIX.DeviceDeploy.Models
{
    public class NodeType
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PTypes { get; set; }
        public string TypeName { get; set; }
        public int[] GetPTypes()
        {
            // Blank PTypes yields {0}, a root parent. Non-blank text can yield an empty array: for
            // "1,3100;x", 1 is not among the types Gets returns and x fails to parse, leaving
            // {3100}.
            int[] ret = new int[1];
            if (!string.IsNullOrWhiteSpace(this.PTypes))
            {
                string[] types = this.PTypes.Split(',', ';');
                List<int> temp = new List<int>();
                // This is a deferred query, so Contains enumerates it again for every ID that
                // parses.
                var alltypes = (from i in NodeType.Gets() select i.ID);
                foreach(string i in types)
                {
                    int id = 0;
                    if (int.TryParse(i, out id))
                        if (id != 0 && alltypes.Contains(id))
                            temp.Add(id);
                }
                ret = temp.ToArray();
            }
            return ret;
        }

        static public IEnumerable<NodeType> Gets()
        {
            IEnumerable<NodeType> ret = RepositoryService.Create<NodeType>().Gets();
            foreach (NodeType i in ret)
            {
                i.Name = i.ID == 2200 ? "发卡器" : i.ID == 600 ? "显示屏" : i.Name;
            }
            var clts = from i in ret where new int[] { 3100, 3200 }.Contains(i.ID) select i;
            return clts;
        }

    }
}
