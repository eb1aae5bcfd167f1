/*
 * Redirects server-side to Error.aspx with code 4, URL-encoding the original error path into the
 * "old" parameter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;

namespace tordenia.CATone.Web
{
    public partial class SystemError : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Server.Transfer(String.Format("Error.aspx?code=4&old={0}",HttpHelper.UrlEncode(Request.QueryString["aspxerrorpath"])));
        }
    }
}
