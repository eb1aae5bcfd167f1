/*
 * Builds the out-of-park report. When the filter tests OutDateTime, an update runs before the SQL
 * is built; it fills in a missing exit time and exit operator from the charge record so those rows
 * can match. Field selection adds ParkTime whenever ParkTimeSpan is asked for. GetDataSource pages
 * the result with totals over all rows, turns the ParkTime minutes into day/hour/minute text, and
 * drops ParkTime again unless the caller asked for it.
 */
using TordeNia.CardSystem.Report;
using TordeNia.CardSystem.Report.Expressions;
using TordeNia.CardSystem.Report.Providers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PELVOTO.ReportProvider
{
    public class OutParkReportProvider : ConfigReportProvider
    {
        public OutParkReportProvider(string configPath)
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

        public override string BuildSql(Filter filter)
        {
            var ve = new EnumerableExpressionVisitor();
            ve.Visit(filter.Condition);

            var names = new[] { "OutDateTime" };
            // The left side of each collected condition is read as a ParameterExpression, and only
            // those naming OutDateTime are kept.
            var exps = ve.Expressions.Where(i => names.Contains(((ParameterExpression)i.Left).Name));
            if (exps != null && exps.Count() > 0)
            {
                // The update runs before base.BuildSql, and so before GetDataSource reads the
                // table.
                this.UpdateTable(exps);
            }

            return base.BuildSql(filter);
        }

        public override IEnumerable<string> BuildFields(Filter filter)
        {
            var fields = base.BuildFields(filter);
            // Union adds ParkTime only once even if it is already selected, so the span can later
            // be computed from it.
            if (fields.Contains("ParkTimeSpan"))
            {
                return fields.Union(new[] { "ParkTime" });
            }

            return fields;
        }

        public override ReportSource GetDataSource(Filter filter)
        {
            var pageIndex = filter.GetValue<int>("pageIndex"); var pageSize = filter.GetValue<int>("pageSize");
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
            var total = PrepareTotal(ds.Tables[0], filter);
            ReportSource reportSource = new ReportSource(dt, total, totalCount);
            reportSource.TextFields.Title = ReportName;
            reportSource.UsePage = true;
            // filter.Fields holds the caller's request, not the fields widened by BuildFields. It
            // decides whether the span is built and whether ParkTime is removed.
            if (filter.Fields.Contains("ParkTimeSpan"))
            {
                foreach (DataRow row in dt.Rows)
                {
                    // ParkTime must hold a long, and a null becomes zero minutes, which gives an
                    // empty span. For example, 1500 minutes is 1 day, 1 hour and 0 minutes, so
                    // only the day and hour parts are written.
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
                if (!filter.Fields.Contains("ParkTime"))
                {
                    dt.Columns.Remove("ParkTime");
                }
            }

            return reportSource;
        }

        private void UpdateTable(IEnumerable<BinaryExpression> exps)
        {
            // The same condition fills both {0} slots. On the matching rows, a null OutDateTime
            // takes ChargeDateTime and a null Watch_Out takes Charger.
            var sql1 = @"
                update Park_InOutDataDetail set OutDateTime = ChargeDateTime where (OutDateTime is null)
                and {0};
                update Park_InOutDataDetail set Watch_Out = Charger where (Watch_Out is null)
                and {0}";


            var exp = exps.BuildExpression("and");
            var ve = new SqlExpressionVisitor();
            ve.Visit(exp);
            var s = ve.ToString();

            // The condition is rewritten to test ChargeDateTime, because the rows being filled in
            // have no OutDateTime yet to compare.
            s = s.Replace("OutDateTime", "ChargeDateTime");

            sql1 = string.Format(sql1, s);

            DataProvider.Query(sql1);
        }

    }
}
