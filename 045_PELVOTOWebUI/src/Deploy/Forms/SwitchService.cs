/*
 * Provides JSON actions for a gate-setup form: value/text option lists for dropdowns, a
 * workstation's gate serial port, and request packages encoded as strings through ParkStringPack.
 * The write and read actions first load the WorkstationDevice and require a linked gate with a
 * nonzero port. Only then do they address an X8003 or X8004 request to the given gate.
 * ParsePackage does the reverse, decoding a string into an X8004ResPackage.
 */
using PELVOTO.DeviceDeploy.Models;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System;
using System.Collections.Generic;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public class SwitchService : DefaultHandler
    {
        /// <summary>
        /// Each option list pairs Value 1 and 0 with text passed through T.T. The form posts back
        /// the chosen value, and GetWritePackage reads it as "1" or "0".
        /// </summary>
        public ActionResult GetInfrareds()
        {
            var list = new List<object>();
            list.Add(new { Value = 1, Text = T.T("红外") });
            list.Add(new { Value = 0, Text = T.T("压力波") });
            return new JsonResult() { Data = list };
        }

        public ActionResult GetInductionStops()
        {
            var list = new List<object>();
            list.Add(new { Value = 1, Text = T.T("压地感时道闸杠停") });
            list.Add(new { Value = 0, Text = T.T("压地感时道闸杠上") });
            return new JsonResult() { Data = list };
        }

        public ActionResult GetRemembrances()
        {
            var list = new List<object>();
            list.Add(new { Value = 1, Text = T.T("开启计数功能") });
            list.Add(new { Value = 0, Text = T.T("关闭计数功能") });
            return new JsonResult() { Data = list };
        }

        public ActionResult GetKeepShorts()
        {
            List<object> list = new List<object>();
            list.Add(new { Value = 1, Text = T.T("地感保持时间 800MS") });
            list.Add(new { Value = 0, Text = T.T("地感保持时间 100MS") });
            return new JsonResult() { Data = list };
        }

        /// <summary>
        /// Throws when no WorkstationDevice has this id. Otherwise it returns GateComNo, which is
        /// JSON null when unset.
        /// </summary>
        public ActionResult Init(int id)
        {
            var device = DeviceBase.Get<WorkstationDevice>(id);
            if (device == null)
                throw new Exception("未找到工作站,道闸设备不能添加到节点下");
            int? result = device.GateComNo;
            return new JsonResult { Data = result };
        }

        /// <summary>
        /// Encodes a SimpleReqPackage with code 0x8001 and DestAddr 0xFFFF, with no device lookup
        /// or port check.
        /// </summary>
        public ActionResult GetX8001()
        {
            var req = new SimpleReqPackage((ushort)0x8001);
            req.DestAddr = (ushort)0xFFFF;
            var package = ConvertPackage(req);
            return new JsonResult { Data = package };
        }

        public ActionResult GetWritePackage(int id,[Bind(Format = TordeNia.Web.Handlers.Format.Json)]dynamic json)
        {
            var device = DeviceBase.Get<WorkstationDevice>(id);
            if (device == null)
                throw new Exception("未找到工作站,道闸设备不能添加到节点下");
            // A null GateComNo or LinkGate counts as 0 or false. Both must be set, with LinkGate
            // true and the port nonzero, or an ArgumentException is thrown.
            int comNo = device.GateComNo ?? 0;
            bool isLinkGate = device.LinkGate ?? false;
            if (!isLinkGate || comNo == 0)
                throw new ArgumentException("工作站上的道闸串口未设置");
            var req = new X8003ReqPackage();
            req.DestAddr = (ushort)json.GateAddress;
            // The flags compare the dynamic json values against the strings "1" or "0", so any
            // other value gives false.
            req.Infrared = (json.Infrared == "1") ? true : false;
            req.Remembrance = (json.Remembrance == "1") ? true : false;
            req.InductionStop = (json.InductionStop == "1") ? true : false;
            // KeepShort is inverted relative to the other flags: it is true when "0", the option
            // listed with 100MS in GetKeepShorts, is posted.
            req.KeepShort = (json.KeepShort == "0") ? true : false;
            var package = ConvertPackage(req);
            return new JsonResult { Data = package };
        }

        public ActionResult GetReadPackage(int id, int address)
        {
            var device = DeviceBase.Get<WorkstationDevice>(id);
            if (device == null)
                throw new Exception("未找到工作站,道闸设备不能添加到节点下");
            int comNo = device.GateComNo ?? 0;
            bool isLinkGate = device.LinkGate ?? false;
            if (!isLinkGate || comNo == 0)
                throw new ArgumentException("工作站上的道闸串口未设置");
            var req = new X8004ReqPackage();
            // The cast runs unchecked, so an out-of-range address wraps; for example, 65537
            // becomes 1.
            req.DestAddr = (ushort)address;
            var package = ConvertPackage(req);
            return new JsonResult { Data = package };
        }

        public ActionResult ParsePackage(string package)
        {
            var por = new ParkStringPack();
            // When UnPack returns null, Data is null instead of an error. Otherwise the result is
            // always read as an X8004ResPackage.
            var pky = por.UnPack(package);
            object result = null;
            if (pky != null)
            {
                var res = pky.Create<X8004ResPackage>();
                result = res;
            }

            return new JsonResult { Data = result };
        }

        /// <summary>
        /// Shared by every action that returns an encoded request, so all of them use the same
        /// ParkStringPack string format.
        /// </summary>
        private string ConvertPackage(ReqPackage package)
        {
            var str = new ParkStringPack();
            return str.Pack(package);
        }
    }
}
