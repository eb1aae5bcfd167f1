/*
 * Code-behind for a report page based on BasePage; its load handler is empty, so the page sets
 * nothing when it loads.
 */
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Report.ATM
{
    public partial class SelfChargeTotal : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
