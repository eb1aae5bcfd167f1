/*
 * Builds and runs a parking entry/exit count query for a printable report, then renders the result
 * as HTML table rows with running totals. On the first request, LoadData reads a JSON filter from
 * the request and GetTrafficAnalysisList turns it into a date range, a grouping type and a
 * direction. ParseType supplies the SQL expression that buckets each timestamp. These pieces are
 * formatted into one of two query templates that count entries and exits separately and then merge
 * them per bucket. LoadData walks the returned rows, appending row markup to Info and summing the
 * public totals.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TordeNia.Web.BasePages;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Report.Analysis
{
    public class TrafficAnalysisReportPrint : PageBase
    {
        /// <summary>
        /// Placeholders 0 and 2 are the bucket expressions for the entry and leave timestamps, and
        /// 1 and 3 are the where conditions. Each inner branch leaves the other count at zero, so
        /// the outer SUM per Xtime merges both into one row: (10, 4, 0) and (10, 0, 7) become (10,
        /// 4, 7). Rows whose controller number is null or empty are excluded.
        /// </summary>
        private const string _countTemplate1 = @"
            select TT.Xtime,SUM(TT.YInCount) as YInCount,SUM(TT.YOutCount) as YOutCount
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
        /// Same counting as the general template, but the bucket is a quarter number. The outer
        /// select turns 1, 2 and 3 into their quarter labels and any other value into the
        /// fourth-quarter label, while grouping and ordering still use the numeric inner column.
        /// </summary>
        private const string _countquarter1 = @"
            select (case when Xtime=1 then '第一季度' when Xtime=2 then '第二季度' when Xtime=3 then '第三季度' else '第四季度' end) as Xtime,SUM(YInCount) as YInCount,SUM(YOutCount) as YOutCount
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

        protected HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // LoadData runs only on the initial request, not on postbacks.
            if (!this.Page.IsPostBack)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Maps an analysis type to a SQL expression over the given column that yields the bucket
        /// label. Any other type, including an empty string, throws.
        /// </summary>
        private string ParseType(string type, string field)
        {
            string groupPattern = null;
            switch (type)
            {
                case "hour":
                    // Style 120 renders yyyy-mm-dd hh:mi:ss, so keeping 13 characters leaves the
                    // date plus hour. The day and month cases below keep 10 and 7 characters for
                    // the date and the year-month.
                    groupPattern = string.Format("CONVERT(varchar(13),{0},120)", field);
                    break;
                case "day":
                    groupPattern = string.Format("CONVERT(varchar(10),{0},120)", field);
                    break;
                case "month":
                    groupPattern = string.Format("CONVERT(varchar(7),{0},120)", field);
                    break;
                case "year":
                    groupPattern = string.Format("cast(year({0}) as varchar(4))", field);                   
                    break;
                case "grouphour":
                    // Style 114 starts with hh, so two characters give the hour of day alone,
                    // grouping the same hour across all days.
                    groupPattern = string.Format("convert(varchar(2),{0},114 )", field);
                    break;
                case "groupday":
                    // Pads the day of month to two digits, so 5 becomes '05' and 17 stays '17';
                    // like the other group types, it pools that day across all months in the
                    // range.
                    groupPattern = string.Format("(case when cast(Day({0}) as varchar(2)) < 10 then '0'+cast(Day({0}) as varchar(2)) else cast(Day({0}) as varchar(2)) end)", field);
                    break;
                case "groupmonth":
                    // Month number alone, pooling the same month across years; it is not padded.
                    groupPattern = string.Format("cast(Month({0}) as varchar(2))", field);                   
                    break;
                case "week":
                    // Week and quarter buckets are numbers, not text labels.
                    groupPattern = string.Format("DATEPART(WEEK,{0})", field);
                    break;
                case "quarter":
                    groupPattern = string.Format("DATEPART(QUARTER,{0})", field);
                    break;
                case "thirtyminute":
                    // Rounds down to the half hour and pads the hour, so 9:45 becomes '09:30' and
                    // 14:10 becomes '14:00'.
                    groupPattern = string.Format("(case when datepart(mi,{0})<30 then (case when datename(hh,{0}) < 10 then '0'+datename(hh,{0})+':00' else datename(hh,{0})+':00' end) else (case when datename(hh,{0}) < 10 then '0'+datename(hh,{0})+':30' else datename(hh,{0})+':30' end) end)", field);
                    break;
                default:
                    throw new Exception("分析方式错误");
            }
            return groupPattern;
        }

        /// <summary>
        /// Each element of the decoded filter array overwrites the range, type and direction, so
        /// the last element decides. An empty array leaves the type empty, and ParseType then
        /// throws.
        /// </summary>
        public DataSet GetTrafficAnalysisList(string data)
        {
            string _type = string.Empty;
            string _inout = string.Empty;
            int _stweek=0;
            int _endweek = 0;
            string sql = string.Empty;
            String from = "";
            String to = "";
            
            ArrayList pArray = (ArrayList)JSON.Decode(data);


            foreach (Hashtable filter in pArray)
            {
                if (filter["type"].ToString() == "hour" || filter["type"].ToString() == "grouphour" || filter["type"].ToString() == "thirtyminute")
                {
                    // Hour-based types use the given from/to timestamps as they are, down to the
                    // second.
                    DateTime inputFrom = Convert.ToDateTime(filter["from"]);
                    from = inputFrom.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintFrom = from;
                    DateTime inputTo = Convert.ToDateTime(filter["to"]);
                    to = inputTo.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintTo = to;
                }
                else if (filter["type"].ToString() == "month" || filter["type"].ToString() == "groupmonth")
                {
                    DateTime inputFrom = Convert.ToDateTime(filter["stYearMonth"]);
                    from = inputFrom.ToString("yyyy-MM-dd 00:00:00");
                    PrintFrom = inputFrom.ToString("yyyy-MM");
                    DateTime inputTo = Convert.ToDateTime(filter["endYearMonth"]);
                    // Moves the end to the last day of its month: a value on the first of March
                    // becomes the 31st. With the 23:59:59 time, this covers the whole end month.
                    inputTo = ((DateTime)inputTo).AddMonths(1).AddDays(-1);
                    to = inputTo.ToString("yyyy-MM-dd 23:59:59");
                    PrintTo = inputTo.ToString("yyyy-MM");
                }
                else if (filter["type"].ToString() == "year")
                {
                    // Whole years are covered, from 1 January of the start year to 31 December of
                    // the end year.
                    DateTime inputFrom = new DateTime(int.Parse(filter["inputStYear"].ToString()), 1, 1, 0, 0, 0);
                    from = inputFrom.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintFrom = inputFrom.ToString("yyyy-MM-dd");
                    DateTime inputTo = new DateTime(int.Parse(filter["inputEndYear"].ToString()), 12, 31, 23, 59, 59);
                    to = inputTo.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintTo = inputTo.ToString("yyyy-MM-dd");
                }
                else if (filter["type"].ToString() == "quarter")
                {
                    DateTime inputFrom = new DateTime(int.Parse(filter["inputYear"].ToString()),1, 1, 0, 0, 0);
                    from = inputFrom.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintFrom = inputFrom.ToString("yyyy-MM-dd");
                    // The custom format takes only the year from inputFrom; 12-31 and the time are
                    // literal text, so the range is the whole chosen year.
                    to = inputFrom.ToString("yyyy-12-31 23:59:59");
                    PrintTo = inputFrom.ToString("yyyy-12-31");
                }
                else if (filter["type"].ToString() == "week")
                {
                    DateTime inputFrom = new DateTime(int.Parse(filter["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    from = inputFrom.ToString("yyyy-MM-dd HH:mm:ss");
                    to = inputFrom.ToString("yyyy-12-31 23:59:59");
                    // The week bounds are not part of from/to. They are applied later as
                    // DATEPART(WEEK) limits inside the year range.
                    _stweek = int.Parse(filter["inputStWeek"].ToString());
                    _endweek = int.Parse(filter["inputEndWeek"].ToString());
                    PrintFrom = string.Format("{0}年第{1}周", inputFrom.ToString("yyyy"),_stweek);
                    PrintTo = string.Format("第{0}周", _endweek);
                }
                else if (filter["type"].ToString() == "day" || filter["type"].ToString() == "groupday")
                {
                    DateTime inputFrom = Convert.ToDateTime(filter["inputStDay"]);
                    from = inputFrom.ToString("yyyy-MM-dd 00:00:00");
                    PrintFrom = inputFrom.ToString("yyyy-MM-dd");
                    DateTime inputTo = Convert.ToDateTime(filter["inputEndDay"]);
                    to = inputTo.ToString("yyyy-MM-dd 23:59:59");
                    PrintTo = inputTo.ToString("yyyy-MM-dd");
                }

                // Set after the range branches. A type matching none of them leaves from and to
                // empty.
                _type = Convert.ToString(filter["type"]);
                _inout = Convert.ToString(filter["inout"]);
            }

            // Quarter needs the labelling template. Week uses the general template with extra week
            // limits, and every other type uses the general template as is.
            if (_type=="quarter")
            {
                sql = string.Format(_countquarter1
                    , ParseType(_type, "a.InDateTime")
                    , (_inout == "in" || _inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", from, to) : " 1<>1 "
                    , ParseType(_type, "a.LeaveDateTime")
                    , (_inout == "out" || _inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", from, to) : " 1<>1 ");

            }
            else if (_type=="week")
            {
                // Restricts both branches to the chosen year and to week numbers from the start
                // week to the end week, inclusive.
                sql = string.Format(_countTemplate1
                    , ParseType(_type, "a.InDateTime")
                    , (_inout == "in" || _inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3}", from, to,_stweek,_endweek) : " 1<>1 "
                    , ParseType(_type, "a.LeaveDateTime")
                    , (_inout == "out" || _inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3}", from, to, _stweek, _endweek) : " 1<>1 ");
            
            }
            else
            {
                sql = string.Format(_countTemplate1
                    , ParseType(_type, "a.InDateTime")
                    , (_inout == "in" || _inout == "all") ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", from, to) : " 1<>1 "
                    , ParseType(_type, "a.LeaveDateTime")
                    , (_inout == "out" || _inout == "all") ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", from, to) : " 1<>1 ");
            }
            
            // The first table holds Xtime, YInCount and YOutCount, ordered by the bucket.
            return DbHelperMSSQL.Query(sql);
        }

        /// <summary>
        /// Row markup built by LoadData, one tr per bucket.
        /// </summary>
        public string Info = "";
        /// <summary>
        /// Entries and exits summed over all rows by LoadData. TotalCount is their sum.
        /// </summary>
        public int TotalInCount { get; set; }

        public int TotalOutCount { get; set; }

        public int TotalCount { get; set; }

        /// <summary>
        /// Range text for display, formatted per type: dates, year-month, or year and week numbers.
        /// </summary>
        protected string PrintFrom { get; set; }

        protected string PrintTo { get; set; }

        private void LoadData()
        {
            // Falls back to the 'filter' parameter when 'data' is missing or empty.
            string data = Request["data"];
            if (string.IsNullOrEmpty(data))
                data = Request["filter"];
            DataSet ds = GetTrafficAnalysisList(data);
            DataTable dt = ds.Tables[0];
            Hashtable table = new Hashtable();
            table.Add("data", dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row becomes one table row with the bucket label, entries, exits, and
                    // their sum.
                    int yInCount = int.Parse(dt.Rows[i]["YInCount"].ToString());
                    int yOutCount = int.Parse(dt.Rows[i]["YOutCount"].ToString());
                    Info += "<tr class='row'>";
                    Info += "<td class='data' style='text-align:center'>" + dt.Rows[i]["Xtime"].ToString() + "</td>";
                    Info += "<td class='data' style='text-align:center'>" + yInCount + "</td>";
                    Info += "<td class='data' style='text-align:center'>" + yOutCount + "</td>";
                    Info += "<td class='data' style='text-align:center'>" + (yInCount + yOutCount) + "</td>";
                    Info += "</tr>";
                    TotalInCount += yInCount;
                    TotalOutCount += yOutCount;
                }
                // Set only when rows exist, so with no rows all three totals stay 0.
                TotalCount = TotalInCount + TotalOutCount;
            }
        }
    }
}
