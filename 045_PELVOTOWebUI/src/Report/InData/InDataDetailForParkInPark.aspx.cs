/*
 * Code-behind for a report page whose load handler does nothing on any request.
 */
using System;
using System.Web;
using System.Web.UI;

namespace PELVOTO.WebUI.Report.InData
{
    public class InDataDetailForParkInPark : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
