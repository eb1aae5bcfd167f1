/*
 * On every request, postback or not, hands control to WXServicesNavigator.Navigate with false.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using tordenia.WXServices;

namespace tordenia.CATone.Web
{
    public partial class WXEnter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            WXServicesNavigator.Navigate(false);
        }
    }
}
