/*
 * Code-behind deriving directly from System.Web.UI.Page, not BasePage; loading runs nothing.
 */
using System;
using System.Web;
namespace PELVOTO.WebUI.Business.ParkTariffD
{
    public partial class EditList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
