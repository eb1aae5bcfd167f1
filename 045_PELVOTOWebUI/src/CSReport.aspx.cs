/*
 * Signs a user in from the username and psw request values unless a role session already exists.
 * On the first request only, it then redirects according to the goto value, or writes the failed
 * login state into the msg element.
 */
using System;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI.Log;

namespace PELVOTO.WebUI
{
    public partial class CSReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                bool rcheck = false;
                string loginstate = "";
                string username = Request["username"];//登录名
                string userpsw;//登陆密码
                // The password is passed through UBB.SafeCode and DESEncrypt before AutoLogin sees
                // it, so AutoLogin receives the transformed value and not the raw one.
                userpsw = TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt(UBB.SafeCode(Request["psw"]));

                // When a role session already exists, the login step is skipped and the supplied
                // credentials are ignored.
                if (Session[RoleConfig.RoleSessionName] == null)
                {
                    loginstate = TordeNia.CardSystem.Role.WebUI.WebManage.service.checklogon.AutoLogin(Context, username, userpsw, "Year");
                    // Only the exact string "100" counts as success; any other return value is
                    // kept and shown to the user.
                    if (loginstate == "100")
                    {
                        rcheck = true;
                    }
                }
                else
                {
                    rcheck = true;
                }
                if (rcheck)
                {
                    string u_GoTo=this.Request["goto"];
                    // A missing goto value, or any value other than "1", "2" or "3", leaves the
                    // signed-in user on this page with nothing written.
                    switch (u_GoTo)
                    {
                        case "1":
                            Response.Redirect("/CardCommonManage/PubCardInfoManage.aspx");
                            break;
                        case "2":
                            Response.Redirect("/Park/Reports/Default.aspx?Config=ParkInData");
                            break;
                        case "3":
                            Response.Redirect("/Park/Reports/Default.aspx?Config=OutPark");
                            break;
                    }
                }
                else
                {
                    msg.InnerHtml = string.Format("<font color='red'>{0}</font>", loginstate);
                }
            }
        }
    }
}
