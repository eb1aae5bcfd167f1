/*
 * Handles the Baidu authorization callback. It reads the first dash-separated segment of the state
 * query value, and when that segment is "1" it transfers to the guest park-booking Baidu map page,
 * passing along the whole original query string.
 */
namespace tordenia.CATone.Web.Baidu
{
    using tordenia.Util;
    using System;
    using System.Web.UI;

    public class AuthCallback : Page
    {
        public static string GetRedirectUri()
        {
            // Builds the callback address with HttpHelper.FixUrl from this page's relative path.
            return HttpHelper.FixUrl("baidu/authcallback.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(base.Request.QueryString["state"]))
            {
                string[] strArray = base.Request.QueryString["state"].Split(new char[] { '-' });
                string str = strArray[0];
                if (str != null)
                {
                    // Only a first segment of "1" is handled. For state "2-abc" the segment is
                    // "2", and the page returns without transferring.
                    if (!(str == "1"))
                    {
                        return;
                    }
                    base.Server.Transfer("~/Guest/BaiduMapAuthForParkBooking.aspx" + base.Request.Url.Query, false);
                }
            }
        }
    }
}
