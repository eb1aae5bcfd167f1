/*
 * Code-behind for the park parameter edit page; Page_Load does no work, so server-side it only
 * inherits BasePage behaviour.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkParams
{
    public partial class ParamsEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }



    }
}
