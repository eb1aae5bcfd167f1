/*
 * Code-behind for a page whose Page_Load does nothing, so its behavior comes from PageBase and the
 * markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.WebUI.Base;
using PELVOTO.Common;
using PELVOTO.Business;
using TordeNia.Web.Providers;

namespace PELVOTO.WebUI.Report.InData
{
    public partial class InDataListScreenSetting : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
