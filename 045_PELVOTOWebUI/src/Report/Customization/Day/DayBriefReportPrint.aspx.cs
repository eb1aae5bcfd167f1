/*
 * Builds a printable daily summary report for a date range taken from the query string. On the
 * first load, Page_Load parses the begin and end dates into public fields. InitializeData then
 * fetches one summary record per day through the business layer and sorts it by date.
 * GetContentHtml renders those records as HTML table rows, which are stored in ContentItems.
 * CurrencyUnit then fills the column captions from the configured currency unit and system
 * language. Postbacks skip all of this, so on them the dates, rows and captions keep their
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PELVOTO.Common;
using PELVOTO.Entity;
using PELVOTO.BLL;
using System.Text;


namespace PELVOTO.WebUI.Report.Customization.Day
{
    public class DayBriefReportPrint : TordeNia.Web.BasePages.PageBase
    {
        /// <summary>
        /// These are set only from the query string on the first load, and InitializeData reads
        /// both, so they must be assigned before it runs.
        /// </summary>
        public DateTime BeginDate;
        public DateTime EndDate;

        protected void Page_Load(object sender, EventArgs e)
        { 
    
            if (!IsPostBack)
            {
                // DateTime.Parse throws if the parameter is missing or is not a date, so the page
                // fails rather than showing an empty report. Parsing follows the server's current
                // culture.
                BeginDate = DateTime.Parse(Request.QueryString["begin"]);
                EndDate = DateTime.Parse(Request.QueryString["end"]);
                InitializeData();
                CurrencyUnit();
            }
        }
        /// <summary>
        /// 加载报表记录集
        /// </summary>
        public void InitializeData()
        {
            System.Collections.Hashtable conditionList = new System.Collections.Hashtable();

            // Rows are sorted by stat_date in ascending order, so the numbered rows built in
            // GetContentHtml run in date order whatever order DayBriefQuery returns them in.
            IList<VW_Park_Day_Brief_Query> reportList = PELVOTO.BLL.VW_Park_InOutDataList.Instance().DayBriefQuery(BeginDate, EndDate).OrderBy(d=>d.stat_date).ToList();
            // ContentItems receives finished HTML table rows, including the totals row, not the
            // record list itself.
            ContentItems = GetContentHtml(reportList).ToString();
        }

        /// <summary>
        /// 币种单位
        /// </summary>
        private void CurrencyUnit()
        {
            // Both settings are read from the first row of the first table of the returned data
            // set, so an empty result throws instead of falling back to a default.
            var currencyUnit = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();
            // The ItemValue text is inserted unchanged into every caption below.
            string strCurrencyUnit = currencyUnit.Tables[0].Rows[0]["ItemValue"].ToString();

            var systemLanguage = PELVOTO.BLL.Sys_InfoSet.Instance().GetSystemLanguage();
            string strLanguage = systemLanguage.Tables[0].Rows[0]["ItemValue"].ToString();
            // A value of "1" selects English captions and "0" selects Chinese ones. Any other
            // value matches neither branch and leaves every caption null.
            if (strLanguage=="1")
            {
                // Each caption puts the configured unit in parentheses after the label, so a unit
                // of "USD" gives "cash(USD)".
                CashCurrencyUnit = string.Format("cash({0})", strCurrencyUnit);
                FreeCurrencyUnit = string.Format("Free coupon denomination({0})", strCurrencyUnit);
                FreeChargeCurrencyUnit=string.Format("Free coupon deduction({0})", strCurrencyUnit);
                VipCurrencyUnit=string.Format("VIP card({0})", strCurrencyUnit);
                PhoneVipCurrencyUnit = string.Format("Mobile VIP time({0})", strCurrencyUnit);
                PhoneCurrencyUnit = string.Format("Mobile VIP Points({0})", strCurrencyUnit);
                WxCurrencyUnit=string.Format("Mobile WeChat({0})", strCurrencyUnit);
                ZfbCurrencyUnit=string.Format("Mobile Alipay({0})", strCurrencyUnit);
                PosCurrencyUnit=string.Format("POS pass({0})", strCurrencyUnit);
                GoFPosCurrency=string.Format("Pay first({0})", strCurrencyUnit);
                TotalPosCurrency = string.Format("Total amount({0})", strCurrencyUnit);
            }
            if (strLanguage=="0")
            {
                // These are the same eleven captions as the English branch, in the same order and
                // with the same unit suffix.
                CashCurrencyUnit = string.Format("现金({0})", strCurrencyUnit);
                FreeCurrencyUnit = string.Format("免费卷面额({0})", strCurrencyUnit);
                FreeChargeCurrencyUnit = string.Format("免费卷抵扣额({0})", strCurrencyUnit);
                VipCurrencyUnit = string.Format("VIP卡({0})", strCurrencyUnit);
                PhoneVipCurrencyUnit = string.Format("手机VIP时间({0})", strCurrencyUnit);
                PhoneCurrencyUnit = string.Format("手机VIP积分({0})", strCurrencyUnit);
                WxCurrencyUnit = string.Format("手机微信({0})", strCurrencyUnit);
                ZfbCurrencyUnit = string.Format("手机支付宝({0})", strCurrencyUnit);
                PosCurrencyUnit = string.Format("POS通({0})", strCurrencyUnit);
                GoFPosCurrency = string.Format("先行后付({0})", strCurrencyUnit);
                TotalPosCurrency = string.Format("金额合计({0})", strCurrencyUnit);
            }            
        }


        protected HtmlForm form1;
        protected HtmlTextArea HiddenField1;
        private string _ContentItems;

        /// <summary>
        /// 报表记录集
        /// </summary>
        public string ContentItems
        {
            get { return _ContentItems; }
            set { _ContentItems = value; }
        }

        private string _cashCurrencyUnit;//现金币种

        /// <summary>
        /// 现金币种
        /// </summary>
        public string CashCurrencyUnit
        {
            get { return _cashCurrencyUnit; }
            set { _cashCurrencyUnit = value; }
        }

        private string _freeCurrencyUnit;//免费卷币种

        /// <summary>
        /// 免费券币种
        /// </summary>
        public string FreeCurrencyUnit
        {
            get { return _freeCurrencyUnit; }
            set { _freeCurrencyUnit = value; }
        }

        private string _freeChargeCurrencyUnit;//免费券抵扣金额

        /// <summary>
        /// 免费券抵扣金额
        /// </summary>
        public string FreeChargeCurrencyUnit
        {
            get { return _freeChargeCurrencyUnit; }
            set { _freeChargeCurrencyUnit = value; }
        }

        private string _vipCurrencyUnit;//VIP卡币种

        /// <summary>
        /// VIP卡币种
        /// </summary>
        public string VipCurrencyUnit
        {
            get { return _vipCurrencyUnit; }
            set { _vipCurrencyUnit = value; }
        }

        private string _phoneVipCurrencyUnit;//手机VIP时间

        /// <summary>
        /// 手机VIP时间
        /// </summary>
        public string PhoneVipCurrencyUnit
        {
            get { return _phoneVipCurrencyUnit; }
            set { _phoneVipCurrencyUnit = value; }
        }

        private string _phoneCurrencyUnit;//手机积分

        /// <summary>
        /// 手机积分
        /// </summary>
        public string PhoneCurrencyUnit
        {
            get { return _phoneCurrencyUnit; }
            set { _phoneCurrencyUnit = value; }
        }

        private string _wxCurrencyUnit;//手机微信

        /// <summary>
        /// 手机微信
        /// </summary>
        public string WxCurrencyUnit
        {
            get { return _wxCurrencyUnit; }
            set { _wxCurrencyUnit = value; }
        }

        private string _zfbCurrencyUnit;//手机支付宝

        /// <summary>
        /// 手机支付宝
        /// </summary>
        public string ZfbCurrencyUnit
        {
            get { return _zfbCurrencyUnit; }
            set { _zfbCurrencyUnit = value; }
        }

        private string _posCurrencyUnit;//pos

        /// <summary>
        /// pos
        /// </summary>
        public string PosCurrencyUnit
        {
            get { return _posCurrencyUnit; }
            set { _posCurrencyUnit = value; }
        }
        private string _goFPosCurrency;//先行后付

        /// <summary>
        /// 先行后付
        /// </summary>
        public string GoFPosCurrency
        {
            get { return _goFPosCurrency; }
            set { _goFPosCurrency = value; }
        }
        private string _TotalPosCurrency;//金额合计
        /// <summary>
        /// 金额合计
        /// </summary>
        public string TotalPosCurrency
        {
            get { return _TotalPosCurrency; }
            set { _TotalPosCurrency = value; }
        }

        /// <summary>
        /// Writes one table row per record, holding a running number and fifteen values, then a
        /// final totals row with the same sixteen-cell layout. Cell order is fixed by the
        /// placeholders, so adding or moving a column means changing both format strings and both
        /// argument lists together.
        /// </summary>
        private StringBuilder GetContentHtml(IList<VW_Park_Day_Brief_Query> dataList)
        {
            StringBuilder strContent = new StringBuilder();
            // The counter starts at 1 and ends one past the last record, so the totals row takes
            // the next number. For example, three days give rows 1, 2 and 3 and a totals row
            // numbered 4.
            int i = 1;
            foreach (var data in dataList)
            {
                // Values are written with AppendFormat's default formatting, so dates and numbers
                // appear in the current culture's format.
                strContent.AppendFormat(@"<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>
<td>{11}</td><td>{12}</td><td>{13}</td><td>{14}</td><td>{15}</td></tr>", i, data.stat_date, data.cash, data.DiscountRate, data.Discount, data.ScoreDiscount, data.MobileTimeAmount, data.MobileScoreAmount, data.MobileWXAmount, data.MobileAlipayAmount, data.POSAmount,
                                    data.LastPaidAmount, data.SelfPayCount, data.InCount, data.OutCount, data.Total);
                i++;
            }
            // Every numeric column is summed over all records, including DiscountRate and the
            // count columns. The second cell holds the label returned by T("合计") instead of a
            // date. With an empty list this is the only row: it is numbered 1 and every sum is
            // zero.
            strContent.AppendFormat(@"<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{10}</td>
<td>{11}</td><td>{12}</td><td>{13}</td><td>{14}</td><td>{15}</td></tr>", i, T("合计"),   
                                    dataList.Sum(l=>l.cash)               
                                    ,dataList.Sum(l=>l.DiscountRate)                                             
                                    ,dataList.Sum(l=>l.Discount)                                            
                                    ,dataList.Sum(l => l.ScoreDiscount)                                          
                                    ,dataList.Sum(l => l.MobileTimeAmount)                                           
                                    ,dataList.Sum(l => l.MobileScoreAmount)                                      
                                    ,dataList.Sum(l => l.MobileWXAmount)                                            
                                    ,dataList.Sum(l => l.MobileAlipayAmount)                                            
                                    ,dataList.Sum(l => l.POSAmount)                                     
                                    ,dataList.Sum(l => l.LastPaidAmount)                
                                    ,dataList.Sum(l => l.SelfPayCount)                                  
                                    ,dataList.Sum(l => l.InCount)                               
                                    ,dataList.Sum(l => l.OutCount)                                        
                                    ,dataList.Sum(l => l.Total));
            // The builder is returned unconverted, and InitializeData turns it into the string it
            // stores.
            return strContent;
        }
    }
}
