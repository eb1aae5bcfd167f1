/*
 * Code-behind for a licence-plate selection page. Its load handler is empty, so the page shows
 * only what its markup and base class supply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkDiscount
{
    public partial class LicensePlateNoSelect : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
