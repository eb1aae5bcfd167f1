/*
 * Page whose only work on load is an access check. If IsAccess rejects code 11020901, the request
 * ends with an HTTP 401 exception carrying a "no permission" message.
 */
using System;
using System.Web;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function.Utils;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditCheckPort
{
    public class AuditCheckPortList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020901"))
            {
                throw new HttpException(401, "没有权限");
            }
        }
    }
}
