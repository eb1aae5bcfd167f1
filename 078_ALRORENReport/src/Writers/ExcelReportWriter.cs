// Written for the build, as the report engine this one forks from (TordeNia.CardSystem.Report) has it:
// the Excel writer that ReportExcelResult uses.
using System;

namespace ALROREN.Report.Writers
{
    /// <summary>
    /// Writes the report as the HTML table that ReportExcelResult sends as an .xls file; text cells
    /// carry Excel's text format so codes and numbers held as strings keep their leading zeros.
    /// </summary>
    public class ExcelReportWriter : HtmlReportWriter
    {
        protected override string GetCellStyle(object data)
        {
            if (data.GetType().IsValueType && !(data is DateTime))
            {
                return "text-align:right";
            }
            return "mso-number-format:\\@";
        }
    }
}
