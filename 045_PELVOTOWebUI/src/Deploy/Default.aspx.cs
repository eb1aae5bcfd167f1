/*
 * Page whose load handler checks access code 11010100 and ends the request with HTTP 401 when that
 * check fails.
 */
using System;
using System.Web;
using TordeNia.Web;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Deploy
{
    public partial class Default : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //检查权限
            if (!IsAccess("11010100")) {
                // Throwing stops the rest of page processing for a request without access, and the
                // message text goes through T first.
                throw new HttpException(401, T("没有权限"));
            }
        }
    }
}
