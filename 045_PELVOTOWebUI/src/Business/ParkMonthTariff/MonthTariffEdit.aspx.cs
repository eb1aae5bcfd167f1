/*
 * Page_Load is empty, so this page runs only the behavior it inherits from BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkMonthTariff
{
    public class MonthTariffEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
