/*
 * An empty page class: its load handler does nothing, and it only inherits BasePage behaviour.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.DeviceDeploy.Models;
namespace PELVOTO.WebUI.Deploy.Forms
{
    public class EditPrinterRow : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
