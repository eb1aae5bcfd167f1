/*
 * Static helpers for the parking no-password payment channel, with no fields and so no shared
 * state. Endpoint URLs and timeouts are read from Config on each access, with built-in fallbacks.
 * Requests become JSON through JObject.FromObject. The signing variants differ in whether
 * signature and empty members are dropped, whether keys are sorted, and which SecurityUtil MAC
 * routine runs. Each Validate method recomputes with its matching Generate method and compares
 * strings, and bodies go out through HttpHelper.
 */
using Newtonsoft.Json.Linq;
using tordenia.UmsService.UmsParking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    public class UmsParkingTradeUtil
    {
        /// <summary>
        /// Every URL property re-reads Config on each access and uses its built-in default only
        /// when the key is missing or empty; the configured text is not checked.
        /// </summary>
        public static String NoPswPreQueryUrl
        {
            get
            {
                var url = Config.Get("ums.parking.preQuery.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/car/sign/status";
                }
                return url;
            }
        }

        /// <summary>
        /// Every timeout property is configured in seconds and returned in milliseconds. A
        /// configured "8" yields 8000; a missing, empty or unparsable value (such as "abc", or one
        /// too large for int) keeps the default 5 and yields 5000.
        /// </summary>
        public static int NoPswPreQueryTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.preQuery.timeout")))
                    {
                        // Any exception from int.Parse lands in the empty catch below, leaving the
                        // default of 5 in place.
                        timeout = int.Parse(Config.Get("ums.parking.preQuery.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// Same fallback rule as NoPswPreQueryUrl, keyed on ums.parking.pay.url.
        /// </summary>
        public static String NoPswPayUrl
        {
            get
            {
                var url = Config.Get("ums.parking.pay.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/pay/bill";
                }
                return url;
            }
        }

        /// <summary>
        /// Same parse-or-default rule as NoPswPreQueryTimeOut, keyed on ums.parking.pay.timeout.
        /// </summary>
        public static int NoPswPayTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.pay.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.parking.pay.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        public static String NoPswPayRefundUrl
        {
            get
            {
                var url = Config.Get("ums.parking.refund.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/refund/bill";
                }
                return url;
            }
        }

        /// <summary>
        /// Same parse-or-default rule, keyed on ums.parking.refund.timeout; 5000 when unset.
        /// </summary>
        public static int NoPswPayRefundTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.parking.refund.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        public static String UploadParkInUrl
        {
            get
            {
                var url = Config.Get("ums.parking.uploadparkin.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/notice/entrance";
                }
                return url;
            }
        }

        /// <summary>
        /// Same parse-or-default rule, keyed on ums.parking.uploadparkin.timeout.
        /// </summary>
        public static int UploadParkInTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.uploadparkin.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.parking.uploadparkin.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        public static String UploadParkOutUrl
        {
            get
            {
                var url = Config.Get("ums.parking.uploadparkout.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/notice/exit";
                }
                return url;
            }
        }

        /// <summary>
        /// Same parse-or-default rule, keyed on ums.parking.uploadparkout.timeout.
        /// </summary>
        public static int UploadParkOutTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.uploadparkout.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.parking.uploadparkout.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        public static String NoPswPayQueryUrl
        {
            get
            {
                var url = Config.Get("ums.parking.pay.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/pay/status";
                }
                return url;
            }
        }

        /// <summary>
        /// Same parse-or-default rule, keyed on ums.parking.pay.query.timeout.
        /// </summary>
        public static int NoPswPayQueryTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.pay.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.parking.pay.query.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }

        public static String NoPswRefundQueryUrl
        {
            get
            {
                var url = Config.Get("ums.parking.refund.query.url");
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://unicontent.cn/zhtxproxy/v1.0/parking/standard/refund/status";
                }
                return url;
            }
        }

        /// <summary>
        /// Same parse-or-default rule, keyed on ums.parking.refund.query.timeout.
        /// </summary>
        public static int NoPswRefundQueryTimeOut
        {
            get
            {
                int timeout = 5;    //Default timeout 5 seconds
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.parking.refund.query.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.parking.refund.query.timeout"));
                    }
                }
                catch (Exception)
                {
                }
                return timeout * 1000;
            }
        }
       
        /// <summary>
        /// 获取拼接好的真实post串
        /// </summary>
        public static String GetSortedUrlParams(UmsParkingRequest request)
        {
            // Pairs come out in the order JObject.FromObject emits the request's properties, not
            // sorted. signature and any member whose text is empty (a JSON null included) are
            // skipped, and values are joined raw with no URL encoding. Example: a=1, signature=x,
            // b="" gives "a=1".
            JObject j = JObject.FromObject(request);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair <String, JToken> kv in j)
            {
                if (kv.Key == "signature" || kv.Value.ToString() == "")
                {
                    continue;
                }
                // The first pair gets no leading ampersand, so the result never starts with &.
                if (sb.Length == 0)
                {
                    sb.Append(kv.Key + "=" + kv.Value);
                }
                else
                {
                    sb.Append("&" + kv.Key + "=" + kv.Value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds a new object holding jobj's members minus signature and empty-text ones, ordered
        /// by key. Hashtable.Add cannot meet a duplicate here because a JObject's property names
        /// are unique.
        /// </summary>
        public static JObject GetSortedJson(JObject jobj, bool allowEmpty)
        {
            Hashtable hashtable = new Hashtable();
            foreach (KeyValuePair<String, JToken> kv in jobj)
            {
                if (kv.Key == "signature" || kv.Value.ToString() == "")
                {
                    continue;
                }
                hashtable.Add(kv.Key, kv.Value);
            }

            return GetSortedJson(hashtable, allowEmpty);
        }

        private static JObject GetSortedJson(Hashtable parameters, bool allowEmpty)
        {

            ArrayList akeys = new ArrayList(parameters.Keys);
            // ArrayList.Sort uses Comparer.Default, so key order follows current-culture string
            // comparison rather than ordinal.
            akeys.Sort();

            JObject jOut =  new JObject();
            foreach (string k in akeys)
            {
                JToken junVal = (JToken)parameters[k];
                // With allowEmpty false, members whose text is empty are dropped; with true they
                // are kept.
                if (!allowEmpty && (junVal.ToString() == ""))
                {
                    continue;
                }

                jOut.Add(k, junVal);
            }

            return jOut;
        }

        /// <summary>
        /// 生成MAC签名数据
        /// </summary>
        /// <param name="msgKey">TraceTag渠道密钥</param>
        /// <param name="request">待签名的数据</param>
        public static String GenerateSign(String msgKey, UmsParkingRequest request)
        {
            //转换为JSON格式，并按JSON格式排序
            JObject jRequest = JObject.FromObject(request);
            // The MAC covers compact JSON of the non-empty, non-signature members in key order. A
            // member added to UmsParkingRequest therefore changes the signed text only when it has
            // a non-empty value.
            JObject jSortedRequest = GetSortedJson(jRequest, false);

            return SecurityUtil.EncodeMac(jSortedRequest.ToString(Newtonsoft.Json.Formatting.None), msgKey);
        }

        /// <summary>
        /// 生成请求数据
        /// </summary>
        /// <param name="request">待签名的数据</param>
        public static String GenerateSendData(UmsParkingRequest request)
        {
            //转换为JSON格式
            JObject jRequest = JObject.FromObject(request);
            // Unlike the signing paths, this keeps every member, signature and empty ones
            // included, in serialization order.
            return jRequest.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// 生成MAC签名数据，使用不排序的方式进行签名
        /// </summary>
        private static String GenerateSignNoSort(String msgKey, JObject jRequest)
        {
            // Removes signature from the JObject passed in, so the caller's object is changed. It
            // then logs the compact JSON at debug level and signs it in existing member order,
            // with empty values kept.
            jRequest.Remove("signature");
            String stringNeedsToBeSigned = jRequest.ToString(Newtonsoft.Json.Formatting.None);
            Logger.GetRoot().Debug(string.Format("在银联智慧通行中签名数据：{0}", stringNeedsToBeSigned));
            return SecurityUtil.EncodeMac(stringNeedsToBeSigned, msgKey);
        }

        /// <summary>
        /// 生成MAC签名数据，使用不排序的方式进行签名
        /// </summary>
        public static String GenerateSignNoSort(String msgKey, UmsParkingRequest request)
        {
            //转换为JSON格式
            JObject jRequest = JObject.FromObject(request);
            // A fresh JObject is built here, so the request object itself keeps its signature.
            return GenerateSignNoSort(msgKey, jRequest);
        }

        /// <summary>
        /// 生成MAC签名数据，使用不排序的方式进行签名，并且不对url进行转码
        /// </summary>
        public static String GenerateSignNoUrlConvert(String msgKey, JObject request)
        {
            // Same steps as the private GenerateSignNoSort, but with EncodeMacNoUrlConvert. The
            // caller's JObject loses its signature member, which also happens when it is checked
            // through ValidateSignNoUrlConvert.
            request.Remove("signature");
            String stringNeedsToBeSigned = request.ToString(Newtonsoft.Json.Formatting.None);
            Logger.GetRoot().Debug(string.Format("在银联智慧通行中签名数据：{0}", stringNeedsToBeSigned));
            return SecurityUtil.EncodeMacNoUrlConvert(stringNeedsToBeSigned, msgKey);
        }

        /// <summary>
        /// 生成MAC签名数据，并且不对url进行转码
        /// </summary>
        public static String GenerateSignNoUrlConvert(String msgKey, UmsParkingRequest request)
        {
            // Filtered and sorted exactly like GenerateSign; only the SecurityUtil MAC routine
            // differs, and nothing is logged.
            JObject jRequest = JObject.FromObject(request);
            JObject jSortedRequest = GetSortedJson(jRequest, false);

            return SecurityUtil.EncodeMacNoUrlConvert(jSortedRequest.ToString(Newtonsoft.Json.Formatting.None), msgKey);
        }
        /// <summary>
        /// 判断签名是否正确
        /// </summary>
        /// <param name="msgKey">TraceTag渠道密钥</param>
        /// <param name="request">待签名的数据</param>
        /// <param name="sign">sign</param>
        public static Boolean ValidateSign(String msgKey, UmsParkingRequest request, String sign)
        {
            // Recomputes the MAC and compares it with ==, an exact case-sensitive match. The
            // request's own signature member is left out of the recomputation, so the value to
            // check must be passed as sign.
            String mySign = GenerateSign(msgKey, request);

            return mySign == sign;
        }

        /// <summary>
        /// 判断签名是否正确,不排序
        /// </summary>
        public static Boolean ValidateSignNoSort(String msgKey, UmsParkingRequest request, String sign)
        {
            // The unsorted text keeps declared order and empty members, so validation must use the
            // same variant the sender signed with or the strings will not match.
            String mySign = GenerateSignNoSort(msgKey, request);

            return mySign == sign;
        }

        /// <summary>
        /// 判断签名是否正确
        /// </summary>
        public static Boolean ValidateSignNoUrlConvert(String msgKey, UmsParkingRequest request, String sign)
        {
            // Sorted, filtered recomputation through EncodeMacNoUrlConvert, compared exactly with
            // sign.
            String mySign = GenerateSignNoUrlConvert(msgKey, request);

            return mySign == sign;
        }


        /// <summary>
        /// 判断签名是否正确
        /// </summary>
        public static Boolean ValidateSignNoUrlConvert(String msgKey, JObject request, String sign)
        {
            // Strips signature from the JObject passed in before recomputing, then compares
            // exactly.
            String mySign = GenerateSignNoUrlConvert(msgKey, request);

            return mySign == sign;
        }        

        /// <summary>
        /// 创建Post消息
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Sends postData with a JSON content type through HttpHelper, passing null for the
            // other optional arguments. timeout is 10000 when omitted; the TimeOut properties
            // above yield values on the same scale, e.g. 5000 for their default.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/json", null);
        }

        public static HttpWebResponse CreateGetHttpResponse(string posturl, int timeout = 10000)
        {
            // Plain GET with the given timeout, sending no body or content type.
            return HttpHelper.CreateGetHttpResponse(posturl, timeout);
        }
        /// <summary>
        /// 返回UTC格式的时间
        /// </summary>
        public static String ToUtcString(DateTime dt)
        {
            // ToUniversalTime treats a DateTime of Unspecified kind as local before converting. T
            // and Z are not format specifiers and are copied literally, and fff adds milliseconds,
            // so the text is UTC with millisecond precision and a trailing Z.
            return dt.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }
    }

}
