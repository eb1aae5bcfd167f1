/*
 * Page code-behind that, on every load, throws HTTP 401 unless IsAccess passes for code
 * "11020300".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkTariff
{
    public partial class TariffSegList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020300"))
            {
                throw new HttpException((int)System.Net.HttpStatusCode.Unauthorized, "没有权限");
            }
        }
    }
}
