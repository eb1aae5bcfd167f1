/*
 * Writes Script to the response as application/x-javascript after clearing any buffered output,
 * then ends the response.
 */
using System;
using System.IO.Compression;
using System.Web;

namespace TordeNia.CardSystem.Report.Result
{
    /// <summary>
    /// Script执行结果类
    /// </summary>
    public class JavaScriptResult : ActionResult
    {
        /// <summary>脚本执行结果类</summary>
        public override void ExecuteResult(HttpContextBase context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            HttpResponseBase response = context.Response;
            response.Clear();
            response.ContentType = "application/x-javascript";
            // A null Script sends an empty body with the same content type.
            if (this.Script != null)
            {
                response.Write(this.Script);
            }

            // Response.End stops the rest of the request's processing, so nothing written after
            // this call reaches the client.
            response.End();
        }

        private string script;
        public string Script
        {
            set
            {
                this.script = value;
            }
            get
            {
                return this.script;
            }
        }
    }
}
