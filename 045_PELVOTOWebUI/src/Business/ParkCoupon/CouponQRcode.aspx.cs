/*
 * Page code-behind that exposes the page head control as Head1; its load handler does no
 * server-side work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.BLL;
using ALROREN.Center.Comm;

namespace PELVOTO.WebUI.Business.ParkCoupon
{
    public partial class CouponQRcode : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }


    }
}
