/*
 * Rejects the exchange-set list page with HTTP 401 unless the current user passes the IsAccess
 * check for code 11021100.
 */
using System;
using TordeNia.CardSystem.Role.WebUI;
namespace PELVOTO.WebUI.Business.ParkExchangeSet
{
    public partial class ExchangeSetList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11021100"))
            {
                throw new System.Web.HttpException(401, "没有权限");
            }
        }
    }
}
