/*
 * Code-behind deriving from PageBase with an empty Page_Load, so no page-specific code runs on
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PELVOTO.WebUI.Base;
using PELVOTO.Entity;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Monitor
{
    public partial class AtmMonitor : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
