/*
 * Serves the traffic-analysis report. Three endpoints list controllers for the filter boxes, and
 * two endpoints turn a JSON filter into a SQL Server query that counts entries and exits per time
 * bucket. Both analysis methods decode the same filter shape, derive a start and end timestamp
 * from the chosen type, and fill a query template. The template's placeholders are a bucket
 * expression from ParseType and a where clause for each of the entry and exit halves.
 * GetTrafficAnalysisListByController returns one row per bucket and controller,
 * GetTrafficAnalysisList one row per bucket with separate entry and exit totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Server;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Report.Analysis
{
    public class TrafficHandler : DefaultHandler
    {
        #region -----GetInControllerList---
        public ActionResult GetInControllerList()
        {
            // isnull treats a null OnlyJS as 0, so only controllers explicitly flagged 1 are
            // dropped; all three lists share this filter.
            var result = Service.Query("Select ControllerNo,FullName From Park_Controller where InOutFlag = 1 and isnull(OnlyJS,0)<>1");
            return new JsonResult()
            {
                Data = result
            };
        }
        #endregion
        #region  ---GetOutControllerList---
        public ActionResult GetOutControllerList()
        {
            // Same columns and OnlyJS filter as the entry list, but selects InOutFlag = 2 instead
            // of 1.
            var result = Service.Query("Select ControllerNo,FullName From Park_Controller where InOutFlag = 2 and isnull(OnlyJS,0)<>1");
            return new JsonResult()
            {
                Data = result
            };
        }
        #endregion
        #region  ---GetAllControllerList---
        public ActionResult GetAllControllerList()
        {
            // No InOutFlag condition, so every controller not flagged OnlyJS is returned.
            var result = Service.Query("Select ControllerNo,FullName From Park_Controller where isnull(OnlyJS,0)<>1");

            return new JsonResult()
            {
                Data = result
            };
        }
        #endregion
        #region GetTrafficAnalysisListByController
        //通行量分析按进出口分析。
        private const string _countTemplate = @"
            select TT.Xtime,SUM(TT.Count) as Count,TT.ControllerNo,bb.FullName
            from 
            (
	            select {0} as Xtime,a.InControllerNo as ControllerNo,
		            Count(a.CardinId) as Count
	            from VW_Park_InDataRecord a
	            where {1} and (InControllerNo is not null and InControllerNo<>'')
	            group by {0},a.InControllerNo
	            union all
	            select {2} as Xtime,a.OutControllerNo as ControllerNo,
		            Count(a.CardinOutId) as Count 
	            from vw_Park_InOutData a
	            where {3} and (OutControllerNo is not null and OutControllerNo<>'')
	            group by {2},a.OutControllerNo
            ) as TT 
        left join Park_Controller bb
               on TT.ControllerNo=bb.ControllerNo
            group by TT.Xtime,TT.ControllerNo,bb.FullName
            order by TT.XTime,bb.FullName ";

        /// <summary>
        /// Same shape as _countTemplate, for quarter buckets. The outer select maps quarter numbers
        /// 1 to 3 to their labels and any other value to the fourth-quarter label. Rows are still
        /// grouped and ordered by the raw quarter number.
        /// </summary>
        private const string _countquarter = @"
            select (case when Xtime=1 then '第一季度' when Xtime=2 then '第二季度' when Xtime=3 then '第三季度' else '第四季度' end) as Xtime,SUM(Count) as Count,TT.ControllerNo,bb.FullName
            from 
            (
	            select {0} as Xtime,a.InControllerNo as ControllerNo,
		            Count(a.CardinId) as Count
	            from VW_Park_InDataRecord a
	            where {1} and (InControllerNo is not null and InControllerNo<>'')
	            group by {0},a.InControllerNo
	            union all
	            select {2} as Xtime,a.OutControllerNo as ControllerNo,
		            Count(a.CardinOutId) as Count 
	            from vw_Park_InOutData a
	            where {3} and (OutControllerNo is not null and OutControllerNo<>'')
	            group by {2},a.OutControllerNo
            ) as TT 
            left join Park_Controller bb
               on TT.ControllerNo=bb.ControllerNo
            group by TT.Xtime,TT.ControllerNo,bb.FullName
            order by TT.XTime,bb.FullName ";

        /// <summary>
        /// data must decode to a JSON array of objects. Each element overwrites the same locals, so
        /// only the last element's values reach the query. An empty array leaves type empty, and
        /// ParseType then throws.
        /// </summary>
        public ActionResult GetTrafficAnalysisListByController(string data)
        {
            string stTime = string.Empty;
            string endTime = string.Empty;
            string type = string.Empty;
            string inout = string.Empty;
            int weekst = 0;
            int weekend = 0;
            string inputInControllerNo = string.Empty;
            string inputOutControllerNo = string.Empty;
            string sqlString = string.Empty;
            System.Collections.ArrayList jsonList = (System.Collections.ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(data);
            foreach (Hashtable hashtable in jsonList)
            {
                // Hour, grouphour and thirtyminute use the exact from/to timestamps sent by the
                // client. A missing type key makes ToString throw.
                if (hashtable["type"].ToString() == "hour" || hashtable["type"].ToString() == "grouphour" || hashtable["type"].ToString() == "thirtyminute")
                {
                    DateTime convertstTime = Convert.ToDateTime(hashtable["from"]);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    DateTime convertendTime = Convert.ToDateTime(hashtable["to"]);
                    endTime = convertendTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (hashtable["type"].ToString() == "month" || hashtable["type"].ToString() == "groupmonth")
                {
                    DateTime convertstTime = Convert.ToDateTime(hashtable["stYearMonth"]);
                    stTime = convertstTime.ToString("yyyy-MM-dd 00:00:00");
                    DateTime convertendTime = Convert.ToDateTime(hashtable["endYearMonth"]);
                    // For month types the range runs from the first of stYearMonth to the last day
                    // of endYearMonth. For example, an end parsed as the 1st of month 5 moves to
                    // the 1st of month 6 and back one day to the 31st of month 5. Then 23:59:59 is
                    // appended by the format string.
                    convertendTime = convertendTime.AddMonths(1).AddDays(-1);
                    endTime = convertendTime.ToString("yyyy-MM-dd 23:59:59");
                }
                else if (hashtable["type"].ToString() == "year")
                {
                    // Year spans 1 January 00:00:00 of inputStYear through 31 December 23:59:59 of
                    // inputEndYear.
                    DateTime convertstTime = new DateTime(int.Parse(hashtable["inputStYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    DateTime convertendTime = new DateTime(int.Parse(hashtable["inputEndYear"].ToString()), 12, 31, 23, 59, 59);
                    endTime = convertendTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (hashtable["type"].ToString() == "quarter")
                {
                    DateTime convertstTime = new DateTime(int.Parse(hashtable["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // The literal digits in the format string pin the end to 31 December 23:59:59
                    // of the same year, so quarter and week always span the whole of inputYear.
                    endTime = convertstTime.ToString("yyyy-12-31 23:59:59");
                }
                else if (hashtable["type"].ToString() == "week")
                {
                    DateTime convertstTime = new DateTime(int.Parse(hashtable["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    endTime = convertstTime.ToString("yyyy-12-31 23:59:59");
                    // The week numbers later narrow the whole-year range through DATEPART(WEEK)
                    // bounds that are inclusive at both ends.
                    weekst = int.Parse(hashtable["inputStWeek"].ToString());
                    weekend = int.Parse(hashtable["inputEndWeek"].ToString());

                }
                else if (hashtable["type"].ToString() == "day" || hashtable["type"].ToString() == "groupday")
                {
                    DateTime convertstTime = System.Convert.ToDateTime(hashtable["inputStDay"]);
                    // Day types stretch the start to midnight and the end to 23:59:59 of the
                    // chosen days.
                    stTime = convertstTime.ToString("yyyy-MM-dd 00:00:00");
                    DateTime convertendTime = System.Convert.ToDateTime(hashtable["inputEndDay"]);
                    endTime = convertendTime.ToString("yyyy-MM-dd 23:59:59");
                }
                // Apostrophes are doubled because these numbers are placed inside quoted SQL
                // literals. A missing key converts to an empty string, which leads to the
                // unfiltered queries below.
                inputInControllerNo = System.Convert.ToString(hashtable["inputInControllerNo"]).Replace("'", "''");
                inputOutControllerNo = System.Convert.ToString(hashtable["inputOutControllerNo"]).Replace("'", "''");
                type = System.Convert.ToString(hashtable["type"]);
                inout = System.Convert.ToString(hashtable["inout"]);
            }
            IEnumerable<Object> result;
            // Controller filtering applies only when at least one of the two numbers is non-blank;
            // otherwise all controllers are counted.
            if (string.IsNullOrWhiteSpace(inputInControllerNo)
                && string.IsNullOrWhiteSpace(inputOutControllerNo))
            {
                if (type == "quarter")
                {
                    // inout switches each half. "in" keeps only the entry clause, "out" only the
                    // exit clause, and "all" keeps both. The half not chosen becomes the
                    // always-false 1<>1, so it contributes no rows while the union stays valid.
                    // The range includes stTime and excludes endTime.
                    sqlString = string.Format(_countquarter, ParseType(type, "a.InDateTime"),
                    (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", stTime, endTime) : " 1<>1 ", //进场时间
                    ParseType(type, "a.LeaveDateTime"),
                    (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", stTime, endTime) : " 1<>1 "//出场时间
                    );
                }
                else if (type == "week")
                {
                    // Week adds inclusive DATEPART(WEEK) bounds to the whole-year range: for
                    // weekst 10 and weekend 12, only records in weeks 10, 11 and 12 of inputYear
                    // are counted.
                    sqlString = string.Format(_countTemplate, ParseType(type, "a.InDateTime"),
                    (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3}", stTime, endTime, weekst, weekend) : " 1<>1 ", //进场时间
                    ParseType(type, "a.LeaveDateTime"),
                    (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3}", stTime, endTime, weekst, weekend) : " 1<>1 "//出场时间
                    );
                }
                else
                {
                    sqlString = string.Format(_countTemplate, ParseType(type, "a.InDateTime"),
                    (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", stTime, endTime) : " 1<>1 ", //进场时间
                    ParseType(type, "a.LeaveDateTime"),
                    (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", stTime, endTime) : " 1<>1 "//出场时间
                    );
                }
            }
            else
            {

                if (type == "quarter")
                {
                    // Each controller condition is guarded by a "number is not empty" test, so a
                    // blank number never matches. With inputInControllerNo 3 and a blank exit
                    // number, the clause reduces to InControllerNo = '3'. The same pair of
                    // conditions is applied to both the entry and exit halves.
                    sqlString = string.Format(_countquarter, ParseType(type, "a.InDateTime"),
                    (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and ((a.InControllerNo = '{2}' and '{2}'<>'') or (a.OutControllerNo = '{3}' and '{3}'<>'')) ", stTime, endTime, inputInControllerNo, inputOutControllerNo) : " 1<>1 ",
                    ParseType(type, "a.LeaveDateTime"),
                    (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and ((a.InControllerNo = '{2}' and '{2}'<>'') or (a.OutControllerNo = '{3}' and '{3}'<>'')) ", stTime, endTime, inputInControllerNo, inputOutControllerNo) : " 1<>1 "
                    );

                }
                else if (type == "week")
                {
                    sqlString = string.Format(_countTemplate, ParseType(type, "a.InDateTime"),
                    (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3} and ((a.InControllerNo = '{4}' and '{4}'<>'') or (a.OutControllerNo = '{5}' and '{5}'<>'')) ", stTime, endTime, weekst, weekend, inputInControllerNo, inputOutControllerNo) : " 1<>1 ", //进场时间
                    ParseType(type, "a.LeaveDateTime"),
                    (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3} and ((a.InControllerNo = '{4}' and '{4}'<>'') or (a.OutControllerNo = '{5}' and '{5}'<>'')) ", stTime, endTime, weekst, weekend, inputInControllerNo, inputOutControllerNo) : " 1<>1 "//出场时间
                    );

                }
                else
                {
                    // All remaining types use the plain date range plus the same controller
                    // condition, with the bucket shape coming from ParseType.
                    sqlString = string.Format(_countTemplate, ParseType(type, "a.InDateTime"),
                   (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and ((a.InControllerNo = '{2}' and '{2}'<>'') or (a.OutControllerNo = '{3}' and '{3}'<>'')) ", stTime, endTime, inputInControllerNo, inputOutControllerNo) : " 1<>1 ",
                   ParseType(type, "a.LeaveDateTime"),
                   (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and ((a.InControllerNo = '{2}' and '{2}'<>'') or (a.OutControllerNo = '{3}' and '{3}'<>''))", stTime, endTime, inputInControllerNo, inputOutControllerNo) : " 1<>1 "
                   );

                }
            }
            // The assembled SQL is executed and its rows are returned as the JSON result.
            result = Service.Query(sqlString);
            return new JsonResult()
            {
                Data = result
            };

        }
        #endregion

        #region  --- GetTrafficAnalysisList
        //分析数据进出口不应单独分析
        private const string _countTemplate1 = @"
            select TT.Xtime,SUM(TT.YInCount) as YInCount,SUM(TT.YOutCount) as YOutCount,SUM(TT.YInCount+TT.YOutCount) as TotalCount
            from 
            (
	            select {0} as Xtime,Count(a.CardinId) as YInCount ,0 as YOutCount
	            from VW_Park_InDataRecord a
	            where {1} and (InControllerNo is not null and InControllerNo<>'')
	            group by {0}
	            union
	            select {2} as Xtime,0 as YInCount,Count(a.CardinOutId) as YOutCount 
	            from vw_Park_InOutData a
	            where {3} and (OutControllerNo is not null and OutControllerNo<>'')
	            group by {2}
            ) as TT      
            group by TT.Xtime
            order by TT.XTime ";

        /// <summary>
        /// Quarter version of the per-bucket totals. Entry rows carry YOutCount 0 and exit rows
        /// carry YInCount 0, so the outer SUM merges both into one row per quarter, with TotalCount
        /// as their sum. Quarter numbers other than 1 to 3 get the fourth-quarter label.
        /// </summary>
        private const string _countquarter1 = @"
            select (case when Xtime=1 then '第一季度' when Xtime=2 then '第二季度' when Xtime=3 then '第三季度' else '第四季度' end) as Xtime,SUM(YInCount) as YInCount,SUM(YOutCount) as YOutCount,SUM(YInCount+YOutCount) as TotalCount
            from 
            (
	            select {0} as Xtime,Count(a.CardinId) as YInCount ,0 as YOutCount
	            from VW_Park_InDataRecord a
	            where {1} and (InControllerNo is not null and InControllerNo<>'')
	            group by {0}
	            union
	            select {2} as Xtime,0 as YInCount,Count(a.CardinOutId) as YOutCount 
	            from vw_Park_InOutData a
	            where {3} and (OutControllerNo is not null and OutControllerNo<>'')
	            group by {2}
            ) as TT
            group by TT.Xtime
            order by TT.XTime ";


        /// <summary>
        /// Decodes the same filter as GetTrafficAnalysisListByController but ignores controller
        /// numbers, counting all controllers together. Each row holds YInCount, YOutCount and
        /// TotalCount for one bucket; a bucket with 5 entries and 3 exits reads 5, 3 and 8. With
        /// inout "in" the exit half is always false, so YOutCount is 0 in every row.
        /// </summary>
        public ActionResult GetTrafficAnalysisList(string data)
        {
            string stTime = string.Empty;
            string endTime = string.Empty;
            string type = string.Empty;
            string inout = string.Empty;
            int weekst = 0;
            int weekend = 0;
            string sqlString = string.Empty;
            System.Collections.ArrayList jsonList = (System.Collections.ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(data);
            foreach (Hashtable hashtable in jsonList)
            {
                if (hashtable["type"].ToString() == "hour" || hashtable["type"].ToString() == "grouphour" || hashtable["type"].ToString() == "thirtyminute")
                {
                    DateTime convertstTime = Convert.ToDateTime(hashtable["from"]);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    DateTime convertendTime = Convert.ToDateTime(hashtable["to"]);
                    endTime = convertendTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (hashtable["type"].ToString() == "month" || hashtable["type"].ToString() == "groupmonth")
                {
                    DateTime convertstTime = Convert.ToDateTime(hashtable["stYearMonth"]);
                    stTime = convertstTime.ToString("yyyy-MM-dd 00:00:00");
                    DateTime convertendTime = Convert.ToDateTime(hashtable["endYearMonth"]);
                    convertendTime = convertendTime.AddMonths(1).AddDays(-1);
                    endTime = convertendTime.ToString("yyyy-MM-dd 23:59:59");
                }
                else if (hashtable["type"].ToString() == "year")
                {
                    DateTime convertstTime = new DateTime(int.Parse(hashtable["inputStYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    DateTime convertendTime = new DateTime(int.Parse(hashtable["inputEndYear"].ToString()), 12, 31, 23, 59, 59);
                    endTime = convertendTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (hashtable["type"].ToString() == "quarter")
                {
                    DateTime convertstTime = new DateTime(int.Parse(hashtable["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    endTime = convertstTime.ToString("yyyy-12-31 23:59:59");
                }
                else if (hashtable["type"].ToString() == "week")
                {
                    DateTime convertstTime = new DateTime(int.Parse(hashtable["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = convertstTime.ToString("yyyy-MM-dd HH:mm:ss");
                    endTime = convertstTime.ToString("yyyy-12-31 23:59:59");
                    weekst = int.Parse(hashtable["inputStWeek"].ToString());
                    weekend = int.Parse(hashtable["inputEndWeek"].ToString());

                }
                else if (hashtable["type"].ToString() == "day" || hashtable["type"].ToString() == "groupday")
                {
                    DateTime convertstTime = System.Convert.ToDateTime(hashtable["inputStDay"]);
                    stTime = convertstTime.ToString("yyyy-MM-dd 00:00:00");
                    DateTime convertendTime = System.Convert.ToDateTime(hashtable["inputEndDay"]);
                    endTime = convertendTime.ToString("yyyy-MM-dd 23:59:59");
                }
                // type and inout are read from every element, so the last element decides which
                // template and halves are used.
                type = System.Convert.ToString(hashtable["type"]);
                inout = System.Convert.ToString(hashtable["inout"]);

            }
            IEnumerable<Object> result;
            // Quarter needs its own template for the label mapping, week adds the inclusive
            // week-number bounds, and every other type uses the plain date range.
            if (type == "quarter")
            {
                sqlString = string.Format(_countquarter1, ParseType(type, "a.InDateTime"),
                (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", stTime, endTime) : " 1<>1 ", //进场时间
                ParseType(type, "a.LeaveDateTime"),
                (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", stTime, endTime) : " 1<>1 "//出场时间
                );
            }
            else if (type == "week")
            {
                sqlString = string.Format(_countTemplate1, ParseType(type, "a.InDateTime"),
                (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3}", stTime, endTime, weekst, weekend) : " 1<>1 ", //进场时间
                ParseType(type, "a.LeaveDateTime"),
                (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3}", stTime, endTime, weekst, weekend) : " 1<>1 "//出场时间
                );
            }
            else
            {
                sqlString = string.Format(_countTemplate1, ParseType(type, "a.InDateTime"),
                (inout == "in" || inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", stTime, endTime) : " 1<>1 ", //进场时间
                ParseType(type, "a.LeaveDateTime"),
                (inout == "out" || inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", stTime, endTime) : " 1<>1 "//出场时间
                );
            }
            result = Service.Query(sqlString);
            return new JsonResult()
            {
                Data = result
            };
        }
        #endregion

        #region 转换格式
        /// <summary>
        /// Returns a SQL expression that maps a datetime column to a bucket label for the given
        /// type. Date types keep a prefix of CONVERT style 120 (yyyy-mm-dd hh:mi:ss). Group types
        /// keep a single date part, so buckets repeat across days, months or years. An empty or
        /// unknown type throws.
        /// </summary>
        private string ParseType(string type, string field)
        {
            switch (type)
            {
                case "hour":
                    // Style 120 cut to 13 characters keeps date and hour, giving yyyy-mm-dd hh; 10
                    // characters give the date and 7 give year and month.
                    return string.Format("CONVERT(varchar(13),{0},120)", field);
                case "day":
                    return string.Format("CONVERT(varchar(10),{0},120)", field);
                case "month":
                    return string.Format("CONVERT(varchar(7),{0},120)", field);
                case "year":
                    return string.Format("cast(year({0}) as varchar(4))", field);
                case "grouphour":
                    // Style 114 begins with hh:mi, so two characters give the hour alone, and the
                    // same hour on different days falls into one bucket.
                    return string.Format("convert(varchar(2),{0},114 )", field);
                case "groupday":
                    // The day of month is padded to two digits, so day 5 becomes "05" and day 15
                    // stays "15".
                    return string.Format("(case when cast(Day({0}) as varchar(2)) < 10 then '0'+cast(Day({0}) as varchar(2)) else cast(Day({0}) as varchar(2)) end)", field);
                case "groupmonth":
                    // The month is not padded, so month 9 gives "9" and month 10 gives "10".
                    return string.Format("cast(Month({0}) as varchar(2))", field);
                case "week":
                    // Week and quarter stay numeric, matching the numeric DATEPART bounds and the
                    // quarter templates' case labels.
                    return string.Format("DATEPART(WEEK,{0})", field);
                case "quarter":
                    return string.Format("DATEPART(QUARTER,{0})", field);
                case "thirtyminute":
                    // Splits each hour into halves labelled by their start. 09:45 has minute 45,
                    // which is not under 30, so it gets "09:30"; 14:10 gets "14:00". Hours under
                    // 10 get a leading zero.
                    return string.Format("(case when datepart(mi,{0})<30 then (case when datename(hh,{0}) < 10 then '0'+datename(hh,{0})+':00' else datename(hh,{0})+':00' end) else (case when datename(hh,{0}) < 10 then '0'+datename(hh,{0})+':30' else datename(hh,{0})+':30' end) end)", field);
                default:
                    throw new Exception("分析方式错误");
            }
        }
        #endregion
    }
}
