/*
 * Sends area time tables to one controller. Download finds the controller by number,
 * PreparePackages turns each Park_TimeSectD row into an X2301ReqPackage, and the inherited
 * DownloadCore sends them in the background through a DownloadService created with failContinue
 * false.
 */
using PELVOTO.Business;
using PELVOTO.Business.Services;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PELVOTO.WebUI.Deploy.Ajax
{
    public class DownloadAreaGrant : DownloadToController
    {
        /// <summary> 同步下传所有区域时间表到指定编号的控制器 </summary>
        public bool Download(dynamic args)
        {
            string controllerNo = (string)(args.ControllerNo);
            // Only the first controller whose ControllerNo matches is used if several share a
            // number.
            ControllerDevice controller = DeviceBase.Gets<ControllerDevice>().ProcessNull().FirstOrDefault(i => i.ControllerNo == controllerNo);
            if (controller == null)
                throw new Exception("找不到控制机");
            // ToList runs the lazy iterator here, so the query and package building happen on the
            // calling thread before the empty check.
            var packages = PreparePackages(controller).ToList();
            if (packages == null || packages.Count() == 0)
                throw new Exception("没有需要下传的包");
            Action <IDownloadService> act = DownloadCore;
            DownloadService ds = new DownloadService(packages, failContinue:false);
            // DownloadCore runs asynchronously, so true means the download was started, not that
            // it succeeded.
            act.BeginInvoke(ds, null, null);
            return true;
        }
        private IEnumerable<ReqPackage> PreparePackages(ControllerDevice controller)
        {
            string sql = "SELECT * FROM Park_TimeSectD ORDER BY GroupID,WeekNo";
            var rst = TordeNia.CardSystem.Function.DbHelperMSSQL.Query(sql).GetFirstTable().ToListDynamic();
            foreach (var r in rst)
            {
                X2301ReqPackage pkg = new X2301ReqPackage();
                pkg.DestAddr = controller.Addr;
                pkg.Group = r.GroupID;
                // Rows with WeekNo 7 produce no package.
                if (r.WeekNo == 7)
                    continue;
                pkg.Day = r.WeekNo == 7 ? (byte)0 : r.WeekNo;
                pkg.SectNum = 6;
                var dictRst = r as IDictionary<string, object>;
                // Section index i reads columns i + 1, so i = 0 takes Start1 and End1, up to
                // Start6 and End6.
                for (int i = 0; i < 6; i++)
                { 
                    DateTime start = (DateTime)(dictRst["Start" + (i + 1)]),end = (DateTime)(dictRst["End" + (i + 1)]);
                    pkg.SetSectionBegin(i, start);
                    pkg.SetSectionEnd(i, end);
                }
                yield return pkg;
            }
        }
    }
}
