/*
 * Builds short JavaScript snippets (an alert, optionally followed by a redirect or a step back in
 * history) and registers them as startup script on the page that handles the current HTTP request.
 * Each Show method escapes its text with EscapeJs and passes a fixed key to Register. Register
 * registers on the UpdatePanel found at form1/cphPage/UpdatePanel1 when there is one, and
 * otherwise on the page. RegisterHiddenField makes the same panel-or-page choice. Because each
 * Show method always uses the same key, repeated calls within one request are all registered under
 * that one key.
 */
using System;
using System.Web;
using System.Web.UI;

namespace tordenia.Util
{
    public class ClientScript
    {
        /// <summary>
        /// A String.Format template: {0} becomes the double-quoted code argument of setTimeout, so
        /// it runs 200 ms after the loading dialog opens, and it must not contain an unescaped
        /// double quote.
        /// </summary>
        public const string PROCESS_LOADING = "processLoading.open(\"加载中...\");setTimeout(\"{0}\",200);";

        /// <summary>
        /// 输出提示信息
        /// </summary>
        /// <param name="msg">信息</param>
        public static void ShowMessage(string msg)
        {
            // The escaped message goes between single quotes, so "It's" is sent as
            // alert('It\'s');.
            Register("ShowMessage", String.Format("alert('{0}');\r\n", EscapeJs(msg)));
        }

        /// <summary>
        /// 输出提示信息并跳转到一个url
        /// </summary>
        /// <param name="msg">信息</param>
        /// <param name="url">url地址</param>
        public static void ShowAndRedirect(string msg, string url)
        {
            // url is escaped like msg, so a quote or backslash in it stays inside the string.
            Register("ShowAndRedirect", String.Format("alert('{0}');\r\n window.location.href='{1}';\r\n", EscapeJs(msg), EscapeJs(url)));
        }

        /// <summary>
        /// 输出提示信息并跳回
        /// </summary>
        /// <param name="msg">信息</param>
        public static void ShowAndBack(string msg)
        {
            Register("ShowAndBack", String.Format("alert('{0}');\r\n window.history.go(-1);\r\n", EscapeJs(msg)));
        }

        /// <summary>
        /// Prepares text to sit inside a single-quoted JavaScript string literal. Backslashes are
        /// doubled first so that the backslashes added afterwards for quotes and line breaks are
        /// not doubled again: a\b'c becomes a\\b\'c. msg must not be null, because Replace is
        /// called on it directly.
        /// </summary>
        static string EscapeJs(string msg)
        {
            return msg.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// HttpContext.Current.Handler must be a Page, otherwise the cast throws
        /// InvalidCastException. Registering against the UpdatePanel lets the script also run after
        /// a partial postback of that panel.
        /// </summary>
        public static void Register(string key, string script)
        {
            Page page = (Page)HttpContext.Current.Handler;

            UpdatePanel panel = GetUpdatePanel(page);
            if (panel != null)
            {
                // The final true makes ASP.NET add the surrounding script tags, which is why the
                // snippets carry none of their own.
                ScriptManager.RegisterStartupScript(panel, panel.GetType(), key, script, true);
            }
            else if (ScriptManager.GetCurrent(page) == null)
            {
                // a page without a ScriptManager: Mono's ScriptManager.RegisterStartupScript registers nothing for it
                // (.NET's hands it to the page), so the page's own script manager takes it
                page.ClientScript.RegisterStartupScript(page.GetType(), key, script, true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(page, page.GetType(), key, script, true);
            }
        }

        /// <summary>
        /// Chooses between panel and page as Register does, but without Register's check for a
        /// missing ScriptManager.
        /// </summary>
        public static void RegisterHiddenField(string fieldName, string defaultValue)
        {
            Page page = (Page)HttpContext.Current.Handler;

            UpdatePanel panel = GetUpdatePanel(page);
            if (panel != null)
            {
                ScriptManager.RegisterHiddenField(panel, fieldName, defaultValue);
            }
            else
            {
                ScriptManager.RegisterHiddenField(page, fieldName, defaultValue);
            }
        }

        /// <summary>
        /// Follows a fixed path: the page's first child control, then form1, cphPage and
        /// UpdatePanel1, and returns null if form1 or cphPage is missing. page.Controls[0] throws
        /// when the page has no child controls. A missing UpdatePanel1 yields null, and a control
        /// by that name that is not an UpdatePanel makes the cast throw.
        /// </summary>
        static UpdatePanel GetUpdatePanel(Page page)
        {
            Control ctlForm = page.Controls[0].FindControl("form1");
            if (ctlForm == null)
            {
                return null;
            }
            Control ctlCphPage = ctlForm.FindControl("cphPage");
            if (ctlCphPage == null)
            {
                return null;
            }
            return (UpdatePanel)ctlCphPage.FindControl("UpdatePanel1");
        }
    }
}
