/*
 * Page code-behind whose load ends the request with HTTP 401 unless IsAccess accepts the code
 * 11020700.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkOutRemark
{
    public partial class OutRemarkList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020700"))
            {
                throw new HttpException(401, "没有权限");
            }
        }
    }
}
