using System.Collections.Generic;
using tordenia.UmsService.BCM;
using tordenia.Util;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// 工商银行开放平台工具: the gateway address, and the ordered sign text, RSA2 signature and form data,
    /// built as for the BCM open gateway (BcmTradeUtil), which follows the same rules.
    /// </summary>
    public class ICBCTradeUti
    {
        /// <summary>
        /// 工行开放平台网关地址 (setting icbc.pay.url)
        /// </summary>
        public static string IcbcPayUrl
        {
            get
            {
                string url = Config.Get("icbc.pay.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://gw.open.icbc.com.cn";
                }
                return url;
            }
        }

        public static string BuildOrderedSignStr(string path, Dictionary<string, string> param)
        {
            return BcmTradeUtil.BuildOrderedSignStr(path, param);
        }

        public static string signWithRSASHA256(string content, string privateKey, string charset)
        {
            return BcmTradeUtil.SignWithRSASHA256(content, privateKey, charset);
        }

        public static string GetData(Dictionary<string, string> uploadData)
        {
            return BcmTradeUtil.GetData(uploadData);
        }
    }
}
