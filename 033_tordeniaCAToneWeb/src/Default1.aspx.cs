/*
 * Routes the entry request. Admins are sent to the default page, a user whose stored info has
 * Status 1 is sent to Main.aspx, and anyone else goes to log-on.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Web
{
    public class Default1 : Page
    {
        protected HtmlForm form1;

        #region
        // Event Handler
        protected void Page_Load(object sender, EventArgs e)
        {
            if (AppUtil.IsAdmin)
            {
                AppUtil.GotoDefaultPage(true);
            }

            UserModel userInfo = UserUtil.GetUserInfo();
            if (userInfo != null && userInfo.Status == 1)
            {
                Response.Redirect(AppUtil.ResolveUrl("~/Main.aspx"));
                return;
            }
            AppUtil.RedirectLogin(false);
        }
        #endregion
    }
}
