/*
 * Serializes Valnoto requests to JSON without null members, and posts a JSON body through the API
 * gateway HttpUtil, signed with the app key and secret from system settings. The two methods are
 * independent: GetPostHttpResponse accepts any string, so output from ConvertToString is just one
 * possible body. The reply body comes back as a plain string for the caller to parse.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Collections.Generic;
using tordenia.os.Custom.aliyun_api_gateway_sdk.Util;
using System.IO;
using tordenia.os.Park.Controller;
using log4net;
using tordenia.os.Park.Car;

namespace tordenia.os.Custom.Valnoto
{
    [DataContract]
    public class ValnotoUtil
    {
        public static string ConvertToString(ValnotoRequest request)
        {
            //重新序列化，以免将值为NULL的项也一并序列化
            var jsonSetting = new JsonSerializerSettings();
            // Output is a single line with no indentation.
            jsonSetting.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(request, Formatting.None, jsonSetting);
        }

        public static string GetPostHttpResponse(string postHost, string postPath, string postData, int timeout = 10000)
        {
            string appKey = Config.Get("system.appKey");
            string appSecret = Config.Get("system.appSecret");

            Dictionary<string, string> headers = new Dictionary<string, string>();
            Dictionary<string, string> querys = new Dictionary<string, string>();
            Dictionary<string, string> bodys = new Dictionary<string, string>();
            List<string> signHeaderPrefixList = new List<string>();

            headers.Add("Content-Type", "application/json; charset=utf-8");
            headers.Add("Accept", "application/json; charset=utf-8");
            // The digest is computed over the UTF-8 bytes of postData, the same text placed in the
            // body, so the two must not diverge.
            headers.Add("Content-MD5", MessageDigestUtil.Base64AndMD5(Encoding.UTF8.GetBytes(postData)));
            bodys.Add("", postData);
            signHeaderPrefixList.Add("X-Ca-Timestamp");

            // The response is disposed when the block ends, after its body has been read to the
            // end as UTF-8; status, method and headers are echoed to the console.
            using (var response = HttpUtil.HttpPost(postHost, postPath, appKey, appSecret, 30000, headers, querys, bodys, signHeaderPrefixList))
            {
                Console.WriteLine(response.StatusCode);
                Console.WriteLine(response.Method);
                Console.WriteLine(response.Headers);
                var st = response.GetResponseStream();
                StreamReader sr = new StreamReader(st, Encoding.GetEncoding("utf-8"));
                return sr.ReadToEnd();
            }
        }
    }
}
