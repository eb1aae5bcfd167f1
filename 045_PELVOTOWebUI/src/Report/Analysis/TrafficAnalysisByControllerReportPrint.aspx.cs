/*
 * Produces a printable report of vehicle entry and exit counts per controller and time bucket. On
 * the first request, LoadData takes a JSON filter from the "data" or "filter" request value.
 * GetTrafficAnalysisList turns it into a date range, a bucket expression, a direction and optional
 * controller numbers, fills one of two SQL templates and runs it through DbHelperMSSQL.Query.
 * LoadData then appends one HTML table row per result row to Info and sums the counts into Total.
 * PrintFrom and PrintTo are set while the filter is parsed and hold display text for the chosen
 * range.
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
using TordeNia.Common;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.Web.BasePages;
using MELTERIA.BLL;
using TordeNia.Web;
using PELVOTO.WebUI.Reports.Analysis;

namespace PELVOTO.WebUI.Report.Analysis
{
    public class TrafficAnalysisByControllerReportPrint : PageBase
    {
        protected HtmlHead Head1;
        /// <summary>
        /// Accumulates raw table-row HTML, and stays empty when the query returns no rows.
        /// </summary>
        public string Info = "";
        public string AnalysisValue { set; get; }
        public int Total { set; get; }
        /// <summary>
        /// The format of PrintFrom and PrintTo depends on the analysis type: full timestamps,
        /// yyyy-MM, yyyy-MM-dd, or a year-and-week phrase.
        /// </summary>
        protected string PrintFrom { get; set; }
        protected string PrintTo { get; set; }

        /// <summary>
        /// Placeholders: {0} is the bucket expression over entry time, {1} the entry filter, {2}
        /// the bucket over leave time and {3} the exit filter. Entry counts per InControllerNo and
        /// exit counts per OutControllerNo are combined with union all, then summed per bucket and
        /// controller. A controller used for both directions in one bucket therefore gets one
        /// total. The left join keeps controllers absent from Park_Controller, with a null
        /// FullName, and rows with null or empty controller numbers are dropped.
        /// </summary>
        const string _countTemplate = @"
            select TT.Xtime,SUM(TT.Count) as Count,TT.ControllerNo,bb.FullName
            from 
            (
	            select {0} as Xtime,a.InControllerNo as ControllerNo,
		            Count(a.CardinId) as Count
	            from VW_Park_InDataRecord a
	            where ({1}) and (InControllerNo is not null and InControllerNo<>'')
	            group by {0},a.InControllerNo
	            union all
	            select {2} as Xtime,a.OutControllerNo as ControllerNo,
		            Count(a.CardinOutId) as Count 
	            from vw_Park_InOutData a
	            where ({3}) and (OutControllerNo is not null and OutControllerNo<>'')
	            group by {2},a.OutControllerNo
            ) as TT 
        left join Park_Controller bb
               on TT.ControllerNo=bb.ControllerNo
            group by TT.Xtime,TT.ControllerNo,bb.FullName
            order by TT.XTime,bb.FullName ";

        /// <summary>
        /// Same placeholders, but the numeric quarter is grouped first and then mapped to a label.
        /// Values 1 to 3 get their own labels, and any other value, including 4, becomes the
        /// fourth-quarter label.
        /// </summary>
        const string _countquarter = @"
            select (case when Xtime=1 then '第一季度' when Xtime=2 then '第二季度' when Xtime=3 then '第三季度' else '第四季度' end) as Xtime,SUM(Count) as Count,TT.ControllerNo,bb.FullName
            from 
            (
	            select {0} as Xtime,a.InControllerNo as ControllerNo,
		            Count(a.CardinId) as Count
	            from VW_Park_InDataRecord a
	            where ({1}) and (InControllerNo is not null and InControllerNo<>'')
	            group by {0},a.InControllerNo
	            union all
	            select {2} as Xtime,a.OutControllerNo as ControllerNo,
		            Count(a.CardinOutId) as Count 
	            from vw_Park_InOutData a
	            where ({3}) and (OutControllerNo is not null and OutControllerNo<>'')
	            group by {2},a.OutControllerNo
            ) as TT 
            left join Park_Controller bb
               on TT.ControllerNo=bb.ControllerNo
            group by TT.Xtime,TT.ControllerNo,bb.FullName
            order by TT.XTime,bb.FullName ";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so Info and Total are not rebuilt on postbacks.
            if (!Page.IsPostBack)
            {
                LoadData();
            }
        }

        /// <summary>
        /// Returns a SQL expression that turns the given date column into a bucket key, and throws
        /// for any unknown type.
        /// </summary>
        string ParseType(string type, string field)
        {
            string sql = null;
            switch (type)
            {
                case "hour":
                    // Style 120 renders yyyy-mm-dd hh:mi:ss, so truncating to 13, 10 or 7
                    // characters keeps up to the hour, the day or the month.
                    sql = string.Format("CONVERT(varchar(13),{0},120)", field);
                    break;
                case "day":
                    sql = string.Format("CONVERT(varchar(10),{0},120)", field);
                    break;
                case "month":
                    sql = string.Format("CONVERT(varchar(7),{0},120)", field);
                    break;
                case "year":
                    sql = string.Format("cast(year({0}) as varchar(4))", field);
                    break;
                case "grouphour":
                    // Style 114 starts with hh, so two characters give only the hour of day, and
                    // the same hour on different days falls into one bucket.
                    sql = string.Format("convert(varchar(2),{0},114 )", field);
                    break;
                case "groupday":
                    // Pads the day of month to two characters so buckets sort as text, e.g. day 7
                    // becomes '07' while day 21 stays '21'.
                    sql = string.Format("(case when cast(Day({0}) as varchar(2)) < 10 then '0'+cast(Day({0}) as varchar(2)) else cast(Day({0}) as varchar(2)) end)", field);
                    break;
                case "groupmonth":
                    // Unlike groupday, the month number is not padded, so month 7 yields '7'.
                    sql = string.Format("cast(Month({0}) as varchar(2))", field);
                    break;
                case "week":
                    // week and quarter return integer bucket keys rather than strings.
                    sql = string.Format("DATEPART(WEEK,{0})", field);
                    break;
                case "quarter":
                    sql = string.Format("DATEPART(QUARTER,{0})", field);
                    break;
                case "thirtyminute":
                    // Rounds down to the half hour with a zero-padded hour, e.g. 9:10 gives
                    // '09:00' and 14:45 gives '14:30'.
                    sql = string.Format("(case when datepart(mi,{0})<30 then (case when datename(hh,{0}) < 10 then '0'+datename(hh,{0})+':00' else datename(hh,{0})+':00' end) else (case when datename(hh,{0}) < 10 then '0'+datename(hh,{0})+':30' else datename(hh,{0})+':30' end) end)", field);
                    break;
                default:
                    throw new Exception("分析方式错误");
            }
            return sql;
        }
        /// <summary>
        /// The filter is decoded as a list of hashtables, and each entry overwrites the variables,
        /// so the last entry wins. An empty list leaves type empty, and ParseType then throws.
        /// </summary>
        public DataSet GetTrafficAnalysisList(string data)
        {
            string type = string.Empty;
            string io = string.Empty;
            int weekst = 0;
            int weekend = 0;
            string innum = string.Empty;
            string outnum = string.Empty;
            string sql = string.Empty;
            string stTime = "";
            string endTime = "";
            ArrayList list = (ArrayList)JSON.Decode(data);
            foreach (Hashtable obj in list)
            {
                // Hour-based types use the full timestamps from "from" and "to".
                if (obj["type"].ToString() == "hour" || obj["type"].ToString() == "grouphour" || obj["type"].ToString() == "thirtyminute")
                {
                    DateTime from = Convert.ToDateTime(obj["from"]);
                    stTime = from.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintFrom = stTime;
                    DateTime to = Convert.ToDateTime(obj["to"]);
                    endTime = to.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintTo = endTime;
                }
                else if (obj["type"].ToString() == "month" || obj["type"].ToString() == "groupmonth")
                {
                    DateTime st = Convert.ToDateTime(obj["stYearMonth"]);
                    stTime = st.ToString("yyyy-MM-dd 00:00:00");
                    PrintFrom = st.ToString("yyyy-MM");
                    DateTime end = Convert.ToDateTime(obj["endYearMonth"]);
                    // Moves the end to the last day of its month when the month value is on the
                    // 1st, e.g. the 1st of March becomes the 31st of March, and the time becomes
                    // 23:59:59.
                    end = end.AddMonths(1).AddDays(-1);
                    endTime = end.ToString("yyyy-MM-dd 23:59:59");
                    PrintTo = end.ToString("yyyy-MM");
                }
                else if (obj["type"].ToString() == "year")
                {
                    // Covers whole years, from 1 January 00:00:00 of the start year to 31 December
                    // 23:59:59 of the end year.
                    DateTime from = new DateTime(int.Parse(obj["inputStYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = from.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintFrom = from.ToString("yyyy-MM-dd");
                    DateTime to = new DateTime(int.Parse(obj["inputEndYear"].ToString()), 12, 31, 23, 59, 59);
                    endTime = to.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintTo = to.ToString("yyyy-MM-dd");
                }
                else if (obj["type"].ToString() == "quarter")
                {
                    DateTime from = new DateTime(int.Parse(obj["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = from.ToString("yyyy-MM-dd HH:mm:ss");
                    PrintFrom = from.ToString("yyyy-MM-dd");
                    // In the format string, the digits 12-31 are copied literally, so the result
                    // is the input year's 31 December.
                    endTime = from.ToString("yyyy-12-31 23:59:59");
                    PrintTo = from.ToString("yyyy-12-31");
                }
                else if (obj["type"].ToString() == "week")
                {
                    // Week mode queries the whole input year and narrows the result to the week
                    // numbers later in SQL.
                    DateTime from = new DateTime(int.Parse(obj["inputYear"].ToString()), 1, 1, 0, 0, 0);
                    stTime = from.ToString("yyyy-MM-dd HH:mm:ss");
                    endTime = from.ToString("yyyy-12-31 23:59:59");
                    weekst = int.Parse(obj["inputStWeek"].ToString());
                    weekend = int.Parse(obj["inputEndWeek"].ToString());
                    PrintFrom = string.Format("{0}年第{1}周", from.ToString("yyyy"), weekst);
                    PrintTo = string.Format("第{0}周", weekend);
                }
                else if (obj["type"].ToString() == "day" || obj["type"].ToString() == "groupday")
                {
                    DateTime st = Convert.ToDateTime(obj["inputStDay"]);
                    // The literal times in the format ignore any time of day in the inputs and
                    // span whole days.
                    stTime = st.ToString("yyyy-MM-dd 00:00:00");
                    PrintFrom = st.ToString("yyyy-MM-dd");
                    DateTime end = Convert.ToDateTime(obj["inputEndDay"]);
                    endTime = end.ToString("yyyy-MM-dd 23:59:59");
                    PrintTo = end.ToString("yyyy-MM-dd");
                }
                // These values are read after the type-specific block on every loop pass.
                innum = Convert.ToString(obj["inputInControllerNo"]);
                outnum = Convert.ToString(obj["inputOutControllerNo"]);
                type = Convert.ToString(obj["type"]);
                io = Convert.ToString(obj["inout"]);
            }
            // Doubling single quotes lets the controller numbers sit inside the SQL string
            // literals below.
            innum = innum.Replace("'", "''");
            outnum = outnum.Replace("'", "''");

            // Without controller numbers, only date and week conditions apply. io chooses the
            // halves: "in" keeps entries, "out" keeps exits and "all" keeps both. Any other value
            // turns both halves into 1<>1, which gives an empty result.
            if (string.IsNullOrWhiteSpace(innum) && string.IsNullOrWhiteSpace(outnum))
            {
                if (type == "quarter")
                {
                    sql = string.Format(_countquarter,
                        ParseType(type, "a.InDateTime"),
                        (io == "in" || io == "all" ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", stTime, endTime) : " 1<>1 "),
                        ParseType(type, "a.LeaveDateTime"),
                        (io == "out" || io == "all" ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", stTime, endTime) : " 1<>1 "));
                }
                else if (type == "week")
                {
                    // Adds week-number bounds, e.g. weekst 3 and weekend 5 keep only weeks 3 to 5
                    // of the chosen year.
                    sql = string.Format(_countTemplate,
                        ParseType(type, "a.InDateTime"),
                        (io == "in" || io == "all" ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3}", stTime, endTime, weekst, weekend) : " 1<>1 "),
                        ParseType(type, "a.LeaveDateTime"),
                        (io == "out" || io == "all" ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3}", stTime, endTime, weekst, weekend) : " 1<>1 ")
                    );
                }
                else
                {
                    sql = string.Format(_countTemplate,
    ParseType(type, "a.InDateTime"),
    (io == "in" || io == "all" ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}'))", stTime, endTime) : " 1<>1 "),
    ParseType(type, "a.LeaveDateTime"),
    (io == "out" || io == "all" ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}'))", stTime, endTime) : " 1<>1 "));
                }
            }
            else
            {
                // With controller numbers, each half is an OR of two branches: the date range with
                // InControllerNo = innum, or the date range with OutControllerNo = outnum. A
                // branch whose number is empty is disabled by its ''<>'' test. For example, innum
                // 'A' and an empty outnum match only rows entered through controller A.
                if (type == "quarter")
                {
                    sql = string.Format(_countquarter,
    ParseType(type, "a.InDateTime"),
    (io == "in" || io == "all" ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and a.InControllerNo = '{2}' and '{2}'<>'' or ((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and a.OutControllerNo = '{3}' and '{3}'<>'' ", stTime, endTime, innum, outnum) : " 1<>1 "),
    ParseType(type, "a.LeaveDateTime"),
    (io == "out" || io == "all" ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and a.InControllerNo = '{2}' and '{2}'<>'' or ((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and a.OutControllerNo = '{3}' and '{3}'<>'' ", stTime, endTime, innum, outnum) : " 1<>1 ")
    );
                }
                else if (type == "week")
                {
                    sql = string.Format(_countTemplate,
    ParseType(type, "a.InDateTime"),
    (io == "in" || io == "all" ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3} and a.InControllerNo = '{4}' and '{4}'<>'' or ((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and DATEPART(WEEK,a.InDateTime) >={2} and DATEPART(WEEK,a.InDateTime) <= {3} and a.OutControllerNo = '{5}' and '{5}'<>'' ", stTime, endTime, weekst, weekend, innum, outnum) : " 1<>1 "),
    ParseType(type, "a.LeaveDateTime"),
    (io == "out" || io == "all" ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3} and a.InControllerNo = '{4}' and '{4}'<>'' or ((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and DATEPART(WEEK,a.LeaveDateTime) >={2} and DATEPART(WEEK,a.LeaveDateTime) <= {3} and a.OutControllerNo = '{5}' and '{5}'<>'' ", stTime, endTime, weekst, weekend, innum, outnum) : " 1<>1 "));
                }
                else
                {
                    sql = string.Format(_countTemplate,
    ParseType(type, "a.InDateTime"),
    (io == "in" || io == "all" ? string.Format("((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and a.InControllerNo = '{2}' and '{2}'<>'' or ((a.InDateTime >= '{0}') and (a.InDateTime < '{1}')) and a.OutControllerNo = '{3}' and '{3}'<>'' ", stTime, endTime, innum, outnum) : " 1<>1 "),
    ParseType(type, "a.LeaveDateTime"),
    (io == "out" || io == "all" ? string.Format("((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and a.InControllerNo = '{2}' and '{2}'<>'' or ((a.LeaveDateTime >= '{0}') and (a.LeaveDateTime < '{1}')) and a.OutControllerNo = '{3}' and '{3}'<>''", stTime, endTime, innum, outnum) : " 1<>1 ")
);
                }
            }

            // LoadData reads only Tables[0] of the returned set.
            DataSet ds = DbHelperMSSQL.Query(sql);
            return ds;
        }

        void LoadData()
        {
            // The "data" value takes precedence, and "filter" is used only when "data" is missing
            // or empty.
            string strData = Request["data"];
            if (string.IsNullOrEmpty(strData))
            {
                strData = Request["filter"];
            }
            DataSet ds = GetTrafficAnalysisList(strData);
            DataTable dt = ds.Tables[0];
            Hashtable table = new Hashtable();
            table.Add("data", dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Info += "<tr class='row'>";
                    // Each row has three cells: the bucket, the controller's full name (empty when
                    // the join found no controller) and the count.
                    Info +="<td class='data' style='text-align:center'>" + dt.Rows[i]["Xtime"].ToString() + "</td>";
                    Info += "<td class='data' style='text-align:center'>" + dt.Rows[i]["FullName"].ToString() + "</td>";
                    Info += "<td class='data' style='text-align:center'>" +  dt.Rows[i]["Count"].ToString()+ "</td>";
                    Info += "</tr>";
                    // A DBNull count converts to an empty string and is skipped. Otherwise counts
                    // are summed, e.g. rows of 5, 3 and 12 give a Total of 20.
                    if (dt.Rows[i]["Count"] != null && dt.Rows[i]["Count"].ToString() != "")
                    {
                        Total += Convert.ToInt32(dt.Rows[i]["Count"].ToString());
                    }
                }
            }

        }
    }
}
