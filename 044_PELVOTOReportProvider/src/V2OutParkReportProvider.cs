/*
 * Serves the out-of-park report like OutParkReportProvider, but with no update run before the
 * query. It adds ParkTime to the select list when ParkTimeSpan is requested and pages the
 * translated result, computing totals over every row. It then renders the ParkTime minutes as
 * day/hour/minute text and removes ParkTime afterwards unless the caller asked for it.
 */
using TordeNia.CardSystem.Report;
using TordeNia.CardSystem.Report.Providers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PELVOTO.ReportProvider
{
    public class V2OutParkReportProvider : ConfigReportProvider
    {
        public V2OutParkReportProvider(string configPath)
            : base(configPath)
        {
        }

        protected override int Top
        {
            get
            {
                return 100000;
            }
        }

        public override IEnumerable<string> BuildFields(Filter filter)
        {
            var fields = base.BuildFields(filter);
            if (fields.Contains("ParkTimeSpan"))
            {
                return fields.Union(new[] { "ParkTime" });
            }
            return fields;
        }


        public override ReportSource GetDataSource(Filter filter)
        {
            var pageIndex = filter.GetValue<int>("pageIndex"); var pageSize = filter.GetValue<int>("pageSize");
            // A page size of zero means one page that holds all rows.
            pageSize = pageSize == 0 ? int.MaxValue : pageSize;
            var startIndex = pageIndex * pageSize;
            var sql = BuildSql(filter);
            DataSet ds = DataProvider.QueryDS(sql);
            if (ds == null || ds.Tables == null || ds.Tables.Count == 0)
            {
                return null;
            }
            this.TranslateData(ds.Tables[0], this.Fields);

            int totalCount = ds.Tables[0].Rows.Count;
            // A start equal to the row count gives an empty page rather than null.
            if (startIndex > totalCount)
            {
                return null;
            }
            DataTable dt = ds.Tables[0].Clone();
            var qitems = from item in ds.Tables[0].Rows.Cast<DataRow>().Skip(startIndex).Take(pageSize) select item;
            foreach (var item in qitems)
            {
                dt.ImportRow(item);
            }
            // Totals come from the full table, not from the page held in dt.
            var total = PrepareTotal(ds.Tables[0], filter);
            ReportSource reportSource = new ReportSource(dt, total, totalCount);
            reportSource.TextFields.Title = ReportName;
            reportSource.UsePage = true;
            // This is checked against filter.Fields, the caller's request, rather than the widened
            // list from BuildFields.
            if (filter.Fields.Contains("ParkTimeSpan"))
            {
                foreach (DataRow row in dt.Rows)
                {
                    // ParkTime is cast straight to long, and a null becomes 0, which gives an
                    // empty string because every part is skipped. For example, 61 minutes gives 1
                    // hour and 1 minute.
                    var minutes = row["ParkTime"] == DBNull.Value ? 0 : (long)row["ParkTime"];
                    var time = TimeSpan.FromMinutes(minutes);

                    var sb = new StringBuilder();
                    if (time.Days > 0) sb.Append(time.Days + T("天"));
                    if (time.Hours > 0) sb.Append(time.Hours + T("时"));
                    if (time.Minutes > 0)
                    {
                        var m = time.Seconds > 0 || time.Milliseconds > 0 ? time.Minutes + 1 : time.Minutes;
                        sb.Append(m + T("分"));
                    }
                    row["ParkTimeSpan"] = sb.ToString();
                }
                // ParkTime stays only when it was requested in its own right.
                if (!filter.Fields.Contains("ParkTime"))
                {
                    dt.Columns.Remove("ParkTime");
                }
            }
            return reportSource;
        }
    }
}
