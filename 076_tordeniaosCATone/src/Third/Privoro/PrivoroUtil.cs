/*
 * Helpers for Privoro calls that post a JSON body and build a request signature. Sign puts appkey,
 * hotelid, loc and ts first, in that order. It then adds every non-empty leaf value found under
 * params, uppercased and sorted, then the secret, and returns the uppercase MD5 of the whole
 * string.
 */
using System;
using System.Collections;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.Third.Privoro
{
    public class PrivoroUtil
    {
        #region 常量信息
        public const string SESSION_INVALID_CODE = "xmsopen.exception.request.session.invalid";
        #endregion

        public static string CreatePostHttpResponse(string posturl, string data, int timeout = 10000)
        {
            System.Net.HttpWebResponse resp = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/json");

            // A null response is logged and returned as null, so callers must check for it before
            // parsing.
            if (resp == null)
            {
                Logger.GetRoot().Error("无应答内容。");
                return null;
            }

            return HttpHelper.GetResponseString(resp);
        }

        public static string Sign(PrivoroRequest model, string secret)
        {
            // 将请求字符串转为JSON对象
            JObject json = JObject.FromObject(model);

            // 生成签名原始字符串(将所有value排序后按顺序拼接)
            ArrayList arrValues = new ArrayList();

            // These four keys must exist in the serialized model; a missing key gives null here
            // and ToString then throws.
            string signValue = json["appkey"].ToString() + json["hotelid"].ToString()
                 + json["loc"].ToString() + json["ts"].ToString();

            json["appkey"] = null;
            json["hotelid"] = null;
            json["loc"] = null;
            json["ts"] = null;
            json["secret"] = null;

            if (json["params"] != null)
            {
                WalkData(json["params"], arrValues);
            }

            // ArrayList.Sort uses each string's CompareTo, so the order depends on the values and
            // not on the order of their keys.
            arrValues.Sort();

            foreach (var value in arrValues)
            {
                signValue += value.ToString();
            }

            // 拼接上Secret
            signValue += secret;

            // 对原始字符串进行MD5运算,得到签名
            return SecurityUtil.Md5HashUpper(signValue);
        }

        /// <summary>
        /// Recurses through objects and arrays and collects only leaf values, ignoring keys. For
        /// params {"b":"x","a":[true,""]} it adds "X" and "TRUE" and skips the empty string.
        /// </summary>
        private static void WalkData(object data, ArrayList values)
        {
            //处理json对象
            if (data is JObject)
            {
                JObject tjson = data as JObject;
                foreach (var item in tjson)
                {
                    WalkData(item.Value, values);
                }
                return;
            }

            //处理json数组
            if (data is JArray)
            {
                JArray tjson = data as JArray;
                for (int i = 0; i < tjson.Count; i++)
                {
                    WalkData(tjson[i], values);
                }
                return;
            }

            //递归终约条件
            if (data != null && data.ToString() != "")
            {
                values.Add(data.ToString().ToUpper());
            }
        }

    }
}
