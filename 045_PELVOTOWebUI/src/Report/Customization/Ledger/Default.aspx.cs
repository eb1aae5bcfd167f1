/*
 * Prepares the default time range and the localized, unit-suffixed column captions for a ledger
 * report. On the first request Page_Load sets beginTime and endTime to the start and end of the
 * current day as formatted strings, then calls CurrencyUnit. CurrencyUnit reads the currency unit
 * and the system language from the first row of two Sys_InfoSet queries. It then fills every
 * caption property with a label followed by the unit in parentheses. The properties are plain
 * auto-properties on the page instance, so each request that does not set them leaves them null.
 */
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.BLL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;

namespace PELVOTO.WebUI.Report.Customization.Ledger
{
    public class Default : BasePage
    {
        /// <summary>
        /// Lower bound of the default range, formatted as yyyy-MM-dd 00:00:00 for the current day;
        /// left null on postbacks.
        /// </summary>
        public string beginTime;
        /// <summary>
        /// Upper bound: the same day at 23:59:59, so the default range covers the whole of today.
        /// </summary>
        public string endTime;

        /// <summary>
        /// 实收现金
        /// </summary>      
        public string CashCurrencyUnit
        {
            // Like every caption below, this stays null unless the language setting is exactly "0"
            // or "1".
            get;
            set;
        }

        /// <summary>
        /// 免费券面额
        /// </summary>      
        public string FreeCurrencyUnit
        {
            get;
            set;
        }


        /// <summary>
        /// 免费券抵扣额
        /// </summary>      
        public string FreeChargeCurrencyUnit
        {
            // Kept separate from FreeCurrencyUnit so the coupon face value and the amount actually
            // deducted get their own captions, both carrying the same unit.
            get;
            set;
        }


        /// <summary>
        /// VIP卡
        /// </summary>      
        public string VipCurrencyUnit
        {
            get;
            set;
        }

        /// <summary>
        /// 手机VIP时间
        /// </summary>      
        public string PhoneVipCurrencyUnit
        {
            get;
            set;
        }

        /// <summary>
        /// 手机VIP积分
        /// </summary>      
        public string PhoneCurrencyUnit
        {
            // This and PhoneVipCurrencyUnit differ only as points versus time; in English mode
            // they become "Mobile VIP Points(…)" and "Mobile VIP time(…)".
            get;
            set;
        }




        /// <summary>
        /// 微信
        /// </summary>      
        public string WxCurrencyUnit
        {
            get;
            set;
        }


        /// <summary>
        /// 支付宝
        /// </summary>      
        public string ZfbCurrencyUnit
        {
            get;
            set;
        }




        /// <summary>
        /// POS通
        /// </summary>      
        public string PosCurrencyUnit
        {
            get;
            set;
        }


        /// <summary>
        /// 先行后付
        /// </summary>      
        public string GoFPosCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 金额合计
        /// </summary>      
        public string TotalPosCurrency
        {
            // The total caption gets the same unit suffix as the individual payment captions, so
            // the parts and the sum read in one unit.
            get;
            set;
        }

        /// <summary>
        /// 支付
        /// </summary>      
        public string PayCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 场内支付宝
        /// </summary>      
        public string ZfbInCurrency
        {
            // This caption and the In* captions after it are the in-field (场内) counterparts of the
            // Out* exit captions further down; both sets use the same unit.
            get;
            set;
        }

        /// <summary>
        /// 场内现金
        /// </summary>      
        public string InCashCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 银行电子
        /// </summary>      
        public string InBankDCurrency
        {
            get;
            set;
        }
        /// <summary>
        /// 银行卡
        /// </summary>      
        public string InBnakCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 储值卡
        /// </summary>      
        public string InCardCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 其他
        /// </summary>      
        public string InOtherCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 微信
        /// </summary>      
        public string OutWxCurrency
        {
            // Out* captions carry the 出口 prefix in Chinese mode and "Export" in English mode.
            get;
            set;
        }

        /// <summary>
        /// 出口支付宝
        /// </summary>      
        public string OutZfbCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 出口现金
        /// </summary>      
        public string OutCashCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 银行电子
        /// </summary>      
        public string OutDBankCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 银行卡
        /// </summary>      
        public string OutBankCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 储值卡
        /// </summary>      
        public string OutCardCurrency
        {
            get;
            set;
        }

        /// <summary>
        /// 其他
        /// </summary>      
        public string OutOtherCurrency
        {
            get;
            set;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Built from DateTime.Now with a fixed time part, so the server's clock and time
                // zone decide which day is shown.
                beginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                // Runs only on the first request; on a postback the captions are not rebuilt here.
                CurrencyUnit();   //单位设置
            }
        }

