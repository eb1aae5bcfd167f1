/*
 * Builds the park-entry report with a computed ParkTimeSpan column. Field selection swaps a
 * requested ParkTimeSpan for the minutestr source column, and the base provider runs and pages the
 * query. GetDataSource then adds ParkTimeSpan, fills it from minutestr as day/hour/minute text,
 * and removes minutestr. The Fields override declares ParkTimeSpan as a string field so it is
 * listed alongside the configured fields.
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
    public class ParkInDataReportProvider : ConfigReportProvider
    {
        public ParkInDataReportProvider(string configPath)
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
                // ParkTimeSpan is not a queried column here, so it is taken out of the select list
                // and minutestr is queried in its place.
                return fields.Union(new[] { "minutestr" }).Except(new[] { "ParkTimeSpan" });
            }
            return fields;
        }

        public override ReportSource GetDataSource(Filter filter)
        {
            var re = base.GetDataSource(filter);
            var dt = re.Source;
            if (filter.Fields.Contains("ParkTimeSpan"))
            {
                // The column is added after the query because BuildFields kept it out of the SQL.
                dt.Columns.Add("ParkTimeSpan");
                foreach (DataRow row in dt.Rows)
                {
                    // minutestr is parsed as text. A null or non-numeric value leaves
                    // the span empty.
                    long minutes;
                    if (!long.TryParse(row["minutestr"].ToString(), out minutes))
                    {
                        row["ParkTimeSpan"] = string.Empty;
                        continue;
                    }
                    var time = TimeSpan.FromMinutes(minutes);

                    var sb = new StringBuilder();
                    if (time.Days > 0) sb.Append(time.Days + "天");
                    if (time.Hours > 0) sb.Append(time.Hours + "时");
                    if (time.Minutes > 0)
                    {
                        var m = time.Seconds > 0 || time.Milliseconds > 0 ? time.Minutes + 1 : time.Minutes;
                        sb.Append(m + "分");
                    }
                    row["ParkTimeSpan"] = sb.ToString();
                }
                // minutestr is removed in every case, since BuildFields only adds it to feed the
                // span.
                dt.Columns.Remove("minutestr");
            }
            return re;
        }

        protected override IEnumerable<Field> Fields
        {
            get
            {
                // A new Field is built on each read and appended after the base fields.
                var fields = new[]{new Field()
                {
                    Name = "ParkTimeSpan",
                    Display = "停车时长",
                    DataType = typeof(string)
                }};
                return base.Fields.Concat(fields);
            }
        }
    }
}
