/*
 * Page class deriving from BasePage whose empty Page_Load adds no load-time behaviour of its own.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkGuests
{
    public class ParkGuestsEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e) { }
    }
}
