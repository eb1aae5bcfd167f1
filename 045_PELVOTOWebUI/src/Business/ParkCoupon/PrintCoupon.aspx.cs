/*
 * Code-behind for a plain page with an empty load handler and a protected field for the page's
 * head control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkCoupon
{
    public partial class PrintCoupon : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
