/*
 * Posts a JSON string to a URL and reduces the outcome to one string. It returns empty when the
 * reply's Status is zero, and otherwise returns the reply's Message or the text of any exception
 * raised along the way. The reply body is read as the nested ResultResp type.
 */
using System;
using System.Net;
using System.IO;
using Newtonsoft.Json;


namespace BELRANOR.Util
{
    /// <summary>
    /// http请求工具类
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 发起http请求
        /// </summary>
        /// <param name="url">请求的目标地址</param>
        /// <param name="json">发送参数</param>
        /// <returns>成功返回空字符串，失败则返回出错信息</returns>
        public static string SendHttpRequest(string url, string json)
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.ContentType = "application/json";
                request.Method = "POST";
                using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                {
                    sw.Write(json);
                    sw.Flush();
                    sw.Close();
                }

                HttpWebResponse resp = request.GetResponse() as HttpWebResponse;
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                {
                    string respJson = sr.ReadToEnd();
                    var result = JsonConvert.DeserializeObject<ResultResp>(respJson);
                    // Any nonzero Status counts as failure and returns its Message. A zero Status
                    // falls through to the empty-string result at the end.
                    if (result.Status != 0)
                    {
                        return result.Message;
                    }                   
                }
            }
            catch (WebException ex)
            {
                // GetResponse also throws WebException for error HTTP status codes, so in that
                // case the body's Status is never read.
                return ex.Message;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }


        public class ResultResp
        {
            public int Status { get; set; }

            public string Message { get; set; }

            public DateTime? Time { get; set; }
        }
    }
}
