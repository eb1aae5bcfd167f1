/*
 * Code-behind for an approval page whose load event does nothing; all behaviour comes from
 * BasePage.
 */
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using System;

namespace PELVOTO.WebUI.Business.ParkMCardOnlineCheck
{
    public partial class CheckApprove : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
