/*
 * Represents a 404 status result with an optional description passed to the base; the
 * parameterless form passes null.
 */
using System.Web;

namespace TordeNia.CardSystem.Report.Result
{
    public class HttpNotFoundResult : HttpStatusCodeResult
    {
        public HttpNotFoundResult()
            : this(null)
        {
        }
        public HttpNotFoundResult(string statusDescription)
            : base(404, statusDescription)
        {
        }
     
    }
}
