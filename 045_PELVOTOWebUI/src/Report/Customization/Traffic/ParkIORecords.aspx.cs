/*
 * Code-behind for the park in/out records page. Its load handler is empty, so behaviour comes from
 * BasePage.
 */
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Report.Customization.Traffic
{
    public class ParkIORecords : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

}
