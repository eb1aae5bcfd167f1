/*
 * Queues JavaScript and hidden fields for the current ASP.NET page through ScriptManager. When a
 * fixed UpdatePanel is found, it registers against that panel so the script still runs after a
 * partial postback; otherwise it registers against the page. ShowMessage and ShowAndRedirect build
 * alert and redirect scripts and pass them to Register.
 */
using System.Web;
using System.Web.UI;

using System.Web.UI.WebControls;

namespace tordenia.os.Util
{
	public class ClientScript
    {
		public static void ShowMessage(string msg)
		{
			// JavaScriptStringEncode escapes quotes and line breaks, so a message such as It's
			// stays inside the single-quoted literal. Because the key is fixed, ScriptManager
			// ignores a second call made in the same request.
			Register("ShowMessage", string.Format("alert('{0}');\r\n", HttpUtility.JavaScriptStringEncode(msg)));
		}

		public static void ShowAndRedirect(string msg, string url)
		{
			// Both msg and url are JavaScript-encoded before being inserted into the script.
			Register("ShowAndRedirect", string.Format("alert('{0}');\r\n window.location.href='{1}';\r\n", HttpUtility.JavaScriptStringEncode(msg), HttpUtility.JavaScriptStringEncode(url)));
		}

		public static void Register(string key, string script)
		{
			// Must run during a request whose handler is a Page; the cast throws otherwise.
			Page page = (Page)HttpContext.Current.Handler;

			UpdatePanel p = GetUpdatePanel(page);
			if (p != null)
			{
				ScriptManager.RegisterStartupScript(p, p.GetType(), key, script, true);
			}
			else
			{
				ScriptManager.RegisterStartupScript(page, page.GetType(), key, script, true);
			}

		}

		public static void RegisterHiddenField(string fieldName, string defaultValue)
		{
			Page page = (Page)HttpContext.Current.Handler;

			UpdatePanel p = GetUpdatePanel(page);
			if (p != null)
			{
				ScriptManager.RegisterHiddenField(p, fieldName, defaultValue);
			}
			else
			{
				ScriptManager.RegisterHiddenField(page, fieldName, defaultValue);
			}
		}

		private static UpdatePanel GetUpdatePanel(Page page)
		{
			// Walks the fixed path form1, cphPage, UpdatePanel1 under the page's first control.
			// Any missing step returns null and makes callers fall back to the page. A control
			// named UpdatePanel1 that is not an UpdatePanel makes the cast throw.
			Control f = page.Controls[0].FindControl("form1");
			if (f == null) return null;

			Control c = f.FindControl("cphPage");
			if (c == null) return null;

			return (UpdatePanel)c.FindControl("UpdatePanel1");
		}
    }
}
