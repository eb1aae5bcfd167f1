using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace tordenia.os.Util
{
    /// <summary>
    /// tordenia.os.Util's name for TordeNia.Common.HttpHelper (the fullest copy), plus the members
    /// its callers here use that it lacks.
    /// </summary>
    public class HttpHelper : TordeNia.Common.HttpHelper
    {
        public static string UrlDecode(string instr)
        {
            return UrlDecode(instr, Encoding.UTF8.WebName);
        }

        /// <summary>
        /// 解析URL中的查询参数
        /// </summary>
        public static Dictionary<string, string> GetUrlParameters(Uri uri)
        {
            Dictionary<string, string> urlParameters = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(uri.Query)) return urlParameters;

            foreach (string item in uri.Query.TrimStart('?').Split('&'))
            {
                if (string.IsNullOrEmpty(item)) continue;
                string[] kv = item.Split(new[] { '=' }, 2);
                urlParameters[HttpUtility.UrlDecode(kv[0])] = kv.Length > 1 ? HttpUtility.UrlDecode(kv[1]) : string.Empty;
            }
            return urlParameters;
        }

        /// <summary>
        /// 当前请求的客户端IP：经代理时取 X-Forwarded-For 的第一个地址
        /// </summary>
        public static string GetIpAddress()
        {
            HttpRequest request = HttpContext.Current.Request;
            string forwarded = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(forwarded))
            {
                return forwarded.Split(',')[0].Trim();
            }
            return request.UserHostAddress;
        }

        /// <summary>
        /// 下载图片到指定文件；timeout 不大于 0 时使用默认超时
        /// </summary>
        public static void DownloadPicture(string url, string fileFullName, int timeout)
        {
            using (HttpWebResponse response = CreateGetHttpResponse(url, timeout > 0 ? timeout : 0))
            using (Stream stream = response.GetResponseStream())
            using (FileStream file = File.Create(fileFullName))
            {
                stream.CopyTo(file);
            }
        }
    }
}
