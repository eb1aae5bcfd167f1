/*
 * JSON endpoints for the park video group screen, gated by a permission code. Two methods return
 * every video group and every group-monitor record through the BLL paging call. The other two run
 * fixed SQL that returns monitor workstations and controllers as Value/Text pairs.
 */
using System.Linq;
using System.Web;
using TordeNia.Web.Result;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using PELVOTO.BLL;
namespace PELVOTO.WebUI.Business.ParkVideoGroup
{
    /// <summary>
    /// Service1 的摘要说明
    /// </summary>
        [Authorize("11022010")]

    public class Service1 : DefaultService
    {

        public ActionResult GetVideoGroups()
        {
            int recordCount = 0;
            // A page size of int.MaxValue with page 1 and empty strings puts all rows in one page;
            // recordCount gets the total but is not returned.
            var list = Park_VideoGroup.Instance().GetList(int.MaxValue, 1, "", "", ref recordCount);

            return new JsonResult
            {
                Data = list
            };
        }

        public ActionResult GetVideoGroupMonitors()
        {
            int recordCount = 0;
            var list = Park_VideoGroupMonitor.Instance().GetList(int.MaxValue, 1, "", "", ref recordCount);

            return new JsonResult
            {
                Data = list
            };
        }

        public ActionResult GetMonitorWorkstationList()
        {
            // Only workstations flagged Monitor=1 are listed, aliased to Value and Text.
            string sql = "select WorkStationNo as Value,FullName as Text from Park_WorkStation where Monitor=1";
            var list = Service.Query(sql);

            return new JsonResult
            {
                Data = list
            };
        }

        public ActionResult GetControllerList()
        {
            string sql = "select ControllerNo as Value,FullName as Text from Park_Controller";
            var list = Service.Query(sql);

            return new JsonResult
            {
                Data = list
            };
        }

      
    }
}
