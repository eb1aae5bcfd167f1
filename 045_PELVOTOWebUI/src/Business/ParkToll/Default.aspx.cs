/*
 * Code-behind for a park toll page whose load handler only checks access. A user without right
 * 11020800 gets an HTTP 401 exception, which stops the request.
 */
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common.Data;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkToll
{
    public partial class Default : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsAccess("11020800"))
            { throw new HttpException(401, "没有权限"); }
        }
    }
}
