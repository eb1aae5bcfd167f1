/*
 * Lists the video cards of one workstation and deletes a card by id. Gets builds SQL text from the
 * workstation number, runs it through Service, passes the display columns through T.T and returns
 * the rows as JSON. Delete loads a VideoDevice, deletes it and logs only when deletion succeeds.
 */
using System;
using System.Linq;
using TordeNia.Web.Result;
using TordeNia.Common;
using PELVOTO.BLL;
using TordeNia.Common.Localization;
using PELVOTO.DeviceDeploy.Models;


namespace PELVOTO.WebUI.Deploy.Forms
{
    public class VideoService : TordeNia.Web.Handlers.DefaultHandler
    {
        /// <summary>
        /// 获取视频卡
        /// </summary>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult Gets(string no)
        {
            string c1 = no;
            // Doubling each single quote keeps the value inside the quoted SQL literal; a null no
            // throws here.
            c1 = c1.Replace("'", "''");
            // Left joins keep every video set row even with no matching workstation, controller or
            // usage entry, leaving that Display column null.
            string sql = @"select A.*,B.FullName WorkStationNoDisplay,
	                C.FullName ControllerNo1Display,
	                D.Display UsageDisplay
                from Park_VideoSet A
                left join Park_WorkStation B on A.WorkStationNo=B.WorkStationNo
                left join Park_Controller C on A.ControllerNo1=C.ControllerNo
                left join (
	                Select ItemID ID,ItemName Display 
	                From Sys_TypeList
	                Where SysType='VideoUsage' And LangID=1
                ) D on A.Usage=D.ID
                Where A.workstationno='{0}'";
            string sqlStr = string.Format(sql, c1);
            var list = this.Service.Query(sqlStr);
            // Rows are dynamic, so each display column is overwritten in place with its T.T
            // result.
            foreach (var c in list)
            {
                ((dynamic)c).WorkStationNoDisplay = T.T(((dynamic)c).WorkStationNoDisplay);
                ((dynamic)c).UsageDisplay = T.T(((dynamic)c).UsageDisplay);
                ((dynamic)c).ControllerNo1Display = T.T(((dynamic)c).ControllerNo1Display);
            }
            return new TordeNia.Web.Result.JsonResult { Data = list };
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TordeNia.Web.Result.ActionResult Delete(int id)
        {
            bool result = false;
            VideoDevice cardList = VideoDevice.Get(id);
            if (cardList != null)
            {
                result = cardList.Delete();
                // An unknown id or a failed deletion returns false and writes no log entry.
                if(result)
                    this.Log("11010100", 3, T.T("视频卡"), id.ToString());
            }
            return new JsonResult { Data = result };
        }
    }
}
