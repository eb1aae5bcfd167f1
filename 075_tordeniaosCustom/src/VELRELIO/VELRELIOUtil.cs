/*
 * Two static helpers for VELRELIO calls: ConvertToString turns a RequestEntity into compact JSON,
 * and GetPostHttpResponse posts a string body in UTF-8 through PostHttpResponse and reads the
 * reply back with the same encoding.
 */
using System;
using Newtonsoft.Json;
using tordenia.os.Util.CaCenter;
using System.Text;
using System.Net;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using tordenia.os.Util;

namespace tordenia.os.Custom.VELRELIO
{
    [DataContract]
    public class VELRELIOUtil
    {
        //序列化json
        public static String ConvertToString(RequestEntity<object> request)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // Null properties are left out of the JSON rather than written as null.
            settings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(request, Formatting.None, settings);
        }
        //发送请求
        public static string GetPostHttpResponse(string hostUrl, string postData, string contentType, int timeout = 10 * 1000)
        {

            string json = string.Empty;

            Encoding encoding = Encoding.UTF8;

            WebHeaderCollection headerCollection = new WebHeaderCollection();

            // Content-Type is added only for a non-empty contentType; otherwise the header
            // collection is sent empty.
            if (!String.IsNullOrEmpty(contentType))
                headerCollection["Content-Type"] = contentType;

            HttpWebResponse response = PostHttpResponse.CreatePostHttpResponseJsonExt(hostUrl,
                postData, null, null, null, encoding, null, headerCollection);

            json = PostHttpResponse.GetStream(response, encoding);

            return json;
        }

    }
}
