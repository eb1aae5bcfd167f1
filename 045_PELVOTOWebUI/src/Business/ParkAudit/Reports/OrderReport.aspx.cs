/*
 * Code-behind for a report page that does nothing on load except reject any caller lacking access
 * code 11020905 with an HTTP 401 error.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkAudit.Reports
{
    /// <summary>
    /// 开卡缴押金统计
    /// </summary>
    public partial class OrderReport : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020905"))
            {
                throw new HttpException(401, "没有权限");
            }
        }
    }
}
