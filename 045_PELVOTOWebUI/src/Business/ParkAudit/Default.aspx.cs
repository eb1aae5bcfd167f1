/*
 * Entry page that lets the request through only when IsAccess("11020900") passes; otherwise it
 * fails with HTTP 401.
 */
using System;
using TordeNia.CardSystem.Role.WebUI;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkAudit
{
    public partial class Default : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020900"))
            {
                throw new HttpException(401, "没有权限");
            }
        }
    }
}
