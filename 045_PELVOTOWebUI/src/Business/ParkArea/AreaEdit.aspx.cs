/*
 * Code-behind for the park area edit page. Its load handler is empty, so all behaviour comes from
 * BasePage and the markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Entity;
using PELVOTO.BLL;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Business.ParkArea
{
    public class AreaEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }


    }
}
