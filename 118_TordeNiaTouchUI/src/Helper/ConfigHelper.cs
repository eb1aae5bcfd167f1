// Written for the build: the program-settings reader (App.config appSettings) the cash page names Helper.ConfigHelper,
// for the station and invoice-issuer values of the e-invoice.
using System.Configuration;

namespace TordeNia.Touch.UI.Helper
{
    public class ConfigHelper
    {
        private static readonly ConfigHelper Instance = new ConfigHelper();

        public static ConfigHelper GetInstance() { return Instance; }

        public string GetConfigValue(string key) { return ConfigurationManager.AppSettings[key]; }

        /// <summary>开票方编号</summary>
        public string GetCommentID() { return GetConfigValue("CommentID"); }

        /// <summary>发票代码</summary>
        public string GetInvoiceCodeId() { return GetConfigValue("InvoiceCodeId"); }
    }
}
