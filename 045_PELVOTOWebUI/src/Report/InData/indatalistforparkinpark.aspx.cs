/*
 * Code-behind for a parking entry list page. Its load handler is empty, so behaviour comes from
 * BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.BLL;
using PELVOTO.Common;
using PELVOTO.Entity;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Report.InData
{
    //客户入场小票大屏显示
    public class indatalistforparkinpark : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
        }
    }
}
