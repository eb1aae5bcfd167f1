/*
 * Adds to the partial Service JSON page a private string field holding "0".
 */
using System.Web;
using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.Entity;
using PELVOTO.Common;
namespace PELVOTO.WebUI.Business.ParkAllInOne
{
    /// <summary>
    /// Service 的摘要说明
    /// </summary>
    public partial class Service : PELVOTO.WebUI.Base.JsonPage
    {
        private string OnlyShowTime1 = "0";
    }
}
