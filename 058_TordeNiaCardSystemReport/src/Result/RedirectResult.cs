/*
 * Redirects to the URL given at construction through Response.Redirect, which by default also ends
 * the response.
 */
using TordeNia.CardSystem.Report.Result;
using System.Web;

namespace TordeNia.CardSystem.Report.Result
{
    public class RedirectResult : ActionResult
    {
        private string _url;
        public RedirectResult(string url)
        {
            _url = url;
        }
        public override void ExecuteResult(HttpContextBase context)
        {
            context.Response.Redirect(_url);
        }
    }


}
