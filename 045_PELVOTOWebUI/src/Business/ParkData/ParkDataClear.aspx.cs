/*
 * Supplies the data-clear page with a default seven-day query window and with e-invoice settings
 * read from Sys_InfoSet under the Parking group. Each integer setting is read lazily, at most once
 * per page instance. It falls back to a default when the item is missing, unparsable or not
 * positive. IsSearchFromTotal is read fresh on every access.
 */
using System;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.BLL;
using Newtonsoft.Json;

namespace PELVOTO.WebUI.Business.ParkData
{
    public partial class ParkDataClear : BasePage
    {
        /// <summary>
        /// Zero means not loaded yet; the getters treat any value of zero or below as unset.
        /// </summary>
        private int _maxOrderQtyInEveryEInvoince = 0;
        private int _einvoiceExpirationData = 0;

        public string BeginTime;
        public string EndTime;

        /// <summary>
        /// Static and uncached, so every access queries the setting. It returns true only when the
        /// value is exactly "1".
        /// </summary>
        public static bool IsSearchFromTotal
        {
            get
            {
                PELVOTO.Entity.Sys_InfoSet infoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "IsSearchFromTotal");
                return infoSet != null && "1".Equals(infoSet.ItemValue);
            }
        }

        /// <summary>
        /// 电子发票可开的过期日期：90天
        /// </summary>
        protected int EinvoiceExpirationData
        {
            get
            {
                // Example: an item value of "abc" makes int.Parse throw, the exception is
                // swallowed, and the getter returns 90. A value of "-3" also ends at 90.
                if (_einvoiceExpirationData <= 0)
                {
                    try
                    {
                        PELVOTO.Entity.Sys_InfoSet infoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "EinvoiceExpirationData");
                        if (infoSet != null && !string.IsNullOrEmpty(infoSet.ItemValue))
                        {
                            _einvoiceExpirationData = int.Parse(infoSet.ItemValue);
                        }
                    }
                    catch (Exception)
                    { 
                    }

                    if (_einvoiceExpirationData <= 0)
                    {
                        _einvoiceExpirationData = 90;
                    }
                }

                return _einvoiceExpirationData;
            }
        }

        protected int MaxOrderQtyInEveryEInvoince
        {
            get
            {
                if (_maxOrderQtyInEveryEInvoince <= 0)
                {
                    try
                    {
                        PELVOTO.Entity.Sys_InfoSet infoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "MaxOrderQtyInEveryEInvoince");
                        if (infoSet != null && !string.IsNullOrEmpty(infoSet.ItemValue))
                        {
                            _maxOrderQtyInEveryEInvoince = int.Parse(infoSet.ItemValue);
                        }
                    }
                    catch (Exception)
                    { 
                    }

                    if (_maxOrderQtyInEveryEInvoince <= 0)
                    {
                        // A default of 5 applies when the item is absent, empty, non-numeric or
                        // not positive.
                        _maxOrderQtyInEveryEInvoince = 5;
                    }
                }

                return _maxOrderQtyInEveryEInvoince;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            // The window runs from exactly seven days before now up to now, both as yyyy-MM-dd
            // HH:mm:ss strings.
            BeginTime = dt.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            EndTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
