// Written for the build: the settings the cash page (Payment/SeparateCashPayment.TicketsAndCoinChange) reads for the e-invoice and the
// no-ticket report, from the kiosk's settings table as the other getters read theirs; a failed read gives none.
using System;
using Newtonsoft.Json;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI
{
    public partial class ConfigHelper
    {
        private static string Setting(string key)
        {
            try
            {
                return new ServiceFactory().CreateDataService().GetTouchAppSetting(key);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>发票图片保存目录 (empty: the invoice QR is neither saved nor pushed)</summary>
        public string GetInvoicePath() { return Setting("InvoicePath"); }

        /// <summary>The setting's JSON as an address pair ({"ip":"..","bakip":".."}); null when it is not set.</summary>
        public Optimize_String GetConfigValue(string key)
        {
            var json = Setting(key);
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<Optimize_String>(json);
        }

        /// <summary>无票上报地址</summary>
        public string GetOptimizeUrl() { return Setting("OptimizeUrl"); }

        /// <summary>无票上报签名密钥</summary>
        public string GetOptimizeKey() { return Setting("OptimizeKey"); }
    }

    /// <summary>A server address and its backup, as the Optimize_String setting holds them.</summary>
    public class Optimize_String
    {
        public string ip { get; set; }
        public string bakip { get; set; }
    }
}
