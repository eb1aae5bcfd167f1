/*
 * On a first, non-postback request, passes the current HttpContext to WXAuthEventHandler and lets
 * its Process method handle the authorization event.
 */
using System;
using tordenia.WXServices.ThirdParty;

namespace tordenia.CATone.Web
{
    /// <summary>
    /// 授权事件接收URL
    /// </summary>
    public class ThirdPartyAuthEvent : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                WXAuthEventHandler handler = new WXAuthEventHandler(Context);
                handler.Process();
            }
        }
    }

}
