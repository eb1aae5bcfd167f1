/*
 * Helper routines for a scan-to-pay order channel. They read the endpoint and per-call timeout
 * settings from Config, build and check request signatures, compute header hashes, send
 * form-encoded POSTs and split order numbers. To sign a request, a caller passes its parameters to
 * GetSign, which uses GetSignContent to sort them into a key=value&... string and signs that
 * string with GmUtil. GetHeader reads the signature back from the dictionary's "sign" entry, so
 * the caller must store it there first. Replies go through VerifySign, which builds the same kind
 * of string with "sign" removed.
 */
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text;
using System.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.OpenSsl;
using System.Text.RegularExpressions;
namespace tordenia.UmsService.CmbMchorders
{
    public class CmbMchordersUtil
    {
        public static string KEY;
        public static string SUCCESS = "SUCCESS";
        public static string FAIL = "FAIL";
        public static string SYSTERMERROR = "SYSTERM_ERROR";
        /// <summary>
        /// 招商扫码被扫下单接口URL
        /// </summary>
        public static string CmbPayUrl
        {
            get
            {
                // A non-empty Cmb.Mchorders.Pay.Url setting overrides the built-in endpoint, and a
                // null or empty setting falls back to it, so this never returns null or empty.
                string url = Config.Get("Cmb.Mchorders.Pay.Url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://api.cmbchina.com/polypay/v1.0/mchorders";
                }
                return url;
            }
        }
        //动态获取前端识别码超时时长
        public static int QrcodeapplyTimeOut
        {
            get
            {
                // Defaults to 10 seconds. An absent or empty setting keeps that value, and so does
                // a non-numeric one, because int.Parse throws into the empty catch. So "30" yields
                // 30000 ms and "abc" yields 10000 ms.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Cmb.Mchorders.Qrcodeapply.timeout")))
                    {
                        timeout = int.Parse(Config.Get("Cmb.Mchorders.Qrcodeapply.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                //配置项单位为秒，故此处乘1000。
                return timeout*1000;
            }
        }

          //动态获取下单超时超时时长。
        public static int PayTimeOut{
            get
            {
                // Same parsing and 10-second fallback as QrcodeapplyTimeOut, read from the
                // Pay.timeout key.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Cmb.Mchorders.Pay.timeout")))
                    {
                        timeout = int.Parse(Config.Get("Cmb.Mchorders.Pay.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                //配置项单位为秒，故此处乘1000。
                return timeout * 1000;
            }
        }
        //动态获取订单查询接口超时时长。
        public static int OrderqueryTimeOut
        {
            get
            {
                // Same rules, read from the Orderquery.timeout key; an unset or unparsable value
                // gives 10000 ms.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Cmb.Mchorders.Orderquery.timeout")))
                    {
                        timeout = int.Parse(Config.Get("Cmb.Mchorders.Orderquery.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                //配置项单位为秒，故此处乘1000。
                return timeout * 1000;
            }
        }
        //动态获取退款接口超时时长。
        public static int RefundTimeOut
        {
            get
            {
                // Same rules, read from the Refund.timeout key.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Cmb.Mchorders.Refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("Cmb.Mchorders.Refund.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                //配置项单位为秒，故此处乘1000。
                return timeout * 1000;
            }
        }
        //动态获取查询退款接口超时时长。
        public static int RefundqueryTimeOut
        {
            get
            {
                // Same rules, read from the Refundquery.timeout key.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Cmb.Mchorders.Refundquery.timeout")))
                    {
                        timeout = int.Parse(Config.Get("Cmb.Mchorders.Refundquery.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                //配置项单位为秒，故此处乘1000。
                return timeout * 1000;
            }
        }
        //静态object对象防止并发
        private static Object _lockRequestSnOjbect = new Object();
        /// <summary>
        /// 获取待签名字符串
        /// </summary>
        /// <param name="sortedParams"></param>
        /// <returns></returns>
        public static string GetSignContent(Dictionary<string, string> sortedParams)
        {
            StringBuilder content = new StringBuilder();
            // OrderBy with no comparer sorts keys ascending by the default culture-aware string
            // comparison. GetSortedParams uses descending ordinal order instead, so the two can
            // order mixed-case keys differently.
            IOrderedEnumerable<KeyValuePair<string, string>> dem = sortedParams.OrderBy(objDic => objDic.Key);
            foreach (KeyValuePair<string, string> temp in dem)
            {
                string key = temp.Key;
                string value = temp.Value;
                // Entries with a null value are skipped entirely, with no key and no separator, so
                // {b:"2", a:"1", c:null} gives "a=1&b=2".
                if (key != null && null != value)
                {
                    content.Append(key + "=" + value + "&");
                }

            }
            // Drops the trailing "&" left by the loop; an empty or all-null dictionary yields an
            // empty string.
            if (content.Length > 0)
            {
                content.Remove(content.Length - 1, 1);
            }
            string result = content.ToString();
            return result;
        }
        /// <summary>
        /// 获取签名
        /// </summary>
        public static string GetSign(Dictionary<string, string> sortedParams, string smParivateKey)
        {
            // Builds the sorted content, hands it with the private key to GmUtil.generateSmSign,
            // and logs both the content and the signature at Info level.
            string content = GetSignContent(sortedParams);
            Util.Logger.GetRoot().Info(string.Format("招商银行聚合支付-待加密原文：{0} 。", content));
            string sign = GmUtil.generateSmSign(content, smParivateKey);
            Util.Logger.GetRoot().Info(string.Format("招商银行聚合支付-签名后值：{0}", sign));
            return sign;
        }
        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="sortedParams"></param>
        /// <returns></returns>
        public static bool VerifySign(Dictionary<string, string> sortedParams, string smPublicKey)
        {
            // Throws KeyNotFoundException if the reply has no "sign" entry.
            string sign = sortedParams["sign"];

            Util.Logger.GetRoot().Info(string.Format("招商银行聚合支付验证签名-返回的签名：{0}。/r/n 国密公钥：{1}", sign, smPublicKey));

            // The signature is not part of what was signed, so it must be removed before the
            // content is built. This also removes it from the caller's dictionary, which stays
            // without "sign" after the method returns.
            sortedParams.Remove("sign");
            string content = GetSignContent(sortedParams);
            Util.Logger.GetRoot().Info(string.Format("招商银行聚合支付验证签名-待验签原文：{0}", content));

            bool res = GmUtil.verifySmSign(content, sign, smPublicKey);
            Util.Logger.GetRoot().Info(string.Format("招商银行聚合支付验证签名-验签结果：{0}", res));
            return res;
        }
        /// <summary>
        /// 进行排序
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSortedParams(object request)
        {
            // Flattens only the top-level properties of the serialized object, using each value's
            // JToken.ToString text, so a nested object or array appears as its JSON text.
            JObject bodyJson = JObject.FromObject(request);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var json in bodyJson)
            {
                dictionary.Add(json.Key, json.Value.ToString());
            }
            string[] keys = dictionary.Keys.ToArray();
            // An ordinal sort followed by a reverse gives descending ordinal order: keys "a", "B",
            // "c" sort to "B", "a", "c" and come out as "c", "a", "B".
            Array.Sort(keys, string.CompareOrdinal);
            Array.Reverse(keys);
            foreach (string key in keys)
            {
                // The first pair gets no leading "&", so the result looks like "c=..&a=..&B=.."
                // with no trailing separator; an object with no properties gives an empty string.
                if (stringBuilder.Length == 0)
                {
                    stringBuilder.Append(key + "=" + dictionary[key]);
                }
                else
                {
                    stringBuilder.Append("&" + key + "=" + dictionary[key]);
                }
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// 创建POST HTTP请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Sends postData as application/x-www-form-urlencoded through HttpHelper, passing null
            // for the remaining options; the timeout defaults to 10000.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/x-www-form-urlencoded", null);
        }

        /// <summary>
        /// 根据订单号获取省ID
        /// 获取X之前的数字
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static int GetAreaIdFromBocOrderNo(string orderNo)
        {
            // Parses the digits before the first "X", so "31X2024" gives 31. With no "X", IndexOf
            // returns -1 and Substring throws; an empty or non-numeric prefix makes int.Parse
            // throw.
            int index = orderNo.IndexOf("X", StringComparison.CurrentCulture);
            return int.Parse(orderNo.Substring(0, index));
        }
        /// <summary>
        /// 获取聚合支付头信息
        /// </summary>
        /// <param name="appId">应用ID</param>
        /// <param name="appSecret">应用认证码</param>
        /// <param name="smPrivateKey">国密私钥</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetHeader(Dictionary<string, string> sortedParams, string appId, string appSecret, string smPrivateKey)
        {
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds since
            // the epoch; for example, 15,000,000,000 ticks become 1500.
            long timestamp = ConvertDateTime(DateTime.Now) / 10000000;
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("appid", appId);
            data.Add("secret", appSecret);
            // The caller must already have stored the signature under "sign", or this indexer
            // throws KeyNotFoundException.
            data.Add("sign", sortedParams["sign"]);
            data.Add("timestamp", timestamp + "");
            // GetSignContent skips null values, so a null appId or appSecret drops that pair from
            // the hashed string.
            string signContent = GetSignContent(data);
            // apisign is the MD5 of "appid=..&secret=..&sign=..&timestamp=..". The secret goes
            // only into this hash, never into the returned header.
            string apisign = GetMD5(signContent, "UTF-8");
            // Only appid, timestamp and apisign are returned, and the same timestamp value goes
            // into both the hash and the header, so the two always agree.
            Dictionary<string, string> header = new Dictionary<string, string>()
            {
                { "appid",appId},
                { "timestamp",timestamp+""},
                { "apisign",apisign}
            };
            return header;
        }
        private static long ConvertDateTime(System.DateTime time)
        {
            // The epoch is converted to local time so that subtracting it from the local
            // DateTime.Now ticks yields the ticks elapsed since the Unix epoch.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            return (time.Ticks - startTime.Ticks);
        }
        public static string GetMD5(string data, string charset)
        {
            // Encoding.GetEncoding throws for an unknown charset name; with "UTF-8", which
            // GetHeader passes, the text is hashed as UTF-8 bytes.
            byte[] requestData = Encoding.GetEncoding(charset).GetBytes(data);
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            requestData = MD5.ComputeHash(requestData);
            StringBuilder stringBuilder = new StringBuilder();
            // Each of the 16 hash bytes becomes two lowercase hex digits, so the result is always
            // 32 characters; for example, byte 0x0A becomes "0a".
            for (int i = 0; i < requestData.Length; i++)
            {
                stringBuilder.Append(requestData[i].ToString("x2"));
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// 是否存在大小写字母
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static bool IsExistsLetter(string orderNo)
        {
            // True as soon as any ASCII letter is found, so digits-only input gives false. Only
            // A-Z and a-z count, not letters from other alphabets, and a null input throws.
            return Regex.Matches(orderNo, @"[a-zA-Z]").Count > 0;
        }
    }
}
