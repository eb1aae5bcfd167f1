/*
 * Derives straight from Page with an empty load handler, so only the markup renders and no
 * BasePage logic runs.
 */
using PELVOTO.BLL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Deploy
{
    public partial class Download : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
       
        }
    }
}
