/*
 * Static helpers for the payment integrations: endpoint and timeout settings read from
 * configuration, request signing and checking, HTTP posting, and parsing of gateway replies. Every
 * URL and timeout property calls Config.Get on each access and falls back to a built-in default
 * when the key is missing or empty. Signing turns a request into a Newtonsoft JObject, builds
 * key=value pairs from its members and appends a hash. ValidateSign recomputes that hash and
 * compares it in fixed time. AppList is a single static dictionary shared across the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Security.Cryptography;
using System.Net;
using tordenia.Util;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Encodings;

namespace tordenia.UmsService.Ums
{
    public class UmsTradeUtil
    {
        /// <summary>
        /// One static instance serves every caller in the process; setting AppList replaces it,
        /// except when the value is null.
        /// </summary>
        private static Dictionary<string, AppUserBase> _appList = new Dictionary<string, AppUserBase>();
        public static Dictionary<string, AppUserBase> AppList
        {
            get { return UmsTradeUtil._appList; }
            set
            {
                // Assigning null empties the current dictionary in place instead of storing null,
                // so the getter never returns null and anyone holding the old reference sees it
                // cleared.
                if (value == null)
                    _appList.Clear();
                else
                    _appList = value;
            }
        }

        #region 交易链接配置
        #region 无密付
        public static string NoPswPreQueryUrl
        {
            get
            {
                // A missing or empty key falls back to the built-in default address below.
                string url = tordenia.Util.Config.Get("ums.nopswpay.preQuery.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.billcloud.unionpay.com/upkback/collection/in";
                }
                return url;
            }
        }

        public static int NoPswPreQueryTimeOut
        {
            get
            {
                // Config holds seconds and the result is milliseconds: a value of 8 gives 8000. An
                // empty key keeps 5 and returns 5000, and text that int.Parse rejects throws
                // inside the try, is swallowed, and also yields 5000.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.nopswpay.preQuery.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.nopswpay.preQuery.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                // Multiplying here means every caller receives milliseconds; the other timeout
                // properties repeat this pattern with their own keys and defaults.
                return timeout * 1000;
            }
        }

        public static string NoPswPayUrl
        {
            get
            {
                // Uses the same lookup-then-default pattern as NoPswPreQueryUrl, keyed on the pay
                // URL setting.
                string url = Config.Get("ums.nopswpay.pay.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.billcloud.unionpay.com/upkback/collection/charge";
                }
                return url;
            }
        }
        public static int NoPswPayTimeOut
        {
            get
            {
                // Shares the five-second default of the other no-password timeouts.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.nopswpay.pay.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.nopswpay.pay.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }

        public static string NoPswPayRefundUrl
        {
            get
            {
                string url = Config.Get("ums.nopswpay.refund.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.billcloud.unionpay.com/upkback/collection/transRefund";
                }
                return url;
            }
        }
        public static int NoPswPayRefundTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.nopswpay.refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.nopswpay.refund.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// Defaults to the same address as NoPswPreQueryUrl, so unless the two keys are configured
        /// apart, pre-query and entry upload post to one endpoint.
        /// </summary>
        public static string UploadParkInUrl
        {
            get
            {
                string url = Config.Get("ums.nopswpay.uploadparkin.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.billcloud.unionpay.com/upkback/collection/in";
                }
                return url;
            }
        }

        public static int UploadParkInTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.nopswpay.uploadparkin.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.nopswpay.uploadparkin.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }

        public static string UploadParkOutUrl
        {
            get
            {
                string url = Config.Get("ums.nopswpay.uploadparkout.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.billcloud.unionpay.com/upkback/collection/out";
                }
                return url;
            }
        }

        public static int UploadParkOutTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.nopswpay.uploadparkout.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.nopswpay.uploadparkout.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }

        public static string NoPswPayQueryUrl
        {
            get
            {
                string url = Config.Get("ums.nopswpay.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.billcloud.unionpay.com/upkback/collection/bill/query";
                }
                return url;
            }
        }
        public static int NoPswPayQueryTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.nopswpay.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.nopswpay.query.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }
        #endregion

        #region 银联网关支付
        /// <summary>
        /// The gateway pay URL has no timeout partner because it is not posted from here;
        /// BuildOnlinePayRequest writes it into the form action that the browser submits.
        /// </summary>
        public static string OnlinePayUrl
        {
            get
            {
                string url = Config.Get("ums.onlinepay.pay.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.gnetpg.com:8089/GneteMerchantAPI/api/PayV36";
                }
                return url;
            }
        }

        public static string OnlinePayRefundUrl
        {
            get
            {
                string url = Config.Get("ums.onlinepay.refund.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.gnetpg.com:8089/GneteMerchantAPI/Trans.action";
                }
                return url;
            }
        }
        public static int OnlinePayRefundTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.onlinepay.refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.onlinepay.refund.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }
        public static string OnlinePayQueryUrl
        {
            get
            {
                // Refund and query fall back to the same default address; configuring one key does
                // not change the other.
                string url = Config.Get("ums.onlinepay.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "http://test.gnetpg.com:8089/GneteMerchantAPI/Trans.action";
                }
                return url;
            }
        }
        public static int OnlinePayQueryTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.onlinepay.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.onlinepay.query.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }

        #endregion

        #region 銀商 子商户模式
        public static string GetQrcodeUrl
        {
            get
            {
                string url = Config.Get("ums.mop.getqrcode.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://api-mop.chinaums.com/v1/netpay/bills/get-qrcode";
                }
                return url;
            }
        }
        public static int GetQrcodeTimeOut
        {
            get
            {
                // The sub-merchant settings default to 10 seconds, so an unset key gives 10000 ms
                // rather than 5000.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.mop.getqrcode.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.mop.getqrcode.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }


        public static string RefundUrl
        {
            get
            {
                string url = Config.Get("ums.mop.refund.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://api-mop.chinaums.com/v1/netpay/bills/refund";
                }
                return url;
            }
        }
        public static int RefundTimeOut
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.mop.refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.mop.refund.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }
        public static string QueryUrl
        {
            get
            {
                string url = Config.Get("ums.mop.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://api-mop.chinaums.com/v1/netpay/bills/query";
                }
                return url;
            }
        }
        public static int QueryTimeOut
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.mop.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.mop.query.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }

        #endregion

        #endregion


        #region 生成mac签名


        /// <summary>
        /// Signs a no-password request. Members are read in JObject order, since Json.NET honours
        /// the DataMember names. The sign member and empty values are skipped, and the remaining
        /// members form both the visible a=1&amp;b=2 string and the table handed to
        /// SecurityUtil.GetSha2, together with the key under the name key. For members a=1, b empty
        /// and c=3, the result is a=1&amp;c=3&amp;sign= followed by the hash.
        /// </summary>
        public static string GenerateSign(string msgKey, UmsNoPswPayRequestBase request)
        {
            Newtonsoft.Json.Linq.JObject json = Newtonsoft.Json.Linq.JObject.FromObject(request);
            Hashtable keyValueTable = new Hashtable();
            StringBuilder signStr = new StringBuilder();

            foreach (KeyValuePair<string, Newtonsoft.Json.Linq.JToken> kv in json)
            {
                // Skipping empty values keeps the string and the hashed table in step, since both
                // leave out exactly the same members.
                if (kv.Key == "sign" || kv.Value.ToString() == "")
                    continue;
                // Hashtable.Add throws on a duplicate key, so a request member literally named key
                // would make the later Add of the secret fail.
                keyValueTable.Add(kv.Key, kv.Value.ToString());
                if (signStr.Length == 0)
                {
                    signStr.Append(kv.Key + "=" + kv.Value);
                }
                else
                {
                    signStr.Append("&" + kv.Key + "=" + kv.Value);
                }
            }
            keyValueTable.Add("key", msgKey);
            // The signature is computed from the table, not from signStr, so the order of pairs in
            // the returned text does not feed into the hash through this method.
            return string.Format("{0}&sign={1}", signStr.ToString(), SecurityUtil.GetSha2(keyValueTable, Encoding.UTF8, false));

        }

        public static bool ValidateSign(string msgKey, UmsNoPswPayRequestBase request, string sign)
        {
            // Recomputes the full signed string and keeps only what follows the last &sign=; for
            // a=1&sign=XYZ the compared value is XYZ.
            string mySign = GenerateSign(msgKey, request);
            mySign = mySign.Substring(mySign.LastIndexOf("&sign=") + "&sign=".Length);
            // A null sign returns false here, because mySign is never null.
            return FixedTimeEquals(mySign, sign);
        }

        private static bool FixedTimeEquals(string a, string b)
        {
            // Two nulls count as equal and one null as unequal, before any character is compared.
            if (a == null || b == null)
                return a == b;
            // Starts non-zero whenever the lengths differ (lengths 2 and 3 give 1), so a matching
            // prefix alone cannot succeed. The loop then ORs in every character difference without
            // exiting early, so the time taken depends on the length rather than on where the
            // first mismatch lies.
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
                diff |= a[i] ^ b[i];
            return diff == 0;
        }

        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Sends a plain form-encoded POST; the caller supplies postData already in key=value&
            // form, such as the string GenerateSign returns.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/x-www-form-urlencoded", null);
        }

        public static HttpWebResponse CreateMopPostHttpResponse(string appId, string key, string posturl, string postData, int timeout = 10000)
        {
            // A token is fetched on every call from the shared manager using the app id and key.
            // No request goes out unless a token exists and its ErrCode is 0000; otherwise an
            // exception carrying ErrMsg is thrown.
            var accessToken = MopAccessTokenManager.GetManager().GetAccessToken(appId, key);
            if (accessToken == null) throw new Exception("无法获取token");
            if (accessToken.ErrCode != "0000") throw new Exception("无法获取token：" + accessToken.ErrMsg);

            var head = new WebHeaderCollection();
            // The token is sent in quotes after the OPEN-ACCESS-TOKEN scheme name, and the body
            // goes out through the JSON variant of the POST helper.
            head.Add("Authorization", string.Format("OPEN-ACCESS-TOKEN AccessToken=\"{0}\"", accessToken.Token));

            return HttpHelper.CreatePostHttpResponse4Json(posturl, postData, timeout, null, null, head);
        }
        #endregion

        #region 银联网关支付
        #region 
        /// <summary>
        /// Signs a gateway request differently from the no-password version: only SignMsg is
        /// dropped, empty values stay in, and keys are sorted with ArrayList.Sort, which uses the
        /// current culture's comparer. The hash is the MD5 of the pair string, an ampersand and the
        /// MD5 of the key (A=1&amp;B=2&amp;md5key), and the result is the pairs followed by
        /// &amp;SignMsg= and that MD5.
        /// </summary>
        public static string GenerateSign(string msgKey, UmsOnlinePayRequestBase request)
        {
            Newtonsoft.Json.Linq.JObject json = Newtonsoft.Json.Linq.JObject.FromObject(request);
            Hashtable keyValueTable = new Hashtable();
            StringBuilder signStr = new StringBuilder();

            foreach (KeyValuePair<string, Newtonsoft.Json.Linq.JToken> kv in json)
            {
                if (kv.Key == "SignMsg")
                    continue;
                // kv.Value.ToString() is taken for every member, so unset members still occupy a
                // pair and change the hash.
                keyValueTable.Add(kv.Key, kv.Value.ToString());
            }
            ArrayList akeys = new ArrayList(keyValueTable.Keys);
            akeys.Sort();
            foreach (string k in akeys)
            {
                string v = (string)keyValueTable[k];
                if (signStr.Length == 0)
                {
                    signStr.Append(k + "=" + v);
                }
                else
                {
                    signStr.Append("&" + k + "=" + v);
                }
            }
            string md5key = SecurityUtil.Md5Hash(msgKey, Encoding.UTF8);
            string md5 = SecurityUtil.Md5Hash(string.Format("{0}&{1}", signStr.ToString(), md5key), Encoding.UTF8);
            return string.Format("{0}&SignMsg={1}", signStr.ToString(), md5);
        }

        /// <summary>
        /// Builds the pay-form signature: the twelve values are joined with no separators in this
        /// fixed order, with the MD5 of the key last. The MD5 of that text is returned bare,
        /// without the pair string the other overloads produce, so changing the order or adding a
        /// field changes every signature.
        /// </summary>
        public static string GenerateSign(string msgKey, UmsOnlinePayRequest request)
        {
            string md5key = SecurityUtil.Md5Hash(msgKey, Encoding.UTF8);
            string sign = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}",
                request.MerCode, request.OutTradeNo, request.Amount, request.CurrCode, request.OrderType, request.CallBackUrl,
                request.BankCode, request.LangType, request.BuzType, request.Reserved01, request.Reserved02, md5key);
            string md5 = SecurityUtil.Md5Hash(sign, Encoding.UTF8);
            return md5;
        }

        public static T ToUmsOnlinePayResponse<T>(string data)
            where T : UmsOnlinePayResponseBase, new()
        {
            // Empty or null input yields null rather than an empty object, so callers must check
            // the result.
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            string[] aryParm = data.Split('&');
            Hashtable keyValueTable = new Hashtable();
            foreach (string s in aryParm)
            {
                // Only the text between the first and second '=' is kept. A pair without '=' maps
                // to null, and a repeated key makes Hashtable.Add throw.
                string[] kv = s.Split('=');
                string k = kv[0];
                string v = null;
                if (kv.Length > 1)
                {
                    v = kv[1];
                }
                keyValueTable.Add(k, v);
            }
            // The table is round-tripped through JSON, so the member names of T decide which keys
            // land in which properties.
            return ObjectFactory.JsonDeserialize<T>(ObjectFactory.JsonSerializeWithFormat(keyValueTable));
        }

        public static UmsOnlinePayQueryResponse ToUmsOnlinePayQueryResponse(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            // The separator is the two-character text backslash-n, not a newline. Empty pieces are
            // discarded, so an empty field shifts every later field forward one place.
            string[] aryParm = data.Split(new string[] { "\\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Short replies are padded with nulls to nine slots, so with seven pieces Reserved01
            // and Reserved02 are null; pieces beyond the ninth are ignored.
            if (aryParm.Length < 9)
                Array.Resize(ref aryParm, 9);
            return new UmsOnlinePayQueryResponse
            {
                ShoppingDate = aryParm[0],
                OrderAmount = aryParm[1],
                OrderNo = aryParm[2],
                TermNo = aryParm[3],
                SystemSSN = aryParm[4],
                RespCode = aryParm[5],
                SettDate = aryParm[6],
                Reserved01 = aryParm[7],
                Reserved02 = aryParm[8]
            };
        }

        /// <summary>
        /// Returns an HTML form that the trailing script submits on load, posting to OnlinePayUrl
        /// with LangType as accept-charset. It sends SignMsg as already stored on the request, so
        /// the signature has to be computed and assigned before this call.
        /// </summary>
        public static string BuildOnlinePayRequest(UmsOnlinePayRequest request)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form id='umsonliepaysubmit' name='umsonliepaysubmit' action='" + OnlinePayUrl + "' accept-charset='" + request.LangType + "' method='post'>");
            // The hidden inputs use the gateway's field names, such as MerId for MerCode and
            // OrderAmount for Amount, in the same order in which the pay signature joins them.
            sb.Append("<input type='hidden' name='MerId' value='" + request.MerCode + "'/>");
            sb.Append("<input type='hidden' name='OrderNo' value='" + request.OutTradeNo + "'/>");
            sb.Append("<input type='hidden' name='OrderAmount' value='" + request.Amount + "'/>");
            sb.Append("<input type='hidden' name='CurrCode' value='" + request.CurrCode + "'/>");
            sb.Append("<input type='hidden' name='OrderType' value='" + request.OrderType + "'/>");
            sb.Append("<input type='hidden' name='CallBackUrl' value='" + request.CallBackUrl + "'/>");
            sb.Append("<input type='hidden' name='BankCode' value='" + request.BankCode + "'/>");
            sb.Append("<input type='hidden' name='LangType' value='" + request.LangType + "'/>");
            sb.Append("<input type='hidden' name='BuzType' value='" + request.BuzType + "'/>");
            sb.Append("<input type='hidden' name='Reserved01' value='" + request.Reserved01 + "'/>");
            sb.Append("<input type='hidden' name='Reserved02' value='" + request.Reserved02 + "'/>");
            sb.Append("<input type='hidden' name='SignMsg' value='" + request.SignMsg + "'/>");
            sb.Append("<input type='submit' value='确认支付' style='display:none;'></form>");
            sb.Append("<script>document.forms['umsonliepaysubmit'].submit();</script>");
            return sb.ToString();
        }
        #endregion
        #endregion


    }
}
