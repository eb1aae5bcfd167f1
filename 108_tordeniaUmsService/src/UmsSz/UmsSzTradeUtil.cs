/*
 * Supplies configuration and signing helpers for UnionPay no-password payment requests. The
 * gateway and timeout properties read Config on every access, fall back to built-in defaults, and
 * return timeouts in milliseconds. GenerateSign turns a request into a key=value string with a
 * SHA-2 Sign appended. ValidateSign rebuilds that string to check a received signature.
 * CreatePostHttpResponse posts form-encoded data through HttpHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.Util;

namespace tordenia.UmsService.UmsSz
{
    public class UmsSzTradeUtil
    {
        private static int _requestSn = 0;
        private static object _lockRequestSnOjbect = new object();

        /// <summary>
        /// 无密码支付使用的银联网关
        /// </summary>
        public static string PayGateway
        {
            get
            {
                // Read on each access. A null or empty setting falls back to the built-in test
                // gateway below.
                string s = Config.Get("ums.sz.nopswpay.gateway");
                if (string.IsNullOrEmpty(s))
                {
                    s = "http://szwgzftest.unionpay.com/access/unionpayPark";
                }
                return s;
            }
        }

        /// <summary>
        /// 无密码预查询超时时间（秒）
        /// </summary>
        public static int NoPswPreQueryTimeOut
        {
            get
            {
                // The default is 5 seconds. A missing value keeps the default, and a non-numeric
                // value makes int.Parse throw, which the empty catch swallows. The result is
                // seconds times 1000: a setting of 8 returns 8000 and "abc" returns 5000.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.sz.nopswpay.preQuery.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.sz.nopswpay.preQuery.timeout"));
                    }
                }
                catch (Exception)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 无密码预支付超时时间（秒）
        /// </summary>
        public static int NoPswPayTimeOut
        {
            get
            {
                // Same fallback and millisecond conversion as NoPswPreQueryTimeOut, keyed on the
                // pay setting.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.sz.nopswpay.pay.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.sz.nopswpay.pay.timeout"));
                    }
                }
                catch (Exception)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 无密码退款超时时间（秒）
        /// </summary>
        public static int NoPswPayRefundTimeOut
        {
            get
            {
                // Same fallback and conversion, keyed on the refund setting.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.sz.nopswpay.refund.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.sz.nopswpay.refund.timeout"));
                    }
                }
                catch (Exception)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 上传入场超时时间（秒）
        /// </summary>
        public static int UploadParkInTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.sz.nopswpay.uploadparkin.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.sz.nopswpay.uploadparkin.timeout"));
                    }
                }
                catch (Exception)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 上传离场超时时间（秒）
        /// </summary>
        public static int UploadParkOutTimeOut
        {
            get
            {
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.sz.nopswpay.uploadparkout.timeout")))
                    {
                        timeout = int.Parse(Config.Get("ums.sz.nopswpay.uploadparkout.timeout"));
                    }
                }
                catch (Exception)
                {
                }

                return timeout * 1000;
            }
        }

        /// <summary>
        /// 生成无密码支付请求的Sign
        /// </summary>
        /// <param name="msgKey">慧商户的通讯key</param>
        /// <param name="request">无密码支付的请求</param>
        /// <returns></returns>
        public static string GenerateSign(string msgKey, UmsSzNoPswPayRequestBase request)
        {
            // Serializes the request with Json.NET, so the pairs follow the order in which
            // Json.NET emits the properties.
            JObject ro = JObject.FromObject(request);

            // 构造有序集合
            Hashtable ht = new Hashtable();
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, JToken> kv in ro)
            {
                // The request's own Sign property is skipped, so a signature already filled in
                // never feeds into the new one.
                if (kv.Key == "Sign")
                {
                    continue;
                }

                // Fields whose text is empty are left out of both the string and the hash. For
                // example, A="1", B="", C="x" yields A=1&C=x.
                if (kv.Value.ToString() == "")
                {
                    continue;
                }

                // Hashtable.Add throws on a duplicate key, so a request field serialized as key
                // would collide with the msgKey entry added below.
                ht.Add(kv.Key, kv.Value.ToString());

                if (sb.Length == 0)
                {
                    sb.Append(string.Format("{0}={1}", kv.Key, kv.Value));
                }
                else
                {
                    sb.Append(string.Format("&{0}={1}", kv.Key, kv.Value));
                }

            }

            // 添加通讯key
            ht.Add("key", msgKey);

            // msgKey is part of the hash input but not of the returned text, so the result looks
            // like A=1&C=x&Sign=<hash>. SecurityUtil decides how the entries are ordered and
            // joined for hashing.
            return string.Format("{0}&Sign={1}", sb.ToString(), SecurityUtil.GetSha2(ht, Encoding.UTF8, false));
        }

        /// <summary>
        /// 验证的Sign是否正确
        /// </summary>
        /// <param name="msgKey">慧商户的通讯key</param>
        /// <param name="request">无密码支付的请求</param>
        /// <param name="sign">待验证的Sign</param>
        /// <returns></returns>
        public static bool ValidateSign(string msgKey, UmsSzNoPswPayRequestBase request, string sign)
        {
            // Rebuilds the full signed string from the same key and request, ignoring the Sign
            // field the request already holds.
            string originalSign = GenerateSign(msgKey, request);
            // Takes everything after the last &Sign=, which is the hash because GenerateSign
            // appends it last. This also works when no field was kept and the string starts with
            // &Sign=.
            originalSign = originalSign.Substring(originalSign.LastIndexOf("&Sign=", StringComparison.Ordinal) + "&Sign=".Length);
            // The comparison is ordinal and case-sensitive, so a hash that differs only in letter
            // case fails.
            return originalSign == sign;
        }

        /// <summary>
        /// 创建Post的请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Posts postData as form-urlencoded with a default timeout of 10000 ms. The caller
            // receives the HttpWebResponse and must dispose it.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/x-www-form-urlencoded", null);
        }
    }
}
