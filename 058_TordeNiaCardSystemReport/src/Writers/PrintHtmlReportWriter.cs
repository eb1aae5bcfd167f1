/*
 * A print variant of the HTML writer that fills the AppendScript hook with a print stylesheet and
 * scripts, all linked by paths from the site root.
 */
using System.Linq;

namespace TordeNia.CardSystem.Report.Writers
{
    public class PrintHtmlReportWriter : HtmlReportWriter
    {
        /// <summary>
        /// Runs inside head, after the style block.
        /// </summary>
        protected override void AppendScript()
        {
            Html.Append("<link href='/styles/report-print-1.0.css' rel='stylesheet' type='text/css' />");
            Html.Append("<script type='text/javascript' src='/Scripts/jquery-1.7.2.min.js'></script>");
            Html.Append("<script type='text/javascript' src='/Scripts/translator-1.0.js'></script>");
            Html.Append("<script type='text/javascript' src='/Scripts/report-print-1.0.js'></script>");
        }
    }
}
