/*
 * Runs on load of a device monitor page; its load handler does nothing, so all behaviour comes
 * from its base page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Monitor
{
    public class ParkDeviceMonitor : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
