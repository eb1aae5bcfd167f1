/*
 * Static properties that read bank settings through Config.Get on every access, with nothing
 * cached, and fall back to built-in values when a setting is empty. MerPtcId returns a placeholder
 * id. The two URL properties return default endpoints. The three timeouts read seconds and return
 * milliseconds, defaulting to 5 seconds.
 */
using tordenia.Util;
using System;

namespace tordenia.UmsService.BCM
{
    public class BcmBankConfig
    {
        public static string MerPtcId
        {
            get
            {
                string MerPtcId = "YOUR_MER_PTC_ID";
                try
                {
                    // Config.Get runs twice, once to test and once to return. Any exception from
                    // it yields the placeholder.
                    if (!String.IsNullOrEmpty(Config.Get("bcmbank.merptcid")))
                    {
                        return Config.Get("bcmbank.merptcid");
                    }
                    return MerPtcId;
                }
                catch
                {
                    return MerPtcId;
                }
            }
        }
        public static string BcmTradeUrl
        {
            get
            {
                // This property has no try/catch, so an exception from Config.Get reaches the
                // caller, unlike MerPtcId.
                string url = Config.Get("bcmpay.server.url");
                if (String.IsNullOrEmpty(url))
                {
                    url = "https://mapi.95559.com.cn/mapi/pay";
                }
                return url;
            }
        }
        public static string BcmQueryUrl
        {
            get
            {
                string url = Config.Get("bcmpay.query.url");
                if (String.IsNullOrEmpty(url))
                {
                    url = "https://mapi.95559.com.cn/mapi/interface";
                }
                return url;
            }
        }
        public static int BcmC2BPayTimeOut
        {
            get
            {
                int defTimeOut = 5;
                try
                {
                    // A configured "8" gives 8000. A non-numeric value makes Int32.Parse throw,
                    // which is swallowed, leaving 5 and returning 5000.
                    if (!String.IsNullOrEmpty(Config.Get("ums.bcm.c2bpay.timeout")))
                    {
                        defTimeOut = Int32.Parse(Config.Get("ums.bcm.c2bpay.timeout"));
                    }
                }
                catch (Exception e1)
                {
                }
                // The setting is in seconds. A value above 2147483 pushes the product past the int
                // range.
                return 1000 * defTimeOut;
            }
        }
        public static int BcmB2CPayTimeOut
        {
            get
            {
                int defTimeOut = 5;
                try
                {
                    // Same rule as the C2B timeout, read from its own key. An unset or unparsable
                    // value returns 5000.
                    if (!String.IsNullOrEmpty(Config.Get("ums.bcm.b2cpay.timeout")))
                    {
                        defTimeOut = Int32.Parse(Config.Get("ums.bcm.b2cpay.timeout"));
                    }
                }
                catch (Exception e1)
                {
                }
                return 1000 * defTimeOut;
            }
        }
        public static int BcmRefundTimeOut
        {
            get
            {
                int defTimeOut = 5;
                try
                {
                    // Same rule for refunds. For example, "30" returns 30000.
                    if (!String.IsNullOrEmpty(Config.Get("ums.bcm.refund.timeout")))
                    {
                        defTimeOut = Int32.Parse(Config.Get("ums.bcm.refund.timeout"));
                    }
                }
                catch (Exception e1)
                {
                }
                return 1000 * defTimeOut;
            }
        }
    }     
}
