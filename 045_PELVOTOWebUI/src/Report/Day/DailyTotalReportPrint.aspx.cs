/*
 * Renders a printable daily summary report with totals per payment channel. LoadData decodes a
 * JSON array of filter objects taken from the data request value, or from filter when data is
 * empty. For each entry it fixes BeginTime and EndTime and fetches a table from
 * DayPrintService.GetDailyNoReport. It then sums ten amount columns into the public Total
 * properties and TTotal, and appends one HTML row per record to Info. This happens only on the
 * first request, and the public fields and properties carry the results.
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
    public partial class DailyTotalReportPrint : System.Web.UI.Page
    {
        /// <summary>
        /// Accumulates the table row markup. It starts empty, so a null or empty result table
        /// leaves nothing to emit.
        /// </summary>
        public string Info = "";
        protected System.DateTime BeginTime { get; set; }
        protected System.DateTime EndTime { get; set; }
        /// <summary>
        /// TotalCharge holds the sum of the Aeceivable column; no Charge column is read in this
        /// page.
        /// </summary>
        public decimal TotalFreeCharge { get; set; }
        public decimal TotalCharge { get; set; }
        /// <summary>
        /// Each Total property starts at 0 and is only ever added to, so it ends as the sum over
        /// every row of every filter entry.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public decimal TotalWechatAeceivable { get; set; }
        public decimal TotalWechatAmount { get; set; }
        public decimal TotalAlipayAeceivable { get; set; }
        public decimal TotalAlipayAmount { get; set; }
        public decimal TotalThirdAeceivable { get; set; }
        public decimal TotalThirdAmount { get; set; }
        /// <summary>
        /// Holds the sum of the TTotal column. Inside LoadData a local variable of the same name
        /// shadows it, which is why the sum is written through this.TTotal.
        /// </summary>
        public decimal TTotal { get; set; }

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
            // throws. Each element must also be a Hashtable, or the loop's cast throws an
            // InvalidCastException.
            ArrayList parms = JSON.Decode(sourceStr) as ArrayList;
            foreach (Hashtable parm in parms)
            {
                // A missing or empty begin/end widens the range to 1900-01-01 through
                // SqlDateTime.MaxValue, so no bound is applied on that side.
                BeginTime = DateTime.Parse("1900-1-1");
                EndTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                // Convert.ToDateTime parses the value using the current culture and throws a
                // FormatException when it is not a date.
                if (parm["begin"] != null && parm["begin"].ToString() != "")
                    BeginTime = Convert.ToDateTime(parm["begin"]);
                if (parm["end"] != null && parm["end"].ToString() != "")
                    EndTime = Convert.ToDateTime(parm["end"]);
                DayPrintService workdayPrint = new DayPrintService();
                // Each filter entry creates a new DayPrintService and calls GetDailyNoReport with
                // that entry's range.
                DataTable reportData = workdayPrint.GetDailyNoReport(BeginTime, EndTime);//计算
                Hashtable printData = new Hashtable();
                printData.Add("data", reportData);
                // A null or empty table skips every sum and row for this entry, so the totals stay
                // at whatever earlier entries added.
                if (reportData != null && reportData.Rows.Count > 0)
                {
                    // Each column gets its own pass over the rows. The local holds only the
                    // current row's value and is set to 0 whenever the cell is empty.
                    decimal FreeCharge = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        // A DBNull cell's ToString() is empty, so null cells count as 0. Non-empty
                        // text goes through Convert.ToDecimal, which throws a FormatException if
                        // it is not numeric.
                        if (reportData.Rows[k]["FreeCharge"].ToString() != null && reportData.Rows[k]["FreeCharge"].ToString() != "")
                        {
                            FreeCharge = Convert.ToDecimal(reportData.Rows[k]["FreeCharge"].ToString());
                        }
                        else
                        {
                            FreeCharge = 0;
                        }
                        // The totals are not reset per filter entry, so two entries covering
                        // overlapping ranges add the same rows twice.
                        TotalFreeCharge += FreeCharge;
                    }

                    decimal Aeceivable = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if ( reportData.Rows[k]["Aeceivable"].ToString() != null && reportData.Rows[k]["Aeceivable"].ToString() != "")
                        {
                            Aeceivable = Convert.ToDecimal(reportData.Rows[k]["Aeceivable"].ToString());
                        }
                        else
                        {
                            Aeceivable = 0;
                        }
                        // Aeceivable feeds TotalCharge; for example, rows of 10 and 15 make
                        // TotalCharge 25.
                        TotalCharge += Aeceivable;
                    }
                    decimal Amount = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["Amount"].ToString() != null && reportData.Rows[k]["Amount"].ToString() != "")
                        {
                            Amount = Convert.ToDecimal(reportData.Rows[k]["Amount"].ToString());
                        }
                        else
                        {
                            Amount = 0;
                        }
                        // Amount and the Wechat, Alipay and Third columns below follow the same
                        // pattern, with empty cells counted as 0 and one loop per column.
                        TotalAmount += Amount;
                    }
                    decimal WechatAeceivable = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["WechatAeceivable"].ToString() != null && reportData.Rows[k]["WechatAeceivable"].ToString() != "")
                        {
                            WechatAeceivable = Convert.ToDecimal(reportData.Rows[k]["WechatAeceivable"].ToString());
                        }
                        else
                        {
                            WechatAeceivable = 0;
                        }
                        TotalWechatAeceivable += WechatAeceivable;
                    }
                    decimal WechatAmount = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["WechatAmount"].ToString() != null && reportData.Rows[k]["WechatAmount"].ToString() != "")
                        {
                            WechatAmount = Convert.ToDecimal(reportData.Rows[k]["WechatAmount"].ToString());
                        }
                        else
                        {
                            WechatAmount = 0;
                        }
                        TotalWechatAmount += WechatAmount;
                    }
                    decimal AlipayAeceivable = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["AlipayAeceivable"].ToString() != null && reportData.Rows[k]["AlipayAeceivable"].ToString() != "")
                        {
                            AlipayAeceivable = Convert.ToDecimal(reportData.Rows[k]["AlipayAeceivable"].ToString());
                        }
                        else
                        {
                            AlipayAeceivable = 0;
                        }
                        TotalAlipayAeceivable += AlipayAeceivable;
                    }
                    decimal AlipayAmount = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["AlipayAmount"].ToString() != null && reportData.Rows[k]["AlipayAmount"].ToString() != "")
                        {
                            AlipayAmount = Convert.ToDecimal(reportData.Rows[k]["AlipayAmount"].ToString());
                        }
                        else
                        {
                            AlipayAmount = 0;
                        }
                        TotalAlipayAmount += AlipayAmount;
                    }
                    decimal ThirdAeceivable = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["ThirdAeceivable"].ToString() != null && reportData.Rows[k]["ThirdAeceivable"].ToString() != "")
                        {
                            ThirdAeceivable = Convert.ToDecimal(reportData.Rows[k]["ThirdAeceivable"].ToString());
                        }
                        else
                        {
                            ThirdAeceivable = 0;
                        }
                        TotalThirdAeceivable += ThirdAeceivable;
                    }
                    decimal ThirdAmount = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if ( reportData.Rows[k]["ThirdAmount"].ToString() != null && reportData.Rows[k]["ThirdAmount"].ToString() != "")
                        {
                            ThirdAmount = Convert.ToDecimal(reportData.Rows[k]["ThirdAmount"].ToString());
                        }
                        else
                        {
                            ThirdAmount = 0;
                        }
                        TotalThirdAmount += ThirdAmount;
                    }
                    // This local shadows the TTotal property, so the sum must go through
                    // this.TTotal; a bare TTotal += TTotal would only double the local.
                    decimal TTotal = 0;
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {
                        if (reportData.Rows[k]["TTotal"].ToString() != null && reportData.Rows[k]["TTotal"].ToString() != "")
                        {
                            TTotal = Convert.ToDecimal(reportData.Rows[k]["TTotal"].ToString());
                        }
                        else
                        {
                            TTotal = 0;
                        }
                        this.TTotal += TTotal;
                    }
                    // Rendering pass producing one row per record in the table's order. Info is
                    // never cleared, so rows from every filter entry accumulate.
                    for (int k = 0; k < reportData.Rows.Count; k++)
                    {

                        #region 循环数据
                        Info += "<tr class='row'>";
                        // Eleven HTML-encoded cells per row: ChargeDate, followed by the ten
                        // amount columns in the same order they were totalled above.
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["ChargeDate"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["FreeCharge"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["Aeceivable"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["Amount"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["WechatAeceivable"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["WechatAmount"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["AlipayAeceivable"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["AlipayAmount"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["ThirdAeceivable"].ToString()) + "</td>";
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["ThirdAmount"].ToString()) + "</td>";
                        // Cells show the raw ToString text, so an empty cell prints blank even
                        // though its total counted it as 0.
                        Info += "<td class='data' style='text-align:center'>" + HttpUtility.HtmlEncode(reportData.Rows[k]["TTotal"].ToString()) + "</td>";


                        Info += "</tr>";
                        #endregion
                    }

                }
            }
        }
    }
}
