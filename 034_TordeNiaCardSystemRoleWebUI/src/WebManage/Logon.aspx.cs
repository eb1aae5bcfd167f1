using System;
using System.Web.UI.HtmlControls;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI.WebManage.service;

namespace TordeNia.CardSystem.Role.WebUI.WebManage
{
    /// <summary>
    /// The site's logon page (/WebManage/Logon.aspx, where every page sends a browser that is not logged on or not
    /// licensed): the posted user name and password go to checklogon as 045 CSReport hands them on; logged on, the
    /// browser goes to the site root, else the message is shown.
    /// </summary>
    public class Logon : BasePageNoLogin
    {
        protected HtmlGenericControl msg;

        protected void Page_Load(object sender, EventArgs e)
        {
            string username = Request.Form["username"];
            if (username == null)
            {
                return;
            }
            string userpsw = DESEncrypt.Encrypt(UBB.SafeCode(Request.Form["psw"] ?? ""));
            string loginstate = checklogon.AutoLogin(Context, username, userpsw, Request.Form["keep"]);
            if (loginstate == "100")
            {
                Response.Redirect("/");
            }
            else
            {
                msg.InnerHtml = string.Format("<font color='red'>{0}</font>", loginstate);
            }
        }
    }
}
