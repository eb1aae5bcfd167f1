/*
 * Holds the settings and helpers for talking to the parking server. Each URL property reads a
 * config key and falls back to a built-in address; each timeout property reads seconds from config
 * and returns milliseconds. The signing helpers turn a request into a JObject and drop its
 * signature member, optionally sort keys and remove empty values, then pass compact JSON to
 * SecurityUtil for HMAC-MD5 signing. Validation recomputes the signature the same way and compares
 * the two with SignEquals, so the sort and URL-encoding choice must match how the other side
 * signed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.Util;
using Newtonsoft.Json.Linq;
using System.Net;

namespace tordenia.UmsService.UmsParking
{
    public static class UmsParkingTradeUtil
    {

        /// <summary>
        /// 银联停车服务器免密预查询URl
        /// </summary>
        public static string NoPswPreQueryUrl
        {
            // Config is read on every access, so a changed setting applies at the next call. A
            // missing or empty key falls back to the built-in URL.
            get
            {
                string url = Config.Get("ums.parking.preQuery.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/car/sign/status";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器免密预查询Timeout
        /// </summary>
        public static int NoPswPreQueryTimeOut
        {
            // The timeout is configured in seconds and returned in milliseconds: "8" gives 8000
            // and "0" gives 0. An unset key, or text that Int32.Parse rejects such as "abc",
            // leaves the default 5 and returns 5000.
            get
            {
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.preQuery.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.preQuery.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }


        /// <summary>
        /// 银联停车服务器免密支付URl
        /// </summary>
        public static string NoPswPayUrl
        {
            get
            {
                string url = Config.Get("ums.parking.pay.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/pay/bill";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器免密支付Timeout
        /// </summary>
        public static int NoPswPayTimeOut
        {
            // Follows the same seconds-to-milliseconds rule as the pre-query timeout, read from
            // ums.parking.pay.timeout.
            get
            {
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.pay.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.pay.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }

        /// <summary>
        /// 银联停车服务器免密支付退款URl
        /// </summary>
        public static string NoPswPayRefundUrl
        {
            get
            {
                string url = Config.Get("ums.parking.refund.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/refund/bill";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器免密支付退款Timeout
        /// </summary>
        public static int NoPswPayRefundTimeOut
        {
            get
            {
                // An unset or unparsable ums.parking.refund.timeout gives 5000 ms.
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.refund.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.refund.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }


        /// <summary>
        /// 银联停车服务器上报入场URl
        /// </summary>
        public static string UploadParkInUrl
        {
            get
            {
                // Follows the same pattern as the other URL properties: the config key first, the
                // built-in default when empty.
                string url = Config.Get("ums.parking.uploadparkin.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/notice/entrance";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器上报入场Timeout
        /// </summary>
        public static int UploadParkInTimeOut
        {
            get
            {
                // An unset or unparsable upload-entrance timeout gives 5000 ms; a value of "3"
                // gives 3000.
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.uploadparkin.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.uploadparkin.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }

        /// <summary>
        /// 银联停车服务器上报出场URl
        /// </summary>
        public static string UploadParkOutUrl
        {
            get
            {
                string url = Config.Get("ums.parking.uploadparkout.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/notice/exit";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器上报出场Timeout
        /// </summary>
        public static int UploadParkOutTimeOut
        {
            get
            {
                // An unset or unparsable upload-exit timeout gives 5000 ms.
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.uploadparkout.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.uploadparkout.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }


        /// <summary>
        /// 银联停车服务器支付查询URl
        /// </summary>
        public static string NoPswPayQueryUrl
        {
            get
            {
                string url = Config.Get("ums.parking.pay.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/pay/status";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器支付查询Timeout
        /// </summary>
        public static int NoPswPayQueryTimeOut
        {
            get
            {
                // An unset or unparsable pay-query timeout gives 5000 ms.
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.pay.query.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.pay.query.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }

        /// <summary>
        /// 银联停车服务器退款查询URl
        /// </summary>
        public static string NoPswRefundQueryUrl
        {
            get
            {
                string url = Config.Get("ums.parking.refund.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/refund/status";
                }
                return url;
            }
        }

        /// <summary>
        /// 银联停车服务器退款查询Timeout
        /// </summary>
        public static int NoPswRefundQueryTimeOut
        {
            get
            {
                // An unset or unparsable refund-query timeout gives 5000 ms.
                int defaultvalue = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.refund.query.timeout")))
                    {
                        defaultvalue = Int32.Parse(Config.Get("ums.parking.refund.query.timeout"));
                    }
                }
                catch (Exception) { }
                return defaultvalue * 1000;
            }
        }

        

        #region ums 的签名方法


        /// <summary>
        /// 按实体中属性定义的顺序拼接成URL参数字符串，剔除signature和空值
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSortedUrlParams(UmsParkingRequest request)
        {
            // Key order follows the property order Newtonsoft uses for the request's type; no
            // sorting is applied here.
            JObject jobj = JObject.FromObject(request);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, JToken> kv in jobj)
            {
                if (kv.Key == "signature")
                {
                    continue;
                }
                // Members whose text is empty are skipped, so an empty-string field leaves no
                // key=value pair. Nested objects or arrays would be written as their JSON text.
                if (kv.Value.ToString() == "")
                {
                    continue;
                }
                // The first pair gets no leading '&'. For example, fields a="1", b="", c="2" give
                // "a=1&c=2".
                if (sb.Length == 0)
                {
                    sb.Append(kv.Key + "=" + kv.Value);
                    continue;
                }
                sb.Append("&" + kv.Key + "=" + kv.Value);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 对json进行排序,并剔除signature,如果为空值也剔除
        /// </summary>
        /// <param name="jobj"></param>
        /// <returns></returns>
        public static JObject GetSortedJson(JObject jobj, bool allowEmpty)
        {
            // Signature and empty-text members are dropped before sorting. Hashtable.Add would
            // throw on a repeated key, which a JObject cannot hold.
            Hashtable hashtable = new Hashtable();
            foreach (KeyValuePair<string, JToken> kv in jobj)
            {
                if (kv.Key == "signature")
                {
                    continue;
                }
                if (kv.Value.ToString() == "")
                {
                    continue;
                }
                hashtable.Add(kv.Key, kv.Value);
            }

            return GetSortedJson(hashtable, allowEmpty);
        }

        /// <summary>
        /// 将参数按KEY进行排序并转化成新的JOBJ
        /// </summary>
        /// <param name="parameters"></param>
        private static JObject GetSortedJson(Hashtable parameters, bool allowEmpty)
        {
            // Only top-level keys are sorted, with ArrayList.Sort's default comparer, which
            // compares strings by the current culture; nested objects keep their inner order. For
            // example, keys c, a, b come out as a, b, c.
            ArrayList keys = new ArrayList(parameters.Keys);
            keys.Sort();
            JObject jobj = new JObject();
            foreach (string key in keys)
            {
                JToken value = (JToken)parameters[key];
                // With allowEmpty false, a value whose text is empty is left out of the result.
                if (!allowEmpty && value.ToString() == "")
                {
                    continue;
                }
                jobj.Add(key, value);
            }

            return jobj;
        }


        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSign(string msgKey, UmsParkingRequest request)
        {
            //获取实体的JOBJ 
            JObject jobj = JObject.FromObject(request);
            //进行排序得到排序的JOBJ
            JObject jobjsort = GetSortedJson(jobj, false);
            //签名
            return SecurityUtil.EncodeMac(jobjsort.ToString(Newtonsoft.Json.Formatting.None), msgKey);
        }

        /// <summary>
        /// 得到发送时的数据 MAC_DATA
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSendData(UmsParkingRequest request)
        {
            // Unlike the signing paths, this keeps every member, including signature and empty
            // values, in serialization order.
            JObject jobj = JObject.FromObject(request);
            return jobj.ToString(Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// Mutates the given JObject by removing signature, then signs it in its existing key order
        /// with empty values kept. The debug log records the exact text that was signed.
        /// </summary>
        private static string GenerateSignNoSort(string msgKey, JObject jobj)
        {
            jobj.Remove("signature");
            string jsonstr = jobj.ToString(Newtonsoft.Json.Formatting.None);
            Logger.GetRoot().Debug(string.Format("在银联智慧通行中签名数据：{0}", jsonstr));
            return SecurityUtil.EncodeMac(jsonstr, msgKey);
        }
        /// <summary>
        /// 将数据按结果进行签名
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSignNoSort(string msgKey, UmsParkingRequest request)
        {
            //获取实体的JOBJ 
            JObject jobj = JObject.FromObject(request);
            
            // The JObject is freshly built from the request, so the removal inside does not touch
            // the request object itself.
            return GenerateSignNoSort(msgKey, jobj);

        }
        /// <summary>
        /// Removes signature from the caller's JObject itself, so that object has no signature
        /// member afterwards. The result is raw Base64 with no URL encoding.
        /// </summary>
        public static string GenerateSignNoUrlConvert(string msgKey, JObject request)
        {
            request.Remove("signature");
            string jsonstr = request.ToString(Newtonsoft.Json.Formatting.None);
            Logger.GetRoot().Debug(string.Format("在银联智慧通行中签名数据：{0}", jsonstr));
            return SecurityUtil.EncodeMacNoUrlConvert(jsonstr, msgKey);
        }
        /// <summary>
        /// 生成签名（返回的结果没有urlencode的）
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSignNoUrlConvert(string msgKey, UmsParkingRequest request)
        {
            //获取实体的JOBJ 
            JObject jobj = JObject.FromObject(request);
            //进行排序得到排序的JOBJ
            JObject jobjsort = GetSortedJson(jobj, false);
            //签名
            return SecurityUtil.EncodeMacNoUrlConvert(jobjsort.ToString(Newtonsoft.Json.Formatting.None), msgKey);
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static bool ValidateSign(string msgKey, UmsParkingRequest request, string sign)
        {
            // Recomputes the sorted, URL-encoded signature, so sign must be in that encoded form.
            // The request's own signature member plays no part because GetSortedJson drops it.
            string requestSign = GenerateSign(msgKey, request);
            return SignEquals(requestSign, sign);
        }
        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static bool ValidateSignNoSort(string msgKey, UmsParkingRequest request, string sign)
        {
            // Compares against the unsorted, URL-encoded form, with empty values included in the
            // signed text.
            string requestSign = GenerateSignNoSort(msgKey, request);
            return SignEquals(requestSign, sign);
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public static bool ValidateSignNoUrlConvert(string msgKey, UmsParkingRequest request, string sign)
        {
            // Expects sign as raw Base64. The request's keys are sorted and empty values dropped
            // before signing.
            string requestSign = GenerateSignNoUrlConvert(msgKey, request);
            return SignEquals(requestSign, sign);
        }
        public static bool ValidateSignNoUrlConvert(string msgKey, JObject request, string sign)
        {
            // Keeps the key order of the supplied JObject as-is, and removes its signature member
            // in place before signing.
            string requestSign = GenerateSignNoUrlConvert(msgKey, request);
            return SignEquals(requestSign, sign);
        }

        /// <summary>
        /// 比较签名（耗时与内容无关）
        /// </summary>
        private static bool SignEquals(string a, string b)
        {
            // Two nulls count as equal; a null against a string is unequal.
            if (a == null || b == null)
            {
                return a == b;
            }
            // The length difference is folded into diff instead of returning early, and the loop
            // visits every char of the shorter string whatever it finds, so timing does not depend
            // on where the strings differ. For example, "abc" vs "abd": the lengths match and
            // 'c'^'d' is 1, so the result is false.
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }
        #endregion

        #region 创建 HttpWebResponse 的方法

        /// <summary>
        /// 银联停车传递数据的方法
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Posts the body with content type application/json. The timeout is in milliseconds,
            // 10000 by default, the same unit the timeout properties above return.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/json", null);
        }
        /// <summary>
        /// 银联停车传递数据的方法
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static HttpWebResponse CreateGetHttpResponse(string posturl, int timeout = 10000)
        {
            // GET counterpart: only the URL and timeout are passed, and the other HttpHelper
            // options are left null.
            return HttpHelper.CreateGetHttpResponse(posturl, timeout, null, null);
        }

        public static string ToUtcString(this DateTime dt)
        {
            // Extension method that converts to UTC first; ToUniversalTime treats a value of
            // unspecified kind as local. It then formats with millisecond precision and a literal
            // trailing Z.
            return dt.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }

        #endregion
    }
}
