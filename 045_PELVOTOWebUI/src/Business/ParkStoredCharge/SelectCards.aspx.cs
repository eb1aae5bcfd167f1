/*
 * Code-behind for the card selection page; its load handler runs no code.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class SelectCards : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
