/*
 * Builds a per-day report of inbound and outbound amounts split by payment kind. On first load
 * only, Page_Load reads the begin and end dates from the query string. InitializeData then fetches
 * and sorts the day rows and renders them into ContentItems as HTML table rows, and CurrencyUnit
 * fills the currency labels. The page markup reads these public properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI.HtmlControls;

using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.Web.BasePages;

namespace PELVOTO.WebUI.Report.Customization.Day
{
    public class DayDalroVia : PageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlTextArea HiddenField1;

        /// <summary>
        /// Holds raw HTML table rows built by GetContentHtml. It stays null on postbacks because it
        /// is filled only on the first load.
        /// </summary>
        public string ContentItems { get; set; }

        public DateTime BeginDate;
        public DateTime EndDate;

        public string CurrencyUnitType
        {
            get;
            set;
        }

        public string PayCurrencyUnit { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // DateTime.Parse throws when "begin" or "end" is missing or unparseable, so the
                // page cannot load without both values.
                BeginDate = DateTime.Parse(Request.QueryString["begin"]);
                EndDate = DateTime.Parse(Request.QueryString["end"]);

                InitializeData();

                CurrencyUnit();

            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitializeData()
        {
            Hashtable htb = new Hashtable();

            var dates = PELVOTO.BLL.VW_Park_InOutDataList.Instance().DayDalroVia(BeginDate, EndDate);
            // Rows are sorted by stat_date so that the row numbers and table order follow the
            // calendar.
            var list = dates.OrderBy(d => d.stat_date).ToList();
            ContentItems = GetContentHtml(list).ToString();
        }


        private void CurrencyUnit()
        {
            CurrencyUnitType = "开票金额(元)";
            var sets = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            // This reads ItemValue from the first row of the first table. If GetCurrencyUnit
            // returns no rows, indexing throws and page load fails.
            string currency = sets.Tables[0].Rows[0]["ItemValue"].ToString();
            CurrencyUnitType = string.Format("({0})", currency);
            PayCurrencyUnit = string.Format("PAY({0})", currency);
        }

        /// <summary>
        /// 组合Html
        /// </summary>
        private StringBuilder GetContentHtml(IList<VW_Park_Day_DalroVia> dataList)
        {
            StringBuilder sb = new StringBuilder();
            int i = 1;
            foreach (var v in dataList)
            {
                sb.AppendFormat("<tr><td nowrap>{0}</td><td nowrap>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n"
                    + "<td>{11}</td><td>{12}</td><td>{13}</td><td>{14}</td><td>{15}</td></tr>", i, v.stat_date, v.InWX, v.InZFB, v.InXJ, v.InYHDZ, v.InYHK, v.InCZK, v.InQT, v.OutWX, v.OutZFB, v.OutXJ, v.OutYHDZ, v.OutYHK, v.OutCZK, v.OutQT);
                i++;
            }
            // The totals row is always appended. With an empty list, every sum is zero, and the
            // label comes from T so it follows the page's translation.
            sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n"
                    + "<td>{11}</td><td>{12}</td><td>{13}</td><td>{14}</td><td>{15}</td></tr>", "", T("合计"), dataList.Sum(l => l.InWX), dataList.Sum(l => l.InZFB), dataList.Sum(l => l.InXJ), dataList.Sum(l => l.InYHDZ), dataList.Sum(l => l.InYHK), dataList.Sum(l => l.InCZK), dataList.Sum(l => l.InQT), dataList.Sum(l => l.OutWX), dataList.Sum(l => l.OutZFB), dataList.Sum(l => l.OutXJ), dataList.Sum(l => l.OutYHDZ), dataList.Sum(l => l.OutYHK), dataList.Sum(l => l.OutCZK), dataList.Sum(l => l.OutQT));
            return sb;
        }
    }
}
