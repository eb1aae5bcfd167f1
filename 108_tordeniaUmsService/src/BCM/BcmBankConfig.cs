/*
 * Supplies the bank's settings as static properties. Each property reads Config on every access
 * and falls back to a built-in default when the key is empty. The three timeout properties are
 * configured in seconds and returned in milliseconds, ready to pass as HTTP timeouts.
 * BcmTradeBusiness reads the trade URL, the query URL and the B2C timeout from here.
 */
using System;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 中国交通银行参数配置
    /// </summary>
    public class BcmBankConfig
    {
        /// <summary>
        /// 中国交通银行参与者商户代码
        /// </summary>
        public static string MerPtcId
        {
            get
            {
                string bcmpay_merptcid = "YOUR_MER_PTC_ID";
                // Any exception while reading the key is swallowed, and the default identifier is
                // returned instead.
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("bcmbank.merptcid")))
                    {
                        return Config.Get("bcmbank.merptcid");
                    }
                    else
                    {
                        return bcmpay_merptcid;
                    }
                }
                catch
                {
                    return bcmpay_merptcid;
                }
            }
        }

        /// <summary>
        /// 中国交通银行交易访问链接
        /// </summary>
        public static string BcmTradeUrl
        {
            get
            {
                // Unlike MerPtcId, there is no catch here, so an exception from Config.Get reaches
                // the caller; only a null or empty value switches to the default.
                string url = Config.Get("bcmpay.server.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://open.bankcomm.com";
                }
                return url;
            }
        }

        /// <summary>
        /// 中国交通银行交易访问链接
        /// </summary>
        public static string BcmQueryUrl
        {
            get
            {
                string url = Config.Get("bcmpay.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://mapi.95559.com.cn/mapi/interface";
                }
                return url;
            }
        }

        /// <summary>
        /// 聚合主扫支付超时时间：秒
        /// </summary>
        public static int BcmC2BPayTimeOut
        {
            get
            {

                // The 5-second default is kept when the key is missing or int.Parse throws: a
                // value of "abc" gives 5000 ms, while "30" gives 30000.
                int secs = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.bcm.c2bpay.timeout")))
                    {
                        secs = int.Parse(Config.Get("ums.bcm.c2bpay.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return secs * 1000;
            }
        }


        /// <summary>
        /// 收单扣款交易超时时间：秒
        /// </summary>
        public static int BcmB2CPayTimeOut
        {
            get
            {

                int secs = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.bcm.b2cpay.timeout")))
                    {
                        secs = int.Parse(Config.Get("ums.bcm.b2cpay.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                // This value is the HTTP timeout for both the B2C pay post and the
                // single-transaction query in BcmTradeBusiness.
                return secs * 1000;
            }
        }

        /// <summary>
        /// 收单退款交易超时时间：秒
        /// </summary>
        public static int BcmRefundTimeOut
        {
            get
            {
                // Same rule as the other timeouts: an unset or unparsable key means 5000 ms.
                int secs = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.bcm.refund.timeout")))
                    {
                        secs = int.Parse(Config.Get("ums.bcm.refund.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return secs * 1000;
            }

        }
    }
}
