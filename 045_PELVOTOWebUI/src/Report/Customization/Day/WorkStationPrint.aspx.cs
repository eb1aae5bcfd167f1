/*
 * Renders a per-workstation daily charge summary as HTML table rows for printing. On the first
 * request Page_Load parses the begin and end dates from the query string. InitializeData then
 * fetches the matching records, sorts them by workstation number and passes them to
 * GetContentHtml. That method writes one twelve-cell row per record with a running number, then a
 * totals row that sums each money column, and the result is stored in ContentItems as a single
 * string.
 */
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.Web.BasePages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace PELVOTO.WebUI.Report.Customization.Day
{
    public class WorkStationPrint : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        public DateTime BeginDate;
        public DateTime EndDate;
        public string ContentItems { get; set; }
        protected HtmlTextArea HiddenField1;//回传汇总信息

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // DateTime.Parse throws when either query value is missing or is not a date, so
                // both begin and end must be supplied.
                BeginDate = DateTime.Parse(Request.QueryString["begin"]);
                EndDate = DateTime.Parse(Request.QueryString["end"]);
                InitializeData();
            }
        }

        public void InitializeData()
        {
            Hashtable ht = new Hashtable();
            // Sorting here fixes the row order, and with it the running numbers printed in the
            // first column.
            var dataList = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryWorkStationNo_TelneVia(BeginDate, EndDate).OrderBy(d => d.WorkstationNo).ToList();
            this.ContentItems = GetContentHtml(dataList).ToString();
        }

        /// <summary>
        /// 生成内容区域Html
        /// </summary>
        /// <param name="dataList">数据源</param>
        /// <returns></returns>

        private StringBuilder GetContentHtml(IList<VW_TelneVia_Park_Day_Query> dataList)
        {
            StringBuilder resultHtml = new StringBuilder();
            //生成内容区域Html
            int dbindex = 1;
            foreach (VW_TelneVia_Park_Day_Query dataModel in dataList)
            {
                // Only the workstation number is HTML-encoded; the other cells are written from
                // their ToString output, in the same column order as the totals row below.
                resultHtml.AppendFormat(""
                    + "<tr>"
                    + "<td>{0}</td>"
                    + "<td>{1}</td>"
                    + "<td>{2}</td>"
                    + "<td>{3}</td>"
                    + "<td>{4}</td>"
                    + "<td>{5}</td>"
                    + "<td>{6}</td>"
                    + "<td>{7}</td>"
                    + "<td>{8}</td>"
                    + "<td>{9}</td>"
                    + "<td>{10}</td>\r\n"
                    + "<td>{11}</td>"
                    + "</tr>",
                   dbindex, //序号
                   HttpUtility.HtmlEncode(Convert.ToString(dataModel.WorkstationNo)),
                   dataModel.ChargeDate, //结算日期
                   dataModel.Aeceivable.ToString(),
                   dataModel.Discount.ToString(),
                   dataModel.ScoreDiscount.ToString(),
                   dataModel.ShoppingBillDiscount.ToString(),
                   dataModel.Charge.ToString(),
                   dataModel.FreeCharge.ToString(), //免费停车
                   dataModel.DayCharge.ToString(), //白天停车
                   dataModel.NightCharge.ToString(), //夜晚停车
                   dataModel.Amount.ToString()    //总计
                    );
                dbindex++;
            }
            // In the totals row the workstation cell is empty and the date cell holds the label
            // passed through T. Sum over an empty list gives 0, so with no records a single row of
            // zeros is produced, numbered 1.
            resultHtml.AppendFormat(""
                    + "<tr>"
                    + "<td>{0}</td>"
                    + "<td>{1}</td>"
                    + "<td>{2}</td>"
                    + "<td>{3}</td>"
                    + "<td>{4}</td>"
                    + "<td>{5}</td>"
                    + "<td>{6}</td>"
                    + "<td>{7}</td>"
                    + "<td>{8}</td>"
                    + "<td>{9}</td>"
                    + "<td>{10}</td>\r\n"
                    + "<td>{11}</td>"
                    + "</tr>",
                   dbindex, //序号
                   "" ,
                   T("合计"),
                   dataList.Sum(l => l.Aeceivable).ToString(),
                   dataList.Sum(l => l.Discount).ToString(),
                   dataList.Sum(l => l.ScoreDiscount).ToString(),
                   dataList.Sum(l => l.ShoppingBillDiscount).ToString(),
                   dataList.Sum(l => l.Charge).ToString(),
                   dataList.Sum(l => l.FreeCharge).ToString(), //免费停车
                   dataList.Sum(l => l.DayCharge).ToString(), //白天停车
                   dataList.Sum(l => l.NightCharge).ToString(), //夜晚停车
                   dataList.Sum(l => l.Amount).ToString() //总计
                    );
            return resultHtml;
        }


    }
}
