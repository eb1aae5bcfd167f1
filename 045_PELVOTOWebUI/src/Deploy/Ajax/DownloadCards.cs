/*
 * Sends card lists from the database down to one or more controllers. Download parses the
 * requested controller numbers and calls PreparePackages for each controller, which yields a
 * clear-table package followed by one card package per queried card row. The packages go into a
 * DownloadService, which DownloadCore then runs on another thread. A ProgressChanged handler
 * reports each package's result through SetMessage, updates the card record after an accepted card
 * download, and stops the run on a failure unless Continue was 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.Business;
using PELVOTO.Business.Services;
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.WebUI.Base;

using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Server.Packages;

using PELVOTO.Parameters;

namespace PELVOTO.WebUI.Deploy.Ajax
{
    public class DownloadCards : DownloadToController
    {
        public bool Download(dynamic args)
        {
            // ControllerNo arrives as a comma-separated string, e.g. "3,7" becomes ["3","7"];
            // matching is exact, so "3, 7" would leave " 7" unmatched.
            var ctrls = ((string)args.ControllerNo).Split(',');
            // Only a value of exactly 1 keeps the run going after a failed package.
            bool continueOnError = args.Continue == 1;
            // Passed unchanged to UpdateDownloadCard for every successfully downloaded card.
            var OPType = "2";
            var controllers = DeviceBase.Gets<ControllerDevice>().ProcessNull().Where(i => ctrls.Contains(i.ControllerNo));
            if (controllers == null) throw new Exception("找不到控制机");
            List<ReqPackage> pkgs = new List<ReqPackage>(); 
            foreach (var controller in controllers)
            {
                // ToList enumerates the iterator here, so each controller's database query runs on
                // the request thread, and each controller's packages stay together in order: clear
                // first, then cards.
                pkgs.AddRange(PreparePackages(controller).ToList());
            }
            // Every controller yields at least its clear package, so this is reached only when no
            // controller number matched.
            if (pkgs == null || pkgs.Count() == 0)
                throw new Exception("没有需要下传的包");
            Action<IDownloadService> @delegate = DownloadCore;
            var service = new DownloadService(pkgs, true);
            // Called once per package result; sender is the request package that was sent, which
            // tells the two package kinds apart.
            service.ProgressChanged += (sender, e) =>
            {
                // 2161
                var rp2161 = sender as X2161ReqPackage;
                if (rp2161 != null)
                {
                    // Custom holds the anonymous object set in PreparePackages, read back through
                    // dynamic.
                    dynamic ctrl = rp2161.Custom;
                    if (e.Success)
                        SetMessage(string.Format(BasePage.T("控制机:{0}清除有序卡成功"),ctrl.ControllerNo ));
                    else
                        SetMessage(string.Format(BasePage.T("控制机:{0}清除有序卡失败"), ctrl.ControllerNo));
                }

                // 2148
                var rp2148 = sender as X2148ReqPackage;
                if (rp2148 != null)
                {
                    dynamic custm = rp2148.Custom;
                    // A full table is reported as a failure but leaves e.Success true, so it
                    // updates no card record and does not trigger the stop below.
                    var resp = e.Package.Create<X2148ResPackage>();
                    if (e.Success == true)
                    {
                        if (!resp.IsFull)
                        {
                            // Records the card as downloaded to this controller, using the values
                            // captured in Custom and the current operator.
                            Pub_CardInfo.Instance().UpdateDownloadCard(custm.CardNo,
                                    custm.CardID, custm.CardStatus, custm.DeviceID,
                                    custm.CardMaterial, OPType, pageMember.OperID);
                            SetMessage(string.Format(BasePage.T("控制机:{0}下传卡{1}成功"), custm.ControllerNo, custm.NumNo));
                        }
                        else
                            SetMessage(string.Format(BasePage.T("控制机:{0}下传卡{1}失败,有序表已满"), custm.ControllerNo, custm.NumNo));
                    }
                    else
                        SetMessage(string.Format(BasePage.T("控制机:{0}下传卡{1}失败"), custm.ControllerNo, custm.NumNo));
                    
                }

                // Applies to any failed package, clear or card.
                if (!e.Success && !continueOnError)
                {
                    e.Cancel = true;
                    throw new Exception("下传失败");
                }
            };
            // DownloadCore runs asynchronously, so true means only that the run was started;
            // results reach the user only through SetMessage.
            @delegate.BeginInvoke(service, null, null);
            return true;
        }

        /// <summary>
        /// Iterator method: nothing below runs until the caller enumerates it.
        /// </summary>
        private IEnumerable<ReqPackage> PreparePackages(ControllerDevice controller)
        {
            X2161ReqPackage pkg2161 = new X2161ReqPackage();
            pkg2161.Type = 0;
            pkg2161.DestAddr = controller.Addr;
            pkg2161.Custom = new { ControllerNo = controller.Name };
            // Yielded first so the controller's ordered card table is cleared before any card
            // package.
            yield return pkg2161;

            var areaId = controller.BelongAreaID;
            SystemParameters param = new SystemParameters();
            // {0} takes the area id and {1} optionally adds material 1 to the material filter.
            // Rows are limited to cards granted in this area, all-area grants, or password cards,
            // excluding statuses 4 and 6, and are ordered by material, then CardID.
            var sql = @"
                select a.CardNo,a.CardID,a.NumNo SurfaceID,b.FstName,b.SndName,c.ItemName CardMaterialName, 
	                a.CardStatus,e.ItemName CardTypeName,f.ItemName CardStatusName,
	                a.IssueDateTime,a.StartDateTime, a.CardMaterial,d.CardGroupType,
	                g.CarType,d.ParkCardTypeID,d.ExpiryDate, cast(1 as bit) as IsFree,  
	                h.TimeGroupID, d.HasBasement, d.BasementExpiry, d.HasPsw, d.Psw  
                from Pub_CardInfo a  
                left join Pub_HR_User b on b.UserNo = a.UserNo  
                left join 
	                (	
		                select * from 
		                Sys_TypeList 
		                where (LangID = 1) and (SysType = 'CardMaterial')
	                ) c 
	                on c.ItemID = a.CardMaterial  
                left join Park_CardInfo d on d.CardNo = a.CardNo  
                left join 
	                (
		                select * 
		                from Sys_TypeList 
		                where (LangID = 1) and (SysType = 'FuncCardType')
	                ) e 
	                on e.ItemID = d.ParkCardTypeID  
                left join 
	                (
		                select * 
		                from Sys_TypeList 
		                where (LangID = 1) and (SysType = 'CardState')
	                ) f 
	                on f.ItemID = a.CardStatus  
                left join 
	                (
		                select CardNo,Max(CarType) CarType 
		                from Park_CarInfo 
		                group by CardNo
	                ) g 
	                on g.CardNo = d.CardNo  
                left join 
	                (
		                select * 
		                from Park_GrantD 
		                where (IsNull(IsDeleted, 0) = 0) and AreaID = {0}
	                ) h 
	                on h.GrantID = d.GrantID  
                where 
	                ((h.AreaID = {0}) or (IsNull(d.AllGrant, 0)=1) or (IsNull(d.HasPsw, 0) = 1)) 
	                and (IsNull(a.CardStatus, 0) <> 6) 
	                and (IsNull(a.CardStatus, 0) <> 4)  
	                and ({1} (a.CardMaterial = 2) or (a.CardMaterial = 49) or (a.CardMaterial = 57))  
                order by a.CardMaterial, a.CardID
            ";
            IEnumerable<dynamic> entries = null;
            using (var db = new DbContext(XMLHelp.RoleConnectionString))
            {
                string _sql = null;
                // With ICAsID on, the filter becomes "((a.CardMaterial=1) or (a.CardMaterial = 2)
                // or ...)"; otherwise material 1 cards are not queried.
                if (param.ICAsID)
                    _sql = string.Format(sql, areaId, " (a.CardMaterial=1) or ");
                else
                    _sql = string.Format(sql, areaId, string.Empty);
                entries = db.Query(_sql);
            }
            if (entries == null) yield break;
            else
            {
                // FlowNo restarts at 0 for each controller and counts its card packages; the
                // ushort cast wraps after 65535.
                int flowNo = 0;
                foreach (var entry in entries)
                {
                    X2148ReqPackage pkg2148 = new X2148ReqPackage();
                    pkg2148.DestAddr = controller.Addr;
                    pkg2148.FlowNo = (ushort)flowNo;
                    // Material 1 is sent as 2 when ICAsID is set, e.g. a row with material 1 goes
                    // out as 2; other materials are sent as stored.
                    pkg2148.CardMaterial = (entry.CardMaterial == 1 && param.ICAsID) ? (byte)2 : (byte)entry.CardMaterial;

                    #region MyRegion
                    short[] ctrlDevices = controller.CtrlDevices;
                    //1  IC卡
                    //49 M1 卡
                    //57 CPU 卡

                    if (ctrlDevices.Contains((short)49) || ctrlDevices.Contains((short)56))
                    {
                        pkg2148.CardMaterial = 49;
                    }
                    pkg2148.CardID = (entry.CardID);
                    pkg2148.CardStatus = (byte)((entry.CardStatus == 4) ? 3 : entry.CardStatus);
                    pkg2148.CardGroup = (ushort)(entry.CardGroupType);
                    pkg2148.CardFuncType = (byte)(entry.ParkCardTypeID);
                    // Null dates fall back to 1970-01-01 here and for the basement and start dates
                    // below.
                    pkg2148.ExpireDate = (entry.ExpiryDate ?? new DateTime(1970, 1, 1));
                    // A password is sent only when HasPsw is true; otherwise the package keeps its
                    // default.
                    if (entry.HasPsw == true)
                        pkg2148.Password = entry.Psw;
                    // A null time group becomes 15 and a null car type becomes 0.
                    pkg2148.TimeLimit = (byte)(entry.TimeGroupID ?? 15);
                    pkg2148.CarType = (byte)(entry.CarType ?? 0);
                    pkg2148.BasementExpireDate = (entry.BasementExpiry ?? new DateTime(1970, 1, 1));
                    pkg2148.StartDate = (entry.StartDateTime ?? new DateTime(1970, 1, 1));
                    // CardMaterial here is the stored value, not the one sent, so
                    // UpdateDownloadCard receives the database material.
                    pkg2148.Custom = new { CardID = entry.CardID, CardStatus = entry.CardStatus, 
                                                DeviceID = controller.ID, CardMaterial = entry.CardMaterial, 
                                                CardNo = entry.CardNo, NumNo = entry.SurfaceID, 
                                                ControllerNo = controller.Name
                    };
                    flowNo++;
                    yield return pkg2148;
                    #endregion
                }
            }
        }
    }
}
