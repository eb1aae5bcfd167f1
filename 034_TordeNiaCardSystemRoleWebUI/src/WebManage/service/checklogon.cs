using System;
using System.Web;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.WebUI.Log;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    /// <summary>
    /// Operator logon for the management site and the pages that log on for a caller (045 LogonService,
    /// CSReport): checks the operator's password as the change-password service does, puts the operator
    /// with role and permissions into the session, records the session as the account's online one, and
    /// keeps the "tordeniainfo" cookie (the operator's name) that BasePage logs on again from and 073's handlers and
    /// pages know the operator by. "100" means logged on; anything else
    /// is the message to show.
    /// </summary>
    public class checklogon
    {
        /// <param name="psw">the password as stored, i.e. DESEncrypt.Encrypt of what was typed</param>
        /// <param name="keep">how long the logon cookie lasts: "Year", "Month", "Day", else the browser session</param>
        public static string AutoLogin(HttpContext context, string name, string psw, string keep)
        {
            if (string.IsNullOrWhiteSpace(name) || psw == null)
            {
                return BasePage.T("用户名或密码错误!");
            }
            Entity.Pub_Operator oper = BLL.Pub_Operator.Instance().GetModelRoleByName(name);
            if (oper == null)
            {
                return BasePage.T("用户名或密码错误!");
            }
            if (PasswordSettings.Instance().EnableCipherText && !string.IsNullOrEmpty(oper.SignKey))
            {
                psw = BLL.Pub_Operator.Sign2(psw, oper.SignKey);
            }
            if (oper.Psw != psw)
            {
                return BasePage.T("用户名或密码错误!");
            }

            context.Session[RoleConfig.RoleSessionName] = oper;
            Global.useronline[oper.OperID] = context.Session.SessionID;

            var cookie = new HttpCookie("tordeniainfo", oper.OperName);
            switch (keep)
            {
                case "Year": cookie.Expires = DateTime.Now.AddYears(1); break;
                case "Month": cookie.Expires = DateTime.Now.AddMonths(1); break;
                case "Day": cookie.Expires = DateTime.Now.AddDays(1); break;
            }
            context.Response.Cookies.Add(cookie);
            return "100";
        }
    }
}
