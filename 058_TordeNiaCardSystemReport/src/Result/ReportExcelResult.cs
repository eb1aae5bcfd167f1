/*
 * Sends a report as a downloadable .xls attachment. It clears buffered output and names the file
 * after the URL-encoded report title. It then writes a byte order mark, lets ExcelReportWriter
 * stream the report into the response, and ends the response.
 */
using System.Web;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Report.Writers;

namespace TordeNia.CardSystem.Report.Result
{
    public class ReportExcelResult : ActionResult
    {
        ReportSource _source;
        public ReportExcelResult(ReportSource source)
        {
            this._source = source;
        }

        public override void ExecuteResult(HttpContextBase context)
        {
            HttpResponseBase response = context.Response;

            response.Clear();
            string filename = context.Server.UrlEncode(_source.TextFields.Title);
            // A blank title produces the file name default.xls.
            if (string.IsNullOrWhiteSpace(filename))
            {
                filename = "default";
            }
            response.ContentType = "application/vnd.ms-excel";
            context.Response.AddHeader("content-disposition",
                string.Format("attachment; filename={0}{1}", filename, ".xls")
            );
            // Written before the writer runs so that the mark is the first bytes of the file.
            context.Response.BinaryWrite(new byte[] { 239, 187, 191 });//BOM
            IReportWriter writer = new ExcelReportWriter();
            writer.WriteReport(_source, response.OutputStream);

            response.End();
        }
    }
  
}
