/*
 * Builds the HTML rows of a charge report by operator and workstation. On the first load, not on
 * postbacks, it reads JSON filters from the "data" or "filter" request field. It runs the
 * GetChargeByOperIdAndWsNo stored procedure for each filter and appends one table row per result
 * row, plus a totals row, to the public Info string that the page markup renders. The unit price
 * comes from the Price app setting. A flag read from ChangeTotal decides whether the price column
 * appears in both the detail rows and the totals row.
 */
using PELVOTO.Entity;
using PELVOTO.WebUI.Reports.ParkExchange;
using TordeNia.CardSystem.Function;
using TordeNia.Web.BasePages;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Report
{
    public partial class GetChargeByOperIdAndWsNo : PageBase
    {
        private DateTime beginTime;
        private DateTime endTime;
        /// <summary>
        /// Info builds up across every filter in the array. Two filters produce two blocks of rows
        /// in one string, each with its own totals row.
        /// </summary>
        public string Info = "";

        /// <summary>
        /// Read on each access. A missing or empty Price setting gives 4; otherwise the text is
        /// parsed as a decimal, and a non-numeric value throws.
        /// </summary>
        protected decimal Price
        {
            get
            {
                string price = ConfigurationManager.AppSettings["Price"];
                if (string.IsNullOrEmpty(price))
                {
                    return 4M;
                }
                else
                {
                    return Convert.ToDecimal(price);
                }
            }
        }

        protected DateTime BeginTime
        {
            get
            {
                return this.beginTime;
            }
            set
            {
                this.beginTime = value;
            }
        }

        protected DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first, non-postback request builds the report. On a postback Info stays
            // empty.
            if (!this.Page.IsPostBack)
            {
                LoadData();
            }
        }

        private void LoadData()
        {
            bool hideChangeTotalPrice = PELVOTO.WebUI.Reports.ParkExchange.ChangeTotal.HideChangeTotalPrice;
            string data = Request["data"];
            // The filter can come under either field name. "data" wins when both are present.
            if (string.IsNullOrEmpty(data))
            {
                data = Request["filter"];
            }
            ArrayList arrayData = (ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(data);
            foreach (Hashtable item in arrayData)
            {
                // operID stays -1 and workstationNo stays empty when the filter leaves them out.
                int operID = -1;
                string workstationNo = "";
                // The bounds are reset for every filter, so no value carries over from the
                // previous one. The defaults run from 1900-01-01 to the largest SQL datetime, so a
                // bound the filter leaves out leaves that side of the range open.
                BeginTime = DateTime.Parse("1900-1-1");
                EndTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                if (item["operID"] != null && item["operID"].ToString() != "")
                {
                    operID = Convert.ToInt32(item["operID"]);
                }
                if (item["workstationNo"] != null)
                {
                    workstationNo = Convert.ToString(item["workstationNo"]);
                }
                if (item["begin"] != null && item["begin"].ToString() != "")
                {
                    BeginTime = Convert.ToDateTime(item["begin"]);
                }
                if (item["end"] != null && item["end"].ToString() != "")
                {
                    EndTime = Convert.ToDateTime(item["end"]);
                }

                SqlParameter[] parameters = {
					new SqlParameter("@price", SqlDbType.Decimal),
					new SqlParameter("@operID", SqlDbType.Int),
					new SqlParameter("@beginChargeDateTime", SqlDbType.DateTime),
					new SqlParameter("@endChargeDateTime",SqlDbType.DateTime),
                    new SqlParameter("@WSNo",SqlDbType.VarChar,30)                    
					};
                parameters[0].Value = Price;
                parameters[1].Value = operID;
                parameters[2].Value = BeginTime;
                parameters[3].Value = EndTime;
                parameters[4].Value = workstationNo;

                DataSet ds = DbHelperMSSQL.RunProcedure("GetChargeByOperIdAndWsNo", parameters, "ds");
                Hashtable table = new Hashtable();
                table.Add("data", ds.Tables[0]);
                // Rows and totals are written only when the procedure returns rows; otherwise Info
                // is left as it was.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    decimal totalParkTime = 0.0M;
                    int totalCount1 = 0;
                    int totalCount2 = 0;
                    decimal totalAmount = 0.0M;

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        this.Info += "<tr>";
                        Info = Info + "<td >" + (i + 1).ToString() + "</td>";
                        // Station and operator names are HTML-encoded. The other columns are
                        // inserted as the database returns them.
                        Info = Info + "<td >" + System.Web.HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["WorkStationName"].ToString()) + "</td>";
                        Info = Info + "<td >" + System.Web.HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["OperName"].ToString()) + "</td>";
                        Info = Info + "<td >" + ds.Tables[0].Rows[i]["WorkDate"].ToString() + "</td>";
                        Info = Info + "<td >" + ds.Tables[0].Rows[i]["ExchangeDate"].ToString() + "</td>";
                        Info = Info + "<td >" + ds.Tables[0].Rows[i]["ChargeItemType"].ToString() + "</td>";

                        Info = Info + "<td style='text-align:right;'>" + ds.Tables[0].Rows[i]["ParkTime"].ToString() + "</td>";
                        // Null counts show as empty cells, not as 0.
                        this.Info = this.Info + "<td style='text-align:right;'>" + (Convert.IsDBNull(ds.Tables[0].Rows[i]["Count1"]) ? "" : Convert.ToInt32(ds.Tables[0].Rows[i]["Count1"]).ToString()) + "</td>";
                        this.Info = this.Info + "<td style='text-align:right;'>" + (Convert.IsDBNull(ds.Tables[0].Rows[i]["Count2"]) ? "" : Convert.ToInt32(ds.Tables[0].Rows[i]["Count2"]).ToString()) + "</td>";
                        // Hiding the price removes one cell here and one blank header cell from
                        // the totals row, so both rows keep the same width.
                        if (!hideChangeTotalPrice)
                        {
                            Info = Info + "<td style='text-align:center;'>" + ds.Tables[0].Rows[i]["Price"].ToString() + "</td>";
                        }
                        Info = Info + "<td style='text-align:right;'>" + ds.Tables[0].Rows[i]["Amount"].ToString() + "</td>";
                        Info = Info + "<td >" + ds.Tables[0].Rows[i]["Remark"].ToString() + "</td>";
                        // Cells whose text is empty (database nulls) are left out of the totals.
                        // For example, Amount values 10.5, null and 4 give a totalAmount of 14.50.
                        if (ds.Tables[0].Rows[i]["ParkTime"].ToString() != "")
                        {
                            totalParkTime += Convert.ToDecimal(ds.Tables[0].Rows[i]["ParkTime"]);
                        }
                        if (ds.Tables[0].Rows[i]["Count1"].ToString() != "")
                        {
                            totalCount1 += Convert.ToInt32(ds.Tables[0].Rows[i]["Count1"]);
                        }
                        if (ds.Tables[0].Rows[i]["Count2"].ToString() != "")
                        {
                            totalCount2 += Convert.ToInt32(ds.Tables[0].Rows[i]["Count2"]);
                        }
                        if (ds.Tables[0].Rows[i]["Amount"].ToString() != "")
                        {
                            totalAmount += Convert.ToDecimal(ds.Tables[0].Rows[i]["Amount"]);
                        }
                        this.Info += "</tr>";
                    }
                    // Six empty cells sit under the index, station, operator, work date, exchange
                    // date and charge type columns, so the totals line up under ParkTime, Count1
                    // and Count2.
                    this.Info += "<tr>";
                    Info += "<th ></th>";
                    Info += "<th ></th>";
                    Info += "<th ></th>";
                    Info += "<th ></th>";
                    Info += "<th ></th>";
                    Info += "<th ></th>";
                    // F2 always shows two decimals, so a total of 14.5 is printed as 14.50.
                    Info = Info + "<th style='text-align:right;'>" + totalParkTime.ToString("F2") + "</th>";
                    this.Info = this.Info + "<th style='text-align:right;'>" + totalCount1 + "</th>";
                    this.Info = this.Info + "<th style='text-align:right;'>" + totalCount2 + "</th>";
                    if (!hideChangeTotalPrice)
                    {
                        Info += "<th ></th>";
                    }
                    Info = Info + "<th style='text-align:right;'>" + totalAmount.ToString("F2") + "</th>";
                    Info += "<th ></th>";
                    this.Info += "</tr>";
                }
            }
        }
    }
}
