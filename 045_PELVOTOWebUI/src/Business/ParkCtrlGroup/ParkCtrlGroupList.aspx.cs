/*
 * Code-behind for the controller group list page; its empty Page_Load adds nothing to what
 * PageBase provides.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Business.ParkCtrlGroup
{
    public partial class ParkCtrlGroupList : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
