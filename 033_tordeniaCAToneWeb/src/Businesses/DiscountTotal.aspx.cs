/*
 * Code-behind for a page that declares two text boxes for a charge-time start and end plus a
 * NoRecord control, with a Page_Load that does nothing.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Businesses
{
    public class DiscountTotal : BusniessPageBase
    {
        protected TextBox txtChargeTimeStart;
        protected TextBox txtChargeTimeEnd;
        protected NoRecord divEmpty;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
