/*
 * Code-behind for the large-screen entry list page. Its load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Report.InData
{
    //客户入场小票大屏显示
    public partial class InDataListScreenView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
