/*
 * Supplies the bank payment gateway endpoints and timeouts from configuration, with each property
 * reading its key again on every access. URL properties fall back to a built-in address when the
 * key is empty or absent. Timeout properties read seconds and return milliseconds.
 */
using tordenia.Util;

namespace tordenia.UmsService.Boc
{
    public class BocConfig
    {
        public static string BocC2BPayUrl
        {
            get
            {
                string url = Config.Get("ums.boc.c2bpay.url");
                // Only a null or empty value falls back; a whitespace-only value is returned as
                // the URL.
                if (string.IsNullOrEmpty(url)) url = "https://ebspay.boc.cn/PGWPortal/B2CRecvOrder.do";
                return url;
            }
        }

        public static string BocPayQueryUrl
        {
            get
            {
                string url = Config.Get("ums.boc.payQuery.url");
                if (string.IsNullOrEmpty(url)) url = "https://ebspay.boc.cn/PGWPortal/QueryOrder.do";
                return url;
            }
        }

        public static string BocTradeQueryUrl
        {
            get
            {
                string url = Config.Get("ums.boc.tradeQuery.url");
                if (string.IsNullOrEmpty(url)) url = "https://ebspay.boc.cn/PGWPortal/QueryOrderTrans.do";
                return url;
            }
        }

        public static string BocRefundUrl
        {
            get
            {
                string url = Config.Get("ums.boc.refund.url");
                if (string.IsNullOrEmpty(url)) url = "https://ebspay.boc.cn/PGWPortal/RefundOrder.do";
                return url;
            }
        }

        /// <summary>
        /// Config.Get is called twice per access. The timeout defaults to 10 seconds and is
        /// returned multiplied by 1000, so a setting of "30" gives 30000 and an empty setting gives
        /// 10000.
        /// </summary>
        public static int BocC2BPayTimeOut
        {
            get
            {
                int time = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.boc.c2bpay.timeout")))
                    {
                        // A value that int.Parse rejects, such as "10s", throws into the empty
                        // catch, leaving time at 10 and returning 10000.
                        time = int.Parse(Config.Get("ums.boc.c2bpay.timeout"));
                    }
                }
                catch { }
                return time * 1000;
            }
        }

        /// <summary>
        /// Same parse-and-default rules as BocC2BPayTimeOut, under the payQuery key.
        /// </summary>
        public static int BocPayQueryTimeOut
        {
            get
            {
                int time = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.boc.payQuery.timeout")))
                    {
                        time = int.Parse(Config.Get("ums.boc.payQuery.timeout"));
                    }
                }
                catch { }
                return time * 1000;
            }
        }

        /// <summary>
        /// Same rules again for the tradeQuery key: seconds in, milliseconds out, 10000 on empty or
        /// unparsable input.
        /// </summary>
        public static int BocTradeQueryTimeOut
        {
            get
            {
                int time = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.boc.tradeQuery.timeout")))
                    {
                        time = int.Parse(Config.Get("ums.boc.tradeQuery.timeout"));
                    }
                }
                catch { }
                return time * 1000;
            }
        }
        
        /// <summary>
        /// Same rules for the refund key; a setting of "5" yields 5000.
        /// </summary>
        public static int BocRefundTimeOut
        {
            get
            {
                int time = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.boc.refund.timeout")))
                    {
                        time = int.Parse(Config.Get("ums.boc.refund.timeout"));
                    }
                }
                catch { }
                return time * 1000;
            }
        }
    }
}
