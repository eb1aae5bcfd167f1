/*
 * Supplies configuration and request helpers for posting to the Selrevan platform. The three
 * properties read Config on every access and fall back to built-in defaults when a value is empty
 * or, for the numbers, cannot be parsed. GetFormData and GenerateSign both take the same JObject:
 * the first renders it as a key=value body, and the second signs a key-sorted copy built by the
 * two GetSortedJson overloads.
 */
using System;
using System.Text;
using System.Collections;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Selrevan
{
    /// <summary>
    /// 左邻的相关配置
    /// </summary>
    public class SelrevanConfig
    {
        /// <summary>
        /// 推送信息到左邻的地址
        /// </summary>
        public static string UploadParkInOutAddress
        {
            get
            {
                // An empty or missing setting falls back to a built-in default address.
                var result = Config.Get("selrevan.upload.parkInOut.address");
                if (string.IsNullOrEmpty(result))
                {
                    result = "http://test118.partner-platform.example/vdocking/ns/baotou/parking/trafficCallback";
                }
                return result;
            }
        }

        /// <summary>
        /// 放行车辆进出场之检查接口的时间间隔，单位：秒
        /// </summary>
        public static int UploadParkInOutInterval
        {
            get
            {
                // The value is in seconds and stays 5 when the setting is empty or int.Parse
                // throws, because the empty catch swallows the error.
                var interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("selrevan.upload.parkInOut.interval")))
                    {
                        interval = int.Parse(Config.Get("selrevan.upload.parkInOut.interval"));
                    }
                }
                catch
                {
                }
                return interval;
            }
        }

        /// <summary>
        /// 放行车辆进出场之检查接口的超时时间，单位：毫秒
        /// </summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                var timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("selrevan.upload.parkInOut.timeout")))
                    {
                        timeout = int.Parse(Config.Get("selrevan.upload.parkInOut.timeout"));
                    }
                }
                catch
                {
                }
                // Configured in seconds and returned in milliseconds: the default 10 gives 10000,
                // and a setting of 3 gives 3000.
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 获取form-data格式的参数
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>转换后的参数</returns>
        public static string GetFormData(JObject request)
        {
            // Keys keep the JObject's order and empty-string values are dropped, so
            // {"a":"1","b":"","c":"x"} gives "a=1&c=x"; values are written with no encoding step
            // here.
            var result = new StringBuilder();
            foreach (var item in request)
            {
                if (item.Value.ToString() == "")
                {
                    continue;
                }
                if (result.Length > 0)
                {
                    result.Append("&");
                }
                result.AppendFormat("{0}={1}", item.Key, item.Value);
            }
            return result.ToString();
        }

        /// <summary>
        /// 根据左邻提供的算法生成签名
        /// </summary>
        /// <param name="msgKey">签名密钥</param>
        /// <param name="request">请求参数</param>
        /// <returns>URL编码后的签名</returns>
        public static string GenerateSign(string msgKey, JObject request)
        {
            // Keys are sorted ordinally, signature and empty values are skipped, and each key and
            // value is appended with no separator. For example, {"b":"2","a":"1","signature":"z"}
            // becomes "a1b2" before SecurityUtil.GetSha1 with msgKey and UTF-8 URL encoding.
            var sorted = GetSortedJson(request, false);
            var value = new StringBuilder();
            foreach (var item in sorted)
            {
                if (item.Key == "signature" || item.Value.ToString() == "")
                {
                    continue;
                }
                value.Append(item.Key).Append(item.Value);
            }
            return HttpHelper.UrlEncode(SecurityUtil.GetSha1(msgKey, value.ToString()), Encoding.UTF8);
        }

        /// <summary>
        /// Removes signature and empty values before sorting; JObject keys are unique, so
        /// Hashtable.Add never meets a duplicate key here.
        /// </summary>
        private static JObject GetSortedJson(JObject jobj, bool allowEmpty)
        {
            var htable = new Hashtable();
            foreach (var item in jobj)
            {
                if (item.Key == "signature" || item.Value.ToString() == "")
                {
                    continue;
                }
                htable.Add(item.Key, item.Value);
            }
            return GetSortedJson(htable, allowEmpty);
        }

        /// <summary>
        /// With allowEmpty false, empty values are skipped; the JObject overload has already
        /// removed them, so for GenerateSign this check changes nothing.
        /// </summary>
        private static JObject GetSortedJson(Hashtable parameters, bool allowEmpty)
        {
            var akeys = new ArrayList(parameters.Keys);
            // ArrayList.Sort on strings uses an ordinal comparer, independent of the current
            // culture.
            akeys.Sort(StringComparer.Ordinal);

            var obj = new JObject();
            JToken val;
            foreach (string key in akeys)
            {
                // Hashtable returns values as object, so each one is cast back to the JToken
                // stored by the other overload.
                val = (JToken)parameters[key];
                if (!allowEmpty && val.ToString() == "")
                {
                    continue;
                }
                obj.Add(key, val);
            }
            return obj;
        }
    }
}
