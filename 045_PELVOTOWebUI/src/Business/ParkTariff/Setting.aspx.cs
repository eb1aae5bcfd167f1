/*
 * Code-behind for the park tariff settings page; it inherits BasePage and runs no server-side
 * logic when the page loads.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkTariff
{
    public partial class Setting : BasePage
    {


        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
