/*
 * Page code-behind that adds no behaviour of its own: Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkArming
{
    public partial class ParkArmingList : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
