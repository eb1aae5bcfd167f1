/*
 * Sends a report to the HTTP response as an Excel download: it clears the response, sets the
 * content type and attachment header, writes three leading bytes, then has an ExcelReportWriter
 * write the report to the output stream and ends the response.
 */
using System.Web;

using ALROREN.Report.Models;
using ALROREN.Report.Writers;
using TordeNia.Web.Result;

namespace ALROREN.Report.Result
{
    /// <summary>
    /// 输出EXCEL文件
    /// </summary>
    public class ReportExcelResult : ActionResult
    {
        private ReportResult _source;

        public ReportExcelResult(ReportResult source)
        {
            _source = source;
        }

        public override void ExecuteResult(HttpContextBase context)
        {
            var response = context.Response;
            response.Clear();

            // The report name is URL-encoded for the header; if that leaves null or only
            // whitespace, "default" is used instead, giving default.xls.
            var fileName = context.Server.UrlEncode(_source.Name);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = "default";
            }
            response.ContentType = "application/vnd.ms-excel";
            context.Response.AddHeader("content-disposition", string.Format("attachment; filename={0}{1}", fileName, ".xls"));
            context.Response.BinaryWrite(new byte[] { 0xEF, 0xBB, 0xBF });

            IReportWriter writer = new ExcelReportWriter();
            writer.WriteReport(_source, response.OutputStream);
            response.End();
        }
    }
}
