/*
 * Declares the park guest list page, whose load handler is empty, so the page adds no behaviour of
 * its own.
 */
using PELVOTO.WebUI.Base;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkGuests
{
    public partial class ParkGuestsList : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