        //单位设置调用方法
        private void CurrencyUnit()
        {
            #region 单位设置方法


            // Only the first row is read, and an empty result makes Rows[0] throw, so the unit
            // setting must exist.
            DataSet ds = PELVOTO.BLL.Sys_InfoSet.Instance().GetCurrencyUnit();  //根据条件调用方法判断单位是元，角，和分
            // The unit text is inserted verbatim. For example, a unit of 元 makes the cash caption
            // "现金(元)" in Chinese mode or "cash(元)" in English mode.
            string itme = ds.Tables[0].Rows[0]["ItemValue"].ToString();
            // The same first-row rule applies to the language setting.
            DataSet dt = PELVOTO.BLL.Sys_InfoSet.Instance().GetSystemLanguage();   //根据条件调用方法判断单位用何种语言
            // Compared as text below, so surrounding whitespace or any other code leaves every
            // caption null.
            string language = dt.Tables[0].Rows[0]["ItemValue"].ToString();
            // "1" selects the English captions; any other value skips this block.
            if (language == "1")
            {
                CashCurrencyUnit = string.Format("cash({0})", itme);
                FreeCurrencyUnit = string.Format("Free coupon denomination({0})", itme);
                FreeChargeCurrencyUnit = string.Format("Free coupon deduction({0})", itme);
                VipCurrencyUnit = string.Format("VIP card({0})", itme);
                PhoneVipCurrencyUnit = string.Format("Mobile VIP time({0})", itme);
                PhoneCurrencyUnit = string.Format("Mobile VIP Points({0})", itme);
                WxCurrencyUnit = string.Format("Mobile WeChat({0})", itme);
                ZfbCurrencyUnit = string.Format("Mobile Alipay({0})", itme);
                PosCurrencyUnit = string.Format("POS pass({0})", itme);
                GoFPosCurrency = string.Format("Pay first({0})", itme);
                TotalPosCurrency = string.Format("Total amount({0})", itme);
                PayCurrency = string.Format("Pay({0})", itme);
                ZfbInCurrency = string.Format("Alipay({0})", itme);
                InCashCurrency = string.Format("Cash on the floor({0})", itme);
                InBankDCurrency = string.Format("On-site banking electronics({0})", itme);
                InBnakCurrency = string.Format("On-site bank card({0})", itme);
                InCardCurrency = string.Format("Stored Value Card({0})", itme);
                InOtherCurrency = string.Format("Other in the field({0})", itme);
                OutWxCurrency = string.Format("Export WeChat Pay({0})", itme);
                OutZfbCurrency = string.Format("Export Alipay({0})", itme);
                OutCashCurrency = string.Format("Export cash({0})", itme);
                OutDBankCurrency = string.Format("Export Bank Electronics({0})", itme);
                OutBankCurrency = string.Format("Export bank card({0})", itme);
                OutCardCurrency = string.Format("Export Stored Value Card({0})", itme);
                OutOtherCurrency = string.Format("Export other({0})", itme);
            }
            // A separate if rather than else; because the two values exclude each other, at most
            // one block assigns the captions, and neither does for any other value.
            if (language == "0")
            {
                CashCurrencyUnit = string.Format("现金({0})", itme);
                FreeCurrencyUnit = string.Format("免费券面额({0})", itme);
                FreeChargeCurrencyUnit = string.Format("免费券抵扣额({0})", itme);
                VipCurrencyUnit = string.Format("VIP卡({0})", itme);
                PhoneVipCurrencyUnit = string.Format("手机VIP时间({0})", itme);
                PhoneCurrencyUnit = string.Format("手机VIP积分({0})", itme);
                WxCurrencyUnit = string.Format("手机微信({0})", itme);
                ZfbCurrencyUnit = string.Format("手机支付宝({0})", itme);
                PosCurrencyUnit = string.Format("POS通({0})", itme);
                GoFPosCurrency = string.Format("先行后付({0})", itme);
                TotalPosCurrency = string.Format("金额合计({0})", itme);
                PayCurrency = string.Format("支付({0})", itme);
                ZfbInCurrency = string.Format("场内支付宝({0})", itme);
                InCashCurrency = string.Format("场内现金({0})", itme);
                InBankDCurrency = string.Format("场内银行电子({0})", itme);
                InBnakCurrency = string.Format("场内银行卡({0})", itme);
                InCardCurrency = string.Format("场内储值卡({0})", itme);
                InOtherCurrency = string.Format("场内其他({0})", itme);
                OutWxCurrency = string.Format("出口微信支付({0})", itme);
                OutZfbCurrency = string.Format("出口支付宝({0})", itme);
                OutCashCurrency = string.Format("出口现金({0})", itme);
                OutDBankCurrency = string.Format("出口银行电子({0})", itme);
                OutBankCurrency = string.Format("出口银行卡({0})", itme);
                OutCardCurrency = string.Format("出口储值卡({0})", itme);
                OutOtherCurrency = string.Format("出口其他({0})", itme);
            }

            #endregion
        }
    }

}
