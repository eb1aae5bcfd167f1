/*
 * Page that throws HTTP 401 during load unless the IsAccess check for code 11020300 passes; it
 * adds no other behavior.
 */
namespace PELVOTO.WebUI.Business.ParkTariff
{
    using System;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// 档位管理
    /// </summary>
    public partial class TariffList : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsAccess("11020300") == false)
            {
                throw new HttpException(401, "没有权限");
            }
        }
    }
}
