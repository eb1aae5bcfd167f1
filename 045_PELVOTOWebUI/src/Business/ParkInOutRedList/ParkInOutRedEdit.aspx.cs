/*
 * This edit page's Page_Load is empty, so everything the page does is inherited from BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.Entity;
using PELVOTO.BLL;
using TordeNia.Common;

namespace PELVOTO.WebUI.Business.ParkInOutRedList
{
    public class ParkInOutRedEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
