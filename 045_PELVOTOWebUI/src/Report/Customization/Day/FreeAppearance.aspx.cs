/*
 * Renders a day report of free charges as HTML table rows. The begin and end query-string values
 * bound the data fetch. The rows are sorted by WorkstationNo and written into ContentItems with a
 * running index, followed by a totals row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using PELVOTO.Common;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Report.Customization.Day
{
    public partial class FreeAppearance : TordeNia.Web.BasePages.PageBase
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginDate;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate;

        private string _contentItems = string.Empty;
        /// <summary>
        /// 台账列表
        /// </summary>
        public string ContentItems
        {
            get { return _contentItems; }
            set { _contentItems = value; }
        }

    
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // DateTime.Parse throws when begin or end is missing or not a parseable date, so
                // the page needs both parameters.
                BeginDate = DateTime.Parse(Request.QueryString["begin"]);
                EndDate = DateTime.Parse(Request.QueryString["end"]);
                InitializeData();
            }
        }

        public void InitializeData()
        {            
            var resultobj = new Hashtable();
            // The rows are sorted by WorkstationNo in memory after the fetch, which fixes both the
            // display order and the numbering.
            var dataList = VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryFree_TelneVia(BeginDate, EndDate).OrderBy(d => d.WorkstationNo).ToList();
            ContentItems = GetContentHtml(dataList).ToString();
        }

        //内容列表项
        private StringBuilder GetContentHtml(IList<PELVOTO.Entity.VW_TelneVia_Park_Day_Query> dataList)
        {
            StringBuilder tempBuilder = new StringBuilder();
            // Row numbers start at 1 and follow the sorted order.
            int index = 1;
            foreach (var l in dataList)
            {
                // Emits fifteen cells per row. Text fields are HTML-encoded, while dates and
                // amounts go through default formatting.
                tempBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>\r\n<td>{11}</td><td>{12}</td><td>{13}</td><td>{14}</td></tr>",
                   index, HttpUtility.HtmlEncode(Convert.ToString(l.WorkstationNo)), l.ChargeDate, l.ChargeDateTime, HttpUtility.HtmlEncode(Convert.ToString(l.SelfWorkstationNo)), HttpUtility.HtmlEncode(Convert.ToString(l.SelfOperName)), l.Aeceivable,     
                   l.Discount, l.ScoreDiscount, l.ShoppingBillDiscount, l.Charge, l.FreeCharge, l.DayCharge, l.NightCharge, HttpUtility.HtmlEncode(Convert.ToString(l.PayWorkstationNo)));
                index++;
            }
            // The label cell spans the first eleven columns, followed by the FreeCharge, DayCharge
            // and NightCharge totals and a blank cell under the pay workstation. For an empty
            // list, only this row appears, with zero sums.
            tempBuilder.AppendFormat("<tr><td colspan='11'>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td></td></tr>", T("合计"),
                                           dataList.Sum(l => l.FreeCharge), dataList.Sum(l => l.DayCharge), dataList.Sum(l => l.NightCharge));

            return tempBuilder;
        }
    }
}
