using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Admin
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UserModel user = UserUtil.GetUserInfo();
            // Only an active user (Status 1) of a type the admin main page (AdminMain) allows goes there.
            // Everyone else goes to admin login, including when there is no user.
            if (user != null && user.Status == 1 &&
                UserUtil.CheckAccessRights(user, AdminMain.CurrentAdminAccessRights))
            {
                Response.Redirect(AppUtil.ResolveUrl("~/AdminMain.aspx"));
            }
            else
            {
                AppUtil.RedirectLoginAdmin(false);
            }


        }
    }
}
