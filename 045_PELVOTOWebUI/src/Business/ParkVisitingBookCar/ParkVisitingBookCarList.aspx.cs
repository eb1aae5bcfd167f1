/*
 * Page code-behind for the visiting-car booking list; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkVisitingBookCar
{
    public partial class ParkVisitingBookCarList : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
