/*
 * Builds the HTML rows of a per-operator daily charge report for a date range taken from the query
 * string. On the first request, Page_Load parses begin and end into BeginDate and EndDate, then
 * calls InitializeData. InitializeData fetches the rows for that range, sorts them by OperName,
 * and stores the markup from GetContentHtml in ContentItems. GetContentHtml writes one numbered
 * row per record, followed by a row that sums each amount column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PELVOTO.Entity;
using TordeNia.Web.BasePages;

namespace PELVOTO.WebUI.Report.Customization.Day
{
    public partial class OperName : PageBase
    {
        public string ContentItems { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginDate;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                // DateTime.Parse throws when begin or end is missing or not a valid date, so both
                // query values are required.
                BeginDate = DateTime.Parse(Request.QueryString["begin"]);
                EndDate = DateTime.Parse(Request.QueryString["end"]);
                InitializeData();
            }
        }
        public void InitializeData()
        {
            var Dict = new Hashtable();

            var filterDataList = BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryOperName_TelneVia(BeginDate, EndDate);
            // OrderBy is a stable sort, so rows that share an OperName keep the order the business
            // layer returned them in.
            var dataList = filterDataList.OrderBy(d => d.OperName).ToList();

            ContentItems = this.GetContentHtml(dataList).ToString();
        }
        private StringBuilder GetContentHtml(IList<VW_TelneVia_Park_Day_Query> dataList)
        {
            var report = new StringBuilder();
            // Row numbers start at 1. After the loop, i is one past the last data row (4 after
            // three rows), and that value numbers the totals row.
            int i = 1;
            foreach (var item in dataList)
            {
                // The two text columns are HTML-encoded, while the twelve amount columns are
                // written with their default formatting.
                report.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n<td>{11}</td><td>{12}</td><td>{13}</td></tr>",
                    i,HttpUtility.HtmlEncode(Convert.ToString(item.OperName)),HttpUtility.HtmlEncode(Convert.ToString(item.ChargeDate)),item.Aeceivable,item.Discount,item.ScoreDiscount,item.ShoppingBillDiscount,item.Charge,item.FreeCharge,item.DayCharge,item.NightCharge,item.Amount,item.DZPay,item.Cash);
                i++;
            }

            // Totals row with an empty second cell. When the list is empty, every Sum is 0 and
            // this row is numbered 1.
            report.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n<td>{11}</td><td>{12}</td><td>{13}</td></tr>",
                        i, "", T("合计"),
                        dataList.Sum(l => l.Aeceivable),
                        dataList.Sum(l => l.Discount),
                        dataList.Sum(l => l.ScoreDiscount),
                        dataList.Sum(l => l.ShoppingBillDiscount),
                        dataList.Sum(l => l.Charge),
                        dataList.Sum(l => l.FreeCharge),
                        dataList.Sum(l => l.DayCharge),
                        dataList.Sum(l => l.NightCharge),
                        dataList.Sum(l => l.Amount),
                        dataList.Sum(l => l.DZPay),
                        dataList.Sum(l => l.Cash));
            return report;
        }
    }
}
