/*
 * Writes a report into the response as printable HTML: it clears any buffered output, streams the
 * report through PrintHtmlReportWriter and ends the response, setting no content type or headers
 * itself.
 */
using System.Web;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Report.Writers;

namespace TordeNia.CardSystem.Report.Result
{

    public class ReportResult : ActionResult
    {
        ReportSource _source;
        public ReportResult(ReportSource source)
        {
            this._source = source;
        }

        public override void ExecuteResult(HttpContextBase context)
        {
            HttpResponseBase response = context.Response;

            response.Clear();
            IReportWriter writer = new PrintHtmlReportWriter();
            writer.WriteReport(_source, response.OutputStream);

            response.End();
        }
    }
}
