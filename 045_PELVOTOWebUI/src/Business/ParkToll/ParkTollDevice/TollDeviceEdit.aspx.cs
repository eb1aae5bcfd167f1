/*
 * Code-behind for the toll device edit page; its load handler is empty, so loading it runs no
 * page-specific code.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
namespace PELVOTO.WebUI.Business.ParkToll.ParkTollDevice
{
    public partial class TollDeviceEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
