/*
 * Builds the table body for a printable stored-card charge detail report from a JSON filter in the
 * request. On first load, each decoded filter row becomes a search object and is passed to the
 * business layer. The matching records are turned into HTML table rows, and the markup string is
 * kept in ContentItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using TordeNia.Web.BasePages;
using TordeNia.CardSystem.Function.Utils;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Report.Customization.Charge
{
	public partial class StoredCardChargeDetailPrint : PageBase
	{
		/// <summary>
		/// Holds the generated row markup; it stays null until InitializeData assigns it.
		/// </summary>
		private string _contentItems;

		/// <summary>
		/// 内容项
		/// </summary>
		public string ContentItems
		{
			get { return _contentItems; }
			set { _contentItems = value; }
		}

		#region 页面加载事件

		/// <summary>
		/// 页面加载事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			// The rows are built only on the first request, not on postbacks.
			if (!IsPostBack)
			{
				this.InitializeData();
			}
		}

		/// <summary>
		/// 初始化数据
		/// </summary>
		public void InitializeData()
		{
			string strFilter = Request["filter"];
			
			// The filter is expected to decode to a JSON array of objects, each read as a
			// Hashtable keyed by field name.
			ArrayList _val = (ArrayList)JSON.Decode(strFilter);

			foreach (Hashtable row in _val)
			{
				Park_StoredCardChargeInfo searchInfo = new Park_StoredCardChargeInfo();

				// Keys that are missing or blank are skipped, so those criteria stay unset on the
				// search object.
				if (row["licenseNo"] != null && row["licenseNo"].ToString() != "")
				{
					searchInfo.LicenseNo = Convert.ToString(row["licenseNo"]);
				}
				if (row["yearMonthStart"] != null && row["yearMonthStart"].ToString() != "")
				{
					// Only the year and month are kept, so any day or time in the input is
					// dropped.
					searchInfo.YearMonthStart = Convert.ToDateTime(row["yearMonthStart"]).ToString("yyyyMM");
				}
				if (row["yearMonthEnd"] != null && row["yearMonthEnd"].ToString() != "")
				{
					searchInfo.YearMonthEnd = Convert.ToDateTime(row["yearMonthEnd"]).ToString("yyyyMM");
				}
				if (row["inDateTimeStart"] != null && row["inDateTimeStart"].ToString() != "")
				{
					searchInfo.InDateTimeStart = Convert.ToDateTime(row["inDateTimeStart"]);
				}
				if (row["inDateTimeEnd"] != null && row["inDateTimeEnd"].ToString() != "")
				{
					searchInfo.InDateTimeEnd = Convert.ToDateTime(row["inDateTimeEnd"]);
				}
				if (row["chargeDateTimeStart"] != null && row["chargeDateTimeStart"].ToString() != "")
				{
					searchInfo.ChargeDateTimeStart = Convert.ToDateTime(row["chargeDateTimeStart"]);
				}
				if (row["chargeDateTimeEnd"] != null && row["chargeDateTimeEnd"].ToString() != "")
				{
					searchInfo.ChargeDateTimeEnd = Convert.ToDateTime(row["chargeDateTimeEnd"]);
				}

				int totalRecord = 0;

				// Asking for page 1 with a page size of Int32.MaxValue returns every matching
				// record in one page.
				IList<Park_StoredCardChargeInfo> infoList = PELVOTO.BLL.Park_StoredCardChargeInfo.Instance().GetList(Int32.MaxValue, 1, searchInfo, ref totalRecord);

				this.ContentItems = this.GetContentHtml(infoList).ToString();
			}
		}
		#endregion

		#region 辅助方法

		/// <summary>
		/// 获取表格中的tbody的html字符
		/// </summary>
		/// <returns></returns>
		private StringBuilder GetContentHtml(IList<Park_StoredCardChargeInfo> dataList)
		{
			StringBuilder htmlBuilder = new StringBuilder();

			// The row counter starts at 1 and also numbers the totals row after the loop.
			int number = 1;
			
			foreach (Park_StoredCardChargeInfo item in dataList)
			{
				// The text fields are HTML-encoded before they go into the markup; the numeric and
				// date values are written as they are formatted.
				htmlBuilder.AppendFormat("<tr><td>{0}</td><td style='text-align:left;'>{1}</td><td style='text-align:left;'>{2}</td><td>{3}</td><td style='text-align:center;'>{4}</td><td style='text-align:center;'>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td style='text-align:left;'>{10}</td></tr>",
								number,
								HttpUtility.HtmlEncode(item.LicenseNo),
                                HttpUtility.HtmlEncode(item.YearMonth),
								item.Credit,
                                item.InDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                item.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
								item.Amount,
								item.BeforeCredit,
								item.PayAmount,
								item.AfterCredit,
                                HttpUtility.HtmlEncode(item.Remarks)
								);

				number++;
			}
			// After the loop, number equals the record count plus one, so three records give a
			// totals row numbered 4. An empty list gives only this row, numbered 1 with zero sums.
			htmlBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td></tr>",
											number,
											"",
											T("合计"),
											dataList.Sum(l => l.Credit),
											"",
                                            "",
											dataList.Sum(l => l.Amount),
											"",
											dataList.Sum(l => l.PayAmount),
											"",
                                            ""
                                            );

			return htmlBuilder;
		}
		#endregion
	}
}
