/*
 * Code-behind with an empty load handler, so all behavior comes from PageBase and nothing is
 * computed here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Function;
using PELVOTO.WebUI.Base;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Server;

namespace PELVOTO.WebUI.Report.LCD
{
    public partial class LCDChargeDetail : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)       
        {
        }
     
    }
}
