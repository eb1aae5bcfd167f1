/*
 * Runs the generic SQL report for out-of-park data and adds a ParkTimeSpan text column built from
 * the ParkTime minutes. Handle widens the filter's field list so that ParkTime is queried, lets
 * the base run the report, then formats each row's span with translated unit texts.
 */
using ALROREN.Report.Models;
using ALROREN.Report.Providers;
using TordeNia.Common.Data;
using TordeNia.Common.Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PELVOTO.ReportProvider.ReportV2
{
    public class OutParkReportProvider : SqlReportProvider
    {
        public OutParkReportProvider(DbContext db, ReportConfig config, ITranslate t) : base(db, config, t)
        {
        }

        public override ReportResult Handle(Filter filter)
        {
            var fields = filter.Fields;
            // This is recorded before the filter is widened, because filter.Fields is replaced on
            // the filter object that was passed in.
            var parkTimeRequested = fields.Contains("ParkTime");
            if (fields.Contains("ParkTimeSpan"))
            {
                filter.Fields = fields.Union(Enumerable.Repeat("ParkTime", 1));
            }
            var re = base.Handle(filter);
            var names = re.Table.Columns.Cast<DataColumn>().Select(i => i.ColumnName);
            // The result's columns, not the filter, decide whether the span is filled.
            if (names.Contains("ParkTimeSpan"))
            {
                foreach (DataRow row in re.Table.Rows)
                {
                    // A null ParkTime counts as zero minutes and yields an empty span. For
                    // example, 90 minutes gives 1 hour and 30 minutes.
                    var minutes = row["ParkTime"] == DBNull.Value ? 0 : (long)row["ParkTime"];
                    var time = TimeSpan.FromMinutes(minutes);

                    var sb = new StringBuilder();
                    if (time.Days > 0) sb.Append(time.Days + T.T("天"));
                    if (time.Hours > 0) sb.Append(time.Hours + T.T("时"));
                    if (time.Minutes > 0)
                    {
                        var m = time.Seconds > 0 || time.Milliseconds > 0 ? time.Minutes + 1 : time.Minutes;
                        sb.Append(m + T.T("分"));
                    }
                    row["ParkTimeSpan"] = sb.ToString();
                }
                // When ParkTime was only needed to build the span, it is dropped from the result.
                if (!parkTimeRequested) re.Table.Columns.Remove("ParkTime");
            }
            return re;
        }
    }
}
