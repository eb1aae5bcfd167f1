/*
 * Returns as JSON the rows for one audit number from the union of Pub_AudioOrder and
 * Pub_AudioOrder2, with the names of the in and out controllers joined from Park_Controller.
 */
using System;
using System.Linq;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkAudit.Reports
{
    /// <summary>
    /// 审核打印回单——Service
    /// </summary>
    [Authorize("11020905")]
    public class Service1 : DefaultHandler
    {
        public ActionResult GetOrder(string audioNo)
        {
            var sql = @"
                select T.*,E.FullName InControlNoDisplay,F.FullName OutControlNoDisplay
                from 
                (
                    select * from Pub_AudioOrder
                    union 
                    select * from Pub_AudioOrder2
                ) T
                left join Park_Controller E on E.ControllerNo=T.InControlNo
                Left join Park_Controller F on F.ControllerNo=T.OutControlNo
                where T.audioNo = '{0}'             
                ";
            // Single quotes in audioNo are doubled so they stay inside the quoted literal; a null
            // audioNo throws here before any query runs.
            var finsql = string.Format(sql, audioNo.Replace("'","''"));
            var data = Service.Query(finsql);

            return new JsonResult { Data = data };
        }
           
    }
}
