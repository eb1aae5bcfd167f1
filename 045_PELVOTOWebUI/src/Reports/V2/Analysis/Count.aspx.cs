/*
 * Page_Load is empty, so this report page adds no load-time logic beyond BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Reports.V2.Analysis
{
    public partial class Count : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
 
        }
    }
}
