/*
 * Returns as JSON the controller number (Key) and full name (Value) of each Park_Controller row
 * whose inoutflag is 1.
 */
using System.Linq;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Report.Customization.Traffic
{
    public class Service : DefaultHandler
    {
        public ActionResult GetInControllers()
        {
            var result = base.Service.Query("select ControllerNo [Key],FullName [Value] from Park_Controller where inoutflag=1");

            return new JsonResult() { Data = result };
        }
    }
}
