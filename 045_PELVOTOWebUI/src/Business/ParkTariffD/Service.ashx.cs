/*
 * Reads and writes the quarter-hour tariff grid in Park_TariffD3 through a coarser step chosen by
 * the caller. Gets returns one column per step end up to T2400, for the cycle that starts each
 * step over 48 hours. Save takes rows in that shape and uses BuildInserts to spread each back into
 * quarter-hour cycle rows holding all 96 columns. It then replaces the tariff's rows and marks the
 * tariff generated in one SQL batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System.Collections;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkTariffD
{
    public class Service1 : DefaultHandler
    {
        public ActionResult Gets(int tid, int minutes)
        {
            if (tid == 0)
                throw new Exception("收费类型编号错误");

            //stepMinutes
            var stepMinutes = minutes / 15 * 15;
            // The line above rounds down to a multiple of 15; anything under 15, zero and
            // negatives included, becomes 15, so 50 gives 45 and 7 gives 15.
            if (stepMinutes < 15)
                stepMinutes = 15;

            var span = TimeSpan.FromMinutes(stepMinutes);
            var fileds = string.Join(",", BuildFields(span));
            var sql = @"select TariffID,CycleNo,{0} from Park_TariffD3 where tariffid={1} and cycleno in({2}) order by cycleno";
            var inStr = BuildIns(span);

            var finsql = string.Format(sql, fileds, tid, inStr);
            var data = Service.Query(finsql);

            return new JsonResult { Data = data };
        }

        /// <summary>
        /// Cycle numbers count quarter hours from 1, one per step start over 48 hours: a 60-minute
        /// step gives 1, 5, 9, …, 189 and a 15-minute step gives 1 to 192.
        /// </summary>
        private string BuildIns(TimeSpan step)
        {
            var endTimeSpan = TimeSpan.FromHours(48);
            var ins = new List<string>();
            var i = 1;
            var step1 = (int)step.TotalMinutes / 15;
            for (var timespan = step; timespan <= endTimeSpan; timespan += step, i += step1)
            {
                var index = i.ToString();
                ins.Add(index);
            }
            ;
            return string.Join(",", ins);
        }

        private IEnumerable<string> BuildFields(TimeSpan step)
        {
            var endTimeSpan = TimeSpan.FromHours(24);
            var fileds = new List<string>();
            for (var timespan = step; timespan <= endTimeSpan; timespan += step)
            {
                var filed = FormatField(timespan);
                fileds.Add(filed);
            }
            return fileds;
        }

        /// <summary>
        /// 90 minutes gives T0130; 24 hours or more is set to T2400 because Hours drops whole days
        /// and would give T0000.
        /// </summary>
        private string FormatField(TimeSpan time)
        {
            if (time >= TimeSpan.FromHours(24))
                return "T2400";
            return "T" + time.Hours.ToString().PadLeft(2, '0') + time.Minutes.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// One batch deletes the tariff's rows, inserts the expanded ones and sets Generated=1 with
        /// LastGenTime; minutes is used as given, not rounded as in Gets.
        /// </summary>
        public ActionResult Save(
            int tid, 
            int minutes,
            [Bind(Format = Format.Json)]object json)
        {
            var items = json as IEnumerable<Object>;
            var sqls = new List<String>();
            foreach (var record in items)
            {
                sqls.AddRange(BuildInserts(tid, TimeSpan.FromMinutes(minutes), record));
            }
            var sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append(string.Format("delete Park_TariffD3 where tariffid={0};", tid));
            sqlBuilder.Append(string.Join(";", sqls));
            sqlBuilder.Append(string.Format(";update park_tariffm set Generated=1,LastGenTime='{0}' where tariffid={1};",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), tid));

            Service.Excute(sqlBuilder.ToString());
            
            return new JsonResult { Data = true };
        }

        private IEnumerable<string> BuildInserts(int tid, TimeSpan span, object record)
        {
            var insertSql =
@"insert into Park_TariffD3 (TariffID,CycleNo,StTime,EndTime,{0})
                    values({1},{2},'{3}','{4}',{5})";
            var fileds = new List<string>();
            var values = new List<int>();

            var minutes = (int)span.TotalMinutes;
            IDictionary<string, object> multiProperties = record as IDictionary<string, object>;

            //获取Index
            var index = (int)((dynamic)record).CycleNo;
            var endTime = TimeSpan.FromMinutes((index - 1) * 15);
            for (var i = 15; i <= 60 * 24; i += 15)
            {
                // Each quarter hour copies the column of the step that holds it: with 60 minutes,
                // i from 15 to 60 reads T0100 and i=75 reads T0200.
                var baseIndex = (((i - 15) / minutes) + 1) * minutes;
                var filed = FormatField(TimeSpan.FromMinutes(baseIndex));
                fileds.Add(FormatField(TimeSpan.FromMinutes(i)));
                values.Add(int.Parse(multiProperties[filed].ToString()));
            }

            // The record becomes n rows, CycleNo index to index+n-1, each a 15-minute slot with
            // the same 96 values: index 5 at 60 minutes gives 01:00–01:15 up to 01:45–02:00. The
            // (i-1)%n offset lines up only when index-1 is a multiple of n, as it is for the
            // numbers BuildIns gives for the same step.
            var n = (int)span.TotalMinutes / 15;
            var dcount = new List<string>();
            for (var i = index; i < index + n; i++)
            {
                var stime = endTime + TimeSpan.FromMinutes((i - 1) % n * 15);
                var sql = string.Format(insertSql,
                    string.Join(",", fileds),
                    tid,
                    i,
                    ConvertToDate(stime),
                    ConvertToDate(stime + TimeSpan.FromMinutes(15)),
                    string.Join(",", values));
                dcount.Add(sql);
            }
            return dcount;
        }

        /// <summary>
        /// TimeSpan.Hours excludes whole days, so 25:30 gives 1970-01-01 01:30, and the slot ending
        /// at 24:00 ends at 1970-01-01 00:00.
        /// </summary>
        private string ConvertToDate(TimeSpan span)
        {
            var date = new DateTime(1970, 1, 1, span.Hours % 24, span.Minutes, 0);
            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
