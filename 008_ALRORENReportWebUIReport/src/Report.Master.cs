/*
 * Master page for the report pages; its Page_Load is empty, so all behaviour comes from its
 * markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ALROREN.Report.WebUI;
using TordeNia.Common.Localization;

namespace ALROREN.Report.WebUI.Report
{
    public class Report : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
