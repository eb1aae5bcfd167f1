/*
 * Renders a printable out-fee detail report. LoadData reads a JSON array of filter objects from
 * the data request value, or from filter when data is empty. For each filter entry it sets
 * BeginTime and EndTime, asks DayPrintService for the report table, and adds the FreeCharge and
 * Charge columns into TotalFreeCharge and TotalCharge. It then appends one HTML table row per
 * record to Info. All of this runs only on the first request, and the public Info and total
 * properties carry the results.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TordeNia.CardSystem.Function.Utils;
using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Report.Day
{
    public partial class DailyTotalOutFeePrint : System.Web.UI.Page
    {
        public string Info = "";
        protected System.DateTime BeginTime { get; set; }
        protected System.DateTime EndTime { get; set; }
        public decimal TotalFreeCharge { get; set; }
        public decimal TotalCharge { get; set; }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                LoadData();
            }
        }
        private void LoadData()
        {
            // Request[...] looks through the query string, form, cookies and server variables. A
            // null or empty data value falls back to filter.
            string sourceStr = Request["data"];
            if (String.IsNullOrEmpty(sourceStr))
            {
                sourceStr = Request["filter"];
            }
            // If JSON.Decode does not return an ArrayList, the as-cast yields null and the foreach
            // throws a NullReferenceException. Each element must also be a Hashtable, or the
            // loop's cast throws an InvalidCastException.
            ArrayList parms = JSON.Decode(sourceStr) as ArrayList;
            foreach (Hashtable parm in parms)
            {
                // A missing begin or end leaves that side unbounded, from 1900-01-01 up to
                // SqlDateTime.MaxValue.
                BeginTime = DateTime.Parse("1900-1-1");
                EndTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                // Convert.ToDateTime parses the value using the current culture and throws a
                // FormatException when it is not a date.
                if (parm["begin"] != null && parm["begin"].ToString() != "")
                    BeginTime = Convert.ToDateTime(parm["begin"]);
                if (parm["end"] != null && parm["end"].ToString() != "")
                    EndTime = Convert.ToDateTime(parm["end"]);
                DayPrintService workdayPrint = new DayPrintService();
                DataTable reportData = workdayPrint.GetDailyOutFeeReport(BeginTime, EndTime);//计算
                Hashtable printData = new Hashtable();
                printData.Add("data", reportData);
                if (reportData != null && reportData.Rows.Count > 0)
                {
                    decimal FreeCharge = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        // A DBNull cell's ToString() is empty, so null FreeCharge cells count as
                        // 0. For example, cells of 5.00, null and 2.50 add 7.50.
                        if (reportData.Rows[k]["FreeCharge"].ToString() != null && reportData.Rows[k]["FreeCharge"].ToString() != "")
                        {
                            FreeCharge = Convert.ToDecimal(reportData.Rows[k]["FreeCharge"].ToString());
                        }
                        else
                        {
                            FreeCharge = 0;
                        }
                        // The totals are not reset inside the outer loop, so with two filter
                        // entries both result sets add into the same TotalFreeCharge and
                        // TotalCharge.
                        TotalFreeCharge += FreeCharge;
                    }

                    decimal Charge = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["Charge"].ToString() != null && reportData.Rows[k]["Charge"].ToString() != "")
                        {
                            Charge = Convert.ToDecimal(reportData.Rows[k]["Charge"].ToString());
                        }
                        else
                        {
                            Charge = 0;
                        }
                        TotalCharge += Charge;
                    }

                    // Rows are appended in the order the table returns them. Info is never
                    // cleared, so rows for every filter entry end up in one string.
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {

                        #region 循环数据
                        Info += "<tr class='row'>";
                        // Every cell value is HTML-encoded before concatenation, giving eight
                        // cells per row in order from WorkstationNo through Remark.
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["WorkstationNo"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["InDateTime"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["ChargeDateTime"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["numno"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["LicensePlate"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["FreeCharge"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["Charge"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["Remark"].ToString()) + "</td>";

                        Info += "</tr>";
                        #endregion
                    }
                }
            }
        }
    }
}
