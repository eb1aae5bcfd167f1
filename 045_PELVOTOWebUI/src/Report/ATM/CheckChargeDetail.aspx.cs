/*
 * Code-behind for the charge detail report page. Its load handler is empty, so behaviour comes
 * from PageBase.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace PELVOTO.WebUI.Report.ATM
{
    //查看详落
    public class CheckChargeDetail : PELVOTO.WebUI.Base.PageBase { 

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

    }
}
