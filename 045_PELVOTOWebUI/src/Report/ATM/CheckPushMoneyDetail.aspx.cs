/*
 * Report page code-behind on PageBase; its load handler does no server-side work.
 */
using System;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Report.ATM
{
    public partial class CheckPushMoneyDetail : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
      }
    }
}
