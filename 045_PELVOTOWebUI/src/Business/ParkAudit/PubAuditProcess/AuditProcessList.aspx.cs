/*
 * Rejects the request with HTTP 401 unless the caller passes the access check for code "11020902".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditProcess
{
    public partial class AuditProcessList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The check runs on every load, so nothing else on the page executes without that
            // access.
            if (!IsAccess("11020902"))
                throw new HttpException(401, "没有权限");
        }
    }
}
