/*
 * Code-behind for a page derived from BasePage whose load handler is empty, so it adds no
 * server-side behavior of its own.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkDiscount
{
    /// <summary>
    ///优惠券导入
    /// </summary>
    public partial class ParkDiscountImport : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
