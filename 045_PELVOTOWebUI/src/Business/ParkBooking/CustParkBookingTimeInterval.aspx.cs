/*
 * Code-behind for a booking time-interval page. Its load handler is empty, so the page shows only
 * what its markup and base class supply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkBooking
{
    public partial class CustParkBookingTimeInterval : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
