/*
 * Code-behind deriving from BasePage with an empty Page_Load, so no page-specific code runs on
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI
{
    public partial class Guide : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
