/*
 * Assembles node views and port usage from node, probe and LED records through static methods that
 * call the business classes for those records. GetViewNode finds a node by key, or by switch
 * number and key, then attaches that node's probes and LEDs and two sorted port lists. GetUsePort
 * returns only the sorted occupied ports, and GetNodeProbeStatue packs a node's occupied probe
 * ports into an 8-byte bitmap. Every lookup creates new business objects through Instance(), and
 * nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.BLL
{
    /// <summary>
    /// PLS_ViewNode
    /// </summary>
    public class PLS_ViewNode
    {
        /// <summary>
        /// 根据节点编号获取节点视图
        /// </summary>
        /// <param name="SearhKey"></param>
        /// <returns></returns>
        public static Entity.PLS_ViewNode GetViewNode(string SearhKey)
        {
            Entity.PLS_ViewNode view = new Entity.PLS_ViewNode();
            view.NodeInfo = PLS_NodeInfo.Instance().GetModel(SearhKey);
            // A missing node, or one with AutoID 0 or less, gives null instead of a partly filled
            // view.
            if (view.NodeInfo != null && view.NodeInfo.AutoID > 0)
            {
                view.ProbeList = PLS_ProbeInfo.Instance().GetList(view.NodeInfo.NodeNo);
                view.LedList = PLS_LedInfo.Instance().GetList(view.NodeInfo.NodeNo);
                // Port collects the NodePlace of every probe and LED listed for the node, sorted
                // ascending with duplicates kept; for example probes on 3 and 1 plus an LED on 3
                // give [1, 3, 3].
                List<int> usePortList = new List<int>();
                foreach (var item in view.ProbeList)
                {
                    usePortList.Add(item.NodePlace);
                }
                foreach (var item in view.LedList)
                {
                    usePortList.Add(item.NodePlace);
                }
                usePortList.Sort();
                view.Port = usePortList;

                //占用端口
                List<int> Port = new List<int>();
                // UsePort comes from different queries than Port: probes through GetListByParkLotX
                // and LEDs through GetListByNodeNo, so the two lists can differ.
                var xList = PLS_ProbeInfo.Instance().GetListByParkLotX(view.NodeInfo.NodeNo);
                var ledList = PLS_LedInfo.Instance().GetListByNodeNo(view.NodeInfo.NodeNo);
                foreach (var item in xList)
                {
                    Port.Add(item.NodePlace);
                }
                foreach (var item in ledList)
                {
                    Port.Add(item.NodePlace);
                }
                Port.Sort();
                view.UsePort = Port;
                return view;
            }
            return null;
        }

        /// <summary>
        /// Same assembly as the single-key overload, except that the node is looked up by switch
        /// number together with the key.
        /// </summary>
        public static Entity.PLS_ViewNode GetViewNode(string switchno, string SearhKey)
        {
            Entity.PLS_ViewNode view = new Entity.PLS_ViewNode();
            view.NodeInfo = PLS_NodeInfo.Instance().GetModel(switchno, SearhKey);
            if (view.NodeInfo != null && view.NodeInfo.AutoID > 0)
            {
                view.ProbeList = PLS_ProbeInfo.Instance().GetList(view.NodeInfo.NodeNo);
                view.LedList = PLS_LedInfo.Instance().GetList(view.NodeInfo.NodeNo);
                List<int> usePortList = new List<int>();
                foreach (var item in view.ProbeList)
                {
                    usePortList.Add(item.NodePlace);
                }
                foreach (var item in view.LedList)
                {
                    usePortList.Add(item.NodePlace);
                }
                usePortList.Sort();
                view.Port = usePortList;

                //占用端口
                List<int> Port = new List<int>();
                var xList = PLS_ProbeInfo.Instance().GetListByParkLotX(view.NodeInfo.NodeNo);
                var ledList = PLS_LedInfo.Instance().GetListByNodeNo(view.NodeInfo.NodeNo);
                foreach (var item in xList)
                {
                    Port.Add(item.NodePlace);
                }
                foreach (var item in ledList)
                {
                    Port.Add(item.NodePlace);
                }
                Port.Sort();
                view.UsePort = Port;
                return view;
            }
            return null;
        }

        /// <summary>
        /// 获取节点的使用端口
        /// </summary>
        /// <param name="NodeNo"></param>
        /// <returns></returns>
        public static List<int> GetUsePort(string NodeNo)
        {
            // Same occupied-port list that GetViewNode stores in UsePort, built without first
            // checking that the node exists.
            List<int> Port = new List<int>();
            var xList = PLS_ProbeInfo.Instance().GetListByParkLotX(NodeNo);
            var ledList = PLS_LedInfo.Instance().GetListByNodeNo(NodeNo);
            foreach (var item in xList)
            {
                Port.Add(item.NodePlace);
            }
            foreach (var item in ledList)
            {
                Port.Add(item.NodePlace);
            }
            Port.Sort();
            return Port;
        }


        /// <summary>
        /// 获取节点的使用端口
        /// </summary>
        /// <param name="SwitchNo">交换机编号</param>
        /// <param name="NodeName">节点名称</param>
        /// <returns></returns>
        public static List<int> GetUsePort(string SwitchNo, string NodeName)
        {
            List<int> Port = new List<int>();
            string NodeNo = "";
            int count = 0;
            // Single quotes are doubled before the values are placed inside quoted SQL literals,
            // and null becomes an empty string.
            string safeSwitchNo = (SwitchNo ?? "").Replace("'", "''");
            string safeNodeName = (NodeName ?? "").Replace("'", "''");
            // One row of page 1 is requested; count receives the total matches, and only the first
            // node returned is used when several share the switch and name.
            var outList = PLS_NodeInfo.Instance().GetList(1, 1, string.Format(" SwitchNo='{0}' and NodeName='{1}' ", safeSwitchNo, safeNodeName), "", ref count);
            // With no match the empty list is returned.
            if (count > 0)
            {
                NodeNo = outList[0].NodeNo;
                var xList = PLS_ProbeInfo.Instance().GetListByParkLotX(NodeNo);
                var ledList = PLS_LedInfo.Instance().GetListByNodeNo(NodeNo);
                foreach (var item in xList)
                {
                    Port.Add(item.NodePlace);
                }
                foreach (var item in ledList)
                {
                    Port.Add(item.NodePlace);
                }
                Port.Sort();
            }
            return Port;
        }

        /// <summary>
        /// 获取探头的使用端口
        /// </summary>
        /// <param name="SearhKey"></param>
        /// <returns></returns>
        public static byte[] GetNodeProbeStatue(string SearhKey)
        {
            Entity.PLS_ViewNode view = new Entity.PLS_ViewNode();
            view.NodeInfo = PLS_NodeInfo.Instance().GetModel(SearhKey);
            if (view.NodeInfo != null && view.NodeInfo.AutoID > 0)
            {
                byte[] portsByte = new byte[8];
                // Each port NodePlace n sets element n-1, so NodePlace must lie from 1 to 64 or
                // the indexing below throws.
                int[] portint = new int[64];
                //占用端口
                var xList = PLS_ProbeInfo.Instance().GetListByParkLotX(view.NodeInfo.NodeNo);
                for (int i = 0; i < 64; i++)
                {
                    portint[i] = 0;
                    if (i < 8)
                    {
                        portsByte[i] = 0;
                    }
                }
                // Only probes from GetListByParkLotX are marked; LED ports are not part of this
                // map.
                foreach (var item in xList)
                {
                    portint[item.NodePlace - 1] = 1;
                }
                string binform = "";
                // The string runs from port 64 down to port 1, so byte 0 holds ports 64 to 57 and
                // byte 7 holds ports 8 to 1, the higher port as the most significant bit; probes
                // on ports 1 and 9 alone give byte 7 = 1 and byte 6 = 1, all others 0.
                for (int i = 63; i >= 0; i--)
                {
                    binform += portint[i];
                }
                // Each 8-character slice is parsed as base 2, so a slice "10000000" gives 128.
                portsByte[0] = Convert.ToByte(binform.Substring(0, 8), 2);
                portsByte[1] = Convert.ToByte(binform.Substring(8, 8), 2);
                portsByte[2] = Convert.ToByte(binform.Substring(16, 8), 2);
                portsByte[3] = Convert.ToByte(binform.Substring(24, 8), 2);
                portsByte[4] = Convert.ToByte(binform.Substring(32, 8), 2);
                portsByte[5] = Convert.ToByte(binform.Substring(40, 8), 2);
                portsByte[6] = Convert.ToByte(binform.Substring(48, 8), 2);
                portsByte[7] = Convert.ToByte(binform.Substring(56, 8), 2);
                return portsByte;
            }
            else
            {
                // An unknown node yields null rather than a map of zeros.
                return null;
            }
        }
    }
}
