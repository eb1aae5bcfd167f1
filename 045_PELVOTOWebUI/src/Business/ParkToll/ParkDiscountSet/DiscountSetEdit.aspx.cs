/*
 * Code-behind for the discount settings edit page: it gives the markup the translated tariff
 * currency unit and does nothing on load.
 */
using PELVOTO.Business;
using PELVOTO.Parameters;
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace PELVOTO.WebUI.Business.ParkToll.ParkDiscountSet
{
    public partial class DiscountSetEdit : BasePage
    {
        string _tariffCur = null;
        protected string TariffCur
        {
            // The unit name is translated through T on the first read and cached in _tariffCur; if
            // the result is empty, it is fetched again on the next read.
            get
            {
                // 设置车费单位
                if (string.IsNullOrEmpty(_tariffCur))
                {
                    _tariffCur = T(TariffUtil.GetTariffCurUnitName());
                }
                return _tariffCur;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
