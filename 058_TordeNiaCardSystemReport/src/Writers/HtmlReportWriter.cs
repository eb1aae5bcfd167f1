/*
 * Renders a ReportSource as one standalone HTML page. WriteReport copies the sequence-number
 * settings, BuildReportHtml calls the render steps in a fixed order into a shared StringBuilder,
 * and the text is then written to the destination stream. The render steps and style hooks are
 * virtual, so derived writers can change parts of the page. The html, head, table and body tags
 * opened in one step are closed in another.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Report.Writers
{
    public class HtmlReportWriter : IReportWriter
    {
        protected bool ShowSeqNo { get; set; }
        protected string SeqNoDisplay { get; set; }
        /// <summary>
        /// Accumulates the page and is never cleared, so a second WriteReport call on the same
        /// instance appends a second page after the first.
        /// </summary>
        protected StringBuilder Html { get; private set; }

        public HtmlReportWriter()
        {
            Html = new StringBuilder();
        }

        public virtual string DefaultStyle
        {
            get
            {
                const string style = @"
                    .htmlReport { font: 13px Verdana; }
                    .htmlReport table { border-collapse:collapse;width:100%;border:1px solid;}
                    .htmlReport table td,.htmlReport table th{font-size:13px;border:1px solid; padding:2px;}
                    .htmlReport .title { margin-bottom: 10px; text-align:center;}
                    .htmlReport .subTitle { margin-bottom: 3px; margin-top: 1px; }
                    .htmlReport table th.total{text-align:right}
                    .htmlReport .header { padding-bottom: 8px; border-bottom: solid 1px #ccc; }\r\n";
                return style;
            }
        }

        /// <summary>
        /// The meta charset and the style block go into head. AppendSubStyle runs inside the style
        /// element, so subclasses add their rules after the defaults.
        /// </summary>
        protected void AppendStyling()
        {
            Html.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\" />");
            Html.AppendLine("<style type='text/css'>");
            Html.AppendLine(DefaultStyle);
            AppendSubStyle();
            Html.AppendLine("</style>");
            
        }

        protected virtual void AppendSubStyle()
        {
        }

        protected virtual void AppendScript()
        {
        }

        /// <summary>
        /// Value types such as numbers and dates are right-aligned. DataRow returns DBNull.Value
        /// for a null cell, and DBNull is a reference type, so empty cells get no style and data is
        /// never null here.
        /// </summary>
        protected virtual string GetCellStyle(object data)
        {
            if (data.GetType().IsValueType)
            {
                return "text-align:right";
            }
            return string.Empty;
        }

        protected virtual void RenderHtmlHeader()
        {
            Html.AppendLine("<html><head>");
            AppendStyling();
            AppendScript();
            Html.AppendLine("</head><body>");
        }

        protected virtual void RenderHeader(ReportTextFieldCollection fields)
        {
            if (!string.IsNullOrWhiteSpace(fields.Title)) Html.AppendFormat("<h2 class='title'>{0}</h2>", fields.Title);
            if (!string.IsNullOrWhiteSpace(fields.SubTitle)) Html.AppendFormat("<h3 class='subTitle'>{0}</h3>", fields.SubTitle);
            if (!string.IsNullOrWhiteSpace(fields.Header)) Html.AppendFormat("<p class='header'>{0}</p>", fields.Header);
        }

        /// <summary>
        /// The optional sequence-number header cell comes first, matching the extra leading cell
        /// that RenderDataRows and RenderTotalRow add when ShowSeqNo is set.
        /// </summary>
        protected virtual void RenderDataHeader(DataTable table)
        {
            Html.AppendLine("<thead style='display:table-header-group;font-weight:bold'>");
            Html.AppendLine("<tr>");
            if (ShowSeqNo)
            {
                Html.AppendFormat("<th class='headerCell'>{0}</th>", SeqNoDisplay);
            }
            foreach (DataColumn column in table.Columns)
            {
                Html.AppendFormat("<th class='headerCell'>{0}</th>", column.ColumnName);
            }
            Html.AppendLine("</tr>");
            Html.AppendLine("</thead>");
        }

        protected virtual void RenderDataRows(DataTable table)
        {
            // Row numbers start at 1 and follow the DataTable's row order.
            int i = 0;
            foreach (DataRow row in table.Rows)
            {
                i++;
                Html.AppendLine("<tr>");
                if (ShowSeqNo)
                {
                    Html.AppendFormat("<td style='text-align:center;'>{0}</td>", i);
                }
                for (int j = 0, k = table.Columns.Count; j < k; j++)
                {
                    // Cells are written in column order, so they line up with the header cells
                    // from RenderDataHeader.
                    Html.AppendFormat("<td style='{0}'>{1}</td>", GetCellStyle(row[j]), row[j]);
                }
                Html.AppendLine("</tr>");
            }
        }

        protected virtual void RenderTotalRow(DataRow total)
        {
            // No total row is written when Totals is null or holds no values. The leading empty
            // cell keeps each total under its column when sequence numbers are shown.
            if (total != null && total.ItemArray.Count() > 0)
            {
                Html.AppendLine("<tr>");
                if (ShowSeqNo)
                {
                    Html.AppendFormat("<th class='total'>{0}</th>", string.Empty);
                }
                for (int i = 0, k = total.Table.Columns.Count; i < k; i++)
                {
                    Html.AppendFormat("<th class='total'>{0}</th>", total[i]);
                }
                Html.AppendLine("</tr>");
            }
        }

        /// <summary>
        /// Closes the body and html elements opened by RenderHtmlHeader, so it must run last.
        /// </summary>
        protected void RenderFooter(string footer)
        {
            if (!string.IsNullOrWhiteSpace(footer)) Html.AppendFormat("<p class='footer'>{0}</p>", footer);
            Html.AppendLine("</body>");
            Html.AppendLine("</html>");
        }

        /// <summary>
        /// The div and table are opened and closed here around the header, data rows and total row;
        /// the footer is placed after the div.
        /// </summary>
        protected void BuildReportHtml(ReportSource source)
        {
            RenderHtmlHeader();
            Html.AppendLine("<div class='htmlReport'>");
            RenderHeader(source.TextFields);
            Html.AppendLine("<table>");
            RenderDataHeader(source.Source);
            RenderDataRows(source.Source);
            RenderTotalRow(source.Totals);
            Html.AppendLine("</table>");
            Html.AppendLine("</div>");
            RenderFooter(source.TextFields.Footer);
        }

        public virtual void WriteReport(ReportSource source, Stream destination)
        {
            // Set before building, because the render steps read them.
            ShowSeqNo = source.ShowSeqNo;
            SeqNoDisplay = source.SeqNoDisplay;
            BuildReportHtml(source);
            // StreamWriter writes UTF-8 by default, matching the meta charset. It is flushed but
            // not disposed, so the destination stream stays open for the caller.
            StreamWriter sw = new StreamWriter(destination);
            sw.Write(Html.ToString());
            sw.Flush();
        }
    }
}
