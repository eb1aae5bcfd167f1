/*
 * Sets a seven-day default query window when the page loads, and reads three Parking settings from
 * Sys_InfoSet. The two numeric settings are cached per page instance, and each has a positive
 * default.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.Business;
using PELVOTO.Common;
using TordeNia.CardSystem.Role.WebUI;

using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkToll.ParkEInvoice
{
    public partial class PaidOrderList : BasePage
    {
        public string BeginTime;
        public string EndTime;

        //判断是否从total_order表查询
        public static bool IsSearchFromTotal
        {
            get
            {
                var setInfo = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "IsSearchFromTotal");
                // Only the exact text "1" turns the flag on. A missing row or any other value,
                // such as "true", reads as false, and the setting is read again on every access.
                return setInfo != null && "1".Equals(setInfo.ItemValue);
            }
        }

        /// <summary>
        /// Zero means not loaded yet. The getter stores the resolved value here, so later reads in
        /// the same page instance skip the lookup.
        /// </summary>
        private int _maxOrderQtyInEveryEInvoince = 0;

        protected int MaxOrderQtyInEveryEInvoince
        {
            get
            {
                if (_maxOrderQtyInEveryEInvoince > 0)
                    return _maxOrderQtyInEveryEInvoince;
                try
                {
                    var maxOrder = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "MaxOrderQtyInEveryEInvoince");
                    if (maxOrder != null && !string.IsNullOrEmpty(maxOrder.ItemValue))
                    {
                        // Int32.Parse throws on text like "5a" or on out-of-range numbers. The
                        // empty catch swallows that, and the field stays 0.
                        _maxOrderQtyInEveryEInvoince = Int32.Parse(maxOrder.ItemValue);
                    }
                }
                catch (Exception)
                {
                }

                // Zero or negative values, such as "0" or "-3", fall back to 5, so the cached
                // value is always positive.
                if (_maxOrderQtyInEveryEInvoince <= 0)
                    _maxOrderQtyInEveryEInvoince = 5;

                return _maxOrderQtyInEveryEInvoince;
            }
        }

        private int _einvoiceExpirationData = 0;

        protected int EinvoiceExpirationData
        {
            get
            {
                if (_einvoiceExpirationData > 0)
                    return _einvoiceExpirationData;
                try
                {
                    var expiration = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "EinvoiceExpirationData");
                    if (expiration != null && !string.IsNullOrEmpty(expiration.ItemValue))
                    {
                        _einvoiceExpirationData = Int32.Parse(expiration.ItemValue);
                    }
                }
                catch (Exception)
                {
                }

                // Same fallback as the order cap: a missing, unparsable or non-positive value
                // becomes 90.
                if (_einvoiceExpirationData <= 0)
                    _einvoiceExpirationData = 90;

                return _einvoiceExpirationData;
            }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reading DateTime.Now once keeps both bounds from one instant, so the begin is
            // exactly seven days before the end, down to the second.
            DateTime dt = DateTime.Now;          
            BeginTime = dt.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            EndTime = dt.ToString("yyyy-MM-dd HH:mm:ss"); 
        }
    }
}
