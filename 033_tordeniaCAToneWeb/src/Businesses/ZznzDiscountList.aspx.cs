/*
 * Declares the charge-time range text boxes and the no-record control used by the business
 * discount list markup. The page's load handler runs no logic on first request.
 */
using System;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System.Web.UI.HtmlControls;

namespace tordenia.CATone.Web.Businesses
{
    public class ZznzDiscountList : BusniessPageBase
    {
        protected TextBox txtChargeTimeStart;
        protected TextBox txtChargeTimeEnd;
        protected NoRecord divEmpty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }
    }
}
