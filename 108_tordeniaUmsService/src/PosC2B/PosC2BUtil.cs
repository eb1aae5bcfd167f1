/*
 * Helpers for the point-of-sale QR payment flow: a client list that fills itself on demand,
 * settings read from Config with defaults, request signing and checking, JSON posting, and bill
 * number creation. Signing runs as a chain. The request overload flattens a PosC2BRequest into
 * sorted key=value text, the key overload appends the key, and the text overload takes the MD5 of
 * the result and uppercases it. ValidateSign recomputes a signature through the same chain and
 * compares it with SignEquals. The client list and the random source for bill numbers are static,
 * so every caller in the process shares them.
 */
using System;
using System.Security.Cryptography;
using tordenia.Util;
using System.Net;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 商用POS机扫码支付工具类
    /// </summary>
    public class PosC2BUtil
    {
        /// <summary>
        /// 客户端列表更新通知
        /// </summary>
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        /// <summary>
        /// 客户端列表
        /// </summary>
        public static Dictionary<string, AppUserBase> AppList
        {
            // Handlers of AppListCacheUpdated run synchronously on the calling thread and get the
            // same dictionary instance, so whatever they add is already in the returned value.
            // With no handler the empty dictionary is returned, and the fill is tried again on
            // every later read.
            get
            {
                if (_appList.Count == 0)
                {
                    // 采用同步缓存回调来填充客户端列表
                    if (AppListCacheUpdated != null)
                    {
                        AppListCacheUpdated(null, new AppListCacheUpdateEventArgs(_appList));
                    }
                }
                return _appList;
            }
            // Assigning null empties the current dictionary in place instead of replacing it, so
            // the next read raises the fill event again. Any other value replaces the shared
            // instance.
            set
            {
                if (value == null)
                {
                    _appList.Clear();
                }
                else
                {
                    _appList = value;
                }
            }
        }
        private static Dictionary<string, AppUserBase> _appList = new Dictionary<string, AppUserBase>();

        /// <summary>
        /// 获取二维码URL
        /// </summary>
        public static string GetQrcodeUrl
        {
            // Reads ums.posc2b.url on every access; a missing or empty setting falls back to the
            // built-in address.
            get
            {
                string url = Config.Get("ums.posc2b.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = @"https://qr-test2.chinaums.com/netpay-route-server/api/";
                }
                return url;
            }
        }

        /// <summary>
        /// 获取二维码接口超时时间(毫秒)
        /// </summary>
        public static int GetQrcodeTimeOut
        {
            // The setting is given in seconds and returned in milliseconds. A value of 30 yields
            // 30000, while a missing, empty or unparsable value keeps the default of 10 and yields
            // 10000.
            get
            {
                var timeOut = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.posc2b.getqrcode.timeout")))
                    {
                        timeOut = int.Parse(Config.Get("ums.posc2b.getqrcode.timeout"));
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
                return timeOut * 1000;
            }
        }

        /// <summary>
        /// 冲正重试次数
        /// </summary>
        public static int ReversePaymentRryCount
        {
            // Missing, empty or unparsable settings keep the default of 5; a parsed value is
            // returned without any bound.
            get
            {
                var getTimeOut = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.posc2b.reversepayment.trycount")))
                    {
                        getTimeOut = int.Parse(Config.Get("ums.posc2b.reversepayment.trycount"));
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
                return getTimeOut;
            }
        }

        /// <summary>
        /// 创建随机数
        /// </summary>
        /// <returns></returns>
        public static string CreateNoncestr()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        /// <summary>
        /// 创建时间戳
        /// </summary>
        /// <returns></returns>
        public static string CreateTimestamp()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// 生成签名数据
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSign(string msgKey, PosC2BRequest request)
        {
            // Properties named sign, and those whose value renders as an empty string, are left
            // out, so the signature never covers itself and blank fields do not change it. For
            // example, a=1, b=2, sign=X and an empty c give the text a=1&b=2.
            var json = JObject.FromObject(request);
            var text = new StringBuilder();
            var list = new ArrayList();
            foreach (var item in json)
            {
                if ("sign".Equals(item.Key) || item.Value == null || item.Value.ToString() == "")
                    continue;
                list.Add(item.Key);
            }

            list.Sort();
            foreach (string key in list)
            {
                var value = json[key].ToString();
                if (text.Length == 0)
                {
                    text.Append(key + "=" + value);
                }
                else
                {
                    text.Append("&" + key + "=" + value);
                }
            }

            return GenerateSign(msgKey, text.ToString());
        }

        /// <summary>
        /// 生成签名数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GenerateSign(string key, string data)
        {
            // The key is appended with no separator, so a=1&b=2 with key K is hashed as a=1&b=2K.
            return GenerateSign(data + key);
        }

        /// <summary>
        /// 生成签名数据
        /// </summary>
        /// <param name="signText">待签名文本</param>
        public static string GenerateSign(string signText)
        {
            // Only the length of the text is logged. The digest is uppercased, so a signature to
            // be compared must also be uppercase.
            Logger.GetRoot().Debug(string.Format("待签名文本长度：{0}", signText == null ? 0 : signText.Length));
            return SecurityUtil.MD5EncryptToString(signText, Encoding.UTF8).ToUpper(); ;
        }

        /// <summary>
        /// 验证签名数据
        /// </summary>
        /// <param name="signText"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static bool ValidateSign(string signText, string sign)
        {
            // signText must already end with the key, because this overload hashes it exactly as
            // given.
            var signdata = GenerateSign(signText);
            return SignEquals(signdata, sign);
        }

        /// <summary>
        /// 验证签名数据
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static bool ValidateSign(string msgKey, PosC2BRequest request, string sign)
        {
            // The expected value comes only from the request fields, since any sign property on
            // the request is skipped when the text is built.
            string signdata = GenerateSign(msgKey, request);
            return SignEquals(signdata, sign);
        }

        /// <summary>
        /// 以固定时间比较两个签名
        /// </summary>
        private static bool SignEquals(string a, string b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            // The length difference is folded in first, so a prefix never matches: AB against ABC
            // gives 2 XOR 3 = 1. The loop then ORs every character difference without stopping
            // early, so its time does not depend on where the first mismatch lies.
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }

        /// <summary>
        /// 创建Http发送应答实例
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // timeout is in milliseconds, the same unit GetQrcodeTimeOut returns.
            return HttpHelper.CreatePostHttpResponse4Json(posturl, postData, timeout, null, null, null);
        }

        /// <summary>
        /// Random is not thread safe, so every draw is taken under a lock on this shared instance.
        /// </summary>
        private static readonly Random BillNoRandom = new Random();

        /// <summary>
        /// 生成交易流水号
        /// </summary>
        /// <param name="msgSrcId"></param>
        /// <returns></returns>
        public static string GenerateBillNo(string msgSrcId)
        {
            int n;
            lock (BillNoRandom)
            {
                // Next(9999999) returns 0 to 9999998, which is padded to seven digits, so 42
                // becomes 0000042. The bill number is msgSrcId, then a 17-digit local timestamp
                // with milliseconds, then these seven digits.
                n = BillNoRandom.Next(9999999);
            }
            return string.Format("{0}{1}{2:0000000}", msgSrcId, DateTime.Now.ToString("yyyyMMddHHmmssfff"), n);
        }
    }

    /// <summary>
    /// App列表更新事件参数
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// App列表
        /// </summary>
        public Dictionary<string, AppUserBase> AppList { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appList">App列表</param>
        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserBase> appList)
        {
            // This is the dictionary the AppList getter owns, so handlers fill the shared list in
            // place.
            AppList = appList;
        }
    }
}
