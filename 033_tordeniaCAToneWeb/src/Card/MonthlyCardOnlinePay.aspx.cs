/*
 * On first load, passes the page's user ID (as text), mobile number and park ID to both the area
 * selector and the monthly-card online-pay control, so both controls act for the same user and
 * park.
 */
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Card
{
    public class MonthlyCardOnlinePay : PageBase
    {
        protected AreaSelector ucAreaSelector;
        protected Controls.MonthlyCardOnlinePay ucMonthlyCardOnlinePay;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                ucAreaSelector.UserID = UserID.ToString();
                ucAreaSelector.Mobile = Mobile;
                ucAreaSelector.ParkID = ParkID; 
                ucMonthlyCardOnlinePay.UserID = UserID.ToString();
                ucMonthlyCardOnlinePay.Mobile = Mobile;
                ucMonthlyCardOnlinePay.ParkID = ParkID; 
            }
        }

    }
}
