/*
 * Builds the HTML table rows of a per-operator ledger report for the dates given in the "begin"
 * and "end" query strings. On the first request Page_Load parses both dates. InitializeData then
 * fetches the day-query rows from the business layer, sorts them by OperName and renders them
 * through GetContentHtml into ContentItems. Each data row gets a running number and thirteen
 * cells, and one totals row follows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PELVOTO.Business;
using TordeNia.Web.BasePages;


namespace PELVOTO.WebUI.Report.Customization.Ledger
{
    public class LedgerLaster : PageBase
    {
        public DateTime BeginDate, EndDate;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlTextArea HiddenField1;

        private string strContentItems;
        /// <summary>
        /// The rendered &lt;tr&gt; markup is set only through InitializeData, which Page_Load calls
        /// on the first request alone.
        /// </summary>
        public string ContentItems
        {
            get { return strContentItems; }
            set { strContentItems = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // DateTime.Parse throws when either parameter is missing or is not a date, so
                // every first request must carry both.
                BeginDate = DateTime.Parse(Request.QueryString["begin"]);
                EndDate = DateTime.Parse(Request.QueryString["end"]);

                InitializeData();
            }
        }

        public void InitializeData()
        {
            Hashtable qht = new Hashtable();
            var jingying = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryOperName_TelneVia(BeginDate, EndDate);
            var dataList = jingying.OrderBy(d => d.OperName).ToList();
            ContentItems = GetContentHtml(dataList).ToString();
        }

        private StringBuilder GetContentHtml(IList<PELVOTO.Entity.VW_TelneVia_Park_Day_Query> dataList)
        {
            StringBuilder strb = new StringBuilder();
            int rowNo = 1;
            foreach (var item in dataList)
            {
                // Only OperName is HTML-encoded; the other values are written with their default
                // string formatting.
                strb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td>" +
                    "<td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n" +
                    "<td>{11}</td><td>{12}</td></tr>",
                      rowNo, System.Web.HttpUtility.HtmlEncode(Convert.ToString(item.OperName)), item.ChargeDate, item.Aeceivable,item.Discount, item.ScoreDiscount, 
                       item.ShoppingBillDiscount, item.Charge, item.FreeCharge, item.DayCharge, item.NightCharge,item.Amount,item.DZPay);
                // After the loop rowNo is the data count plus one, so with three data rows
                // numbered 1 to 3 the totals row gets number 4.
                rowNo++;
            }
            //合计
            strb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td>" +
                "<td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n" +
                    "<td>{11}</td><td>{12}</td></tr>",
                      rowNo, "", T("合计"),
                      dataList.Sum(l => l.Aeceivable),
                      dataList.Sum(l => l.Discount),
                      dataList.Sum(l => l.ScoreDiscount),
                      dataList.Sum(l => l.ShoppingBillDiscount),
                      dataList.Sum(l => l.Charge),
                      dataList.Sum(l => l.FreeCharge),
                      dataList.Sum(l => l.DayCharge),
                      dataList.Sum(l => l.NightCharge),
                       dataList.Sum(l => l.Amount),
                       dataList.Sum(l => l.DZPay));
            // With an empty list the output is only the totals row, numbered 1, with every sum
            // zero; that row leaves the operator cell blank and puts the translated label in the
            // date column.
            return strb;
        }
    }
}
