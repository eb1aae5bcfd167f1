/*
 * Sends two kinds of requests to the server at TalraviaUtilitiy.TalraViaServerURL as form-encoded
 * HTTP POSTs and turns each JSON reply into a response object. GetQRCode and VerifySsm follow the
 * same flow: log the request, post it through GetResponse, read the body, then deserialize it. Ret
 * "1" counts as success, and an empty reply or an exception is reported as Ret "0" instead of
 * being thrown.
 */
using ALROREN.AM.Unity;
using ALROREN.Monitor.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace ALROREN.Monitor.TalraViaQRCode
{
    /// <summary>
    /// TalraVia业务实现
    /// </summary>
    public class TalraviaBusiness : ITalraviaService
    {

        /// <summary>
        /// 获取随身码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseQRCode GetQRCode(RequestQRCode request)
        {
            // Ret starts at "0" so that any early exit reports failure.
            ResponseQRCode response = new ResponseQRCode() { Ret = "0" };
            try
            {
                var strUrl = TalraviaUtilitiy.TalraViaServerURL;
                Logger.Info("获取二维码图像.请求数据:" + JsonConvert.SerializeObject(request));
                var resq = GetResponse(strUrl, request);
                var strResponse = HttpHelper.GetResponseString(resq);
                if (string.IsNullOrEmpty(strResponse))
                {
                    response.Ret = "0";
                    Logger.Info("服务器无返回结果.");
                    return response;
                }
                // The deserialized object replaces the default one, so its Ret is whatever the
                // server sent; only "1" is logged as success.
                response = JsonConvert.DeserializeObject<ResponseQRCode>(strResponse);
                if (response.Ret != "1")
                {
                    Logger.Info("获取二维码图像失败.应答数据:" + strResponse);
                }
                else
                {
                    Logger.Info("获取二维码图像成功.");
                }
            }
            catch (Exception ex)
            {
                // An exception from the request, the read or the parsing ends here, and the caller
                // receives Ret "0" instead of the exception.
                response.Ret = "0";
                Logger.Info("获取二维码图像异常." + ex.Message, ex);
            }
            return response;
        }

        /// <summary>
        /// 验证随身码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseBase VerifySsm(RequestVerifyQRCode request)
        {
            ResponseBase response = new ResponseBase() { Ret = "0" };
            try
            {
                var strUrl = TalraviaUtilitiy.TalraViaServerURL;
                Logger.Info("验证随身码.请求数据:" + JsonConvert.SerializeObject(request));
                var resq = GetResponse(strUrl, request);
                var strResponse = HttpHelper.GetResponseString(resq);
                if (string.IsNullOrEmpty(strResponse))
                {
                    response.Ret = "0";
                    Logger.Info("服务器无返回结果.");
                    return response;
                }
                response = JsonConvert.DeserializeObject<ResponseBase>(strResponse);
                if (response.Ret != "1")
                {
                    Logger.Info("验证随身码失败.应答数据:" + strResponse);
                }
                else
                {
                    Logger.Info("验证随身码成功.");
                }
            }
            catch (Exception ex)
            {
                response.Ret = "0";
                Logger.Info("验证随身码异常." + ex.Message, ex);
            }
            return response;
        }


        public HttpWebResponse GetResponse(string url, RequestBase request)
        {
            var strParam = ToFormParameters(request);
            var contentType = "application/x-www-form-urlencoded";
            // The form body is posted with 10000 as the timeout argument, and the remaining
            // arguments are null.
            var result = HttpHelper.CreatePostHttpResponse(url, strParam, 10000, contentType, null, null, null);
            return result;
        }


        /// <summary>
        /// 将实体类序列化为[Key1=Value1&Key2=Value2]的form格式对象，实体类中的数据必须为字符串类型
        /// </summary>
        /// <param name="source">实体类对象</param>
        /// <returns>[Key1=Value1&Key2=Value2]的form格式对象</returns>
        public string ToFormParameters(object source)
        {
            StringBuilder strParams = new StringBuilder(string.Empty);
            if (source == null) throw new ArgumentNullException("source", "source参数不能为空");
            // Public properties are read through TypeDescriptor. Properties with null values are
            // skipped, while empty strings are sent as "Name=".
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(source))
            {
                var value = pd.GetValue(source);
                if (value != null)
                {
                    // Names and values are URL-encoded so that an & or = inside a value cannot
                    // split the pairs. Non-string values are written in their ToString form.
                    strParams.Append(HttpUtility.UrlEncode(pd.Name) + "=" + HttpUtility.UrlEncode(value + "") + "&");
                }
            }
            // Each pair ends with "&", and trimming removes the trailing one: Ret="1" with
            // Code=null gives "Ret=1". With no non-null properties the result is an empty string.
            return strParams.ToString().Trim(new char[] { '&' });
        }

    }
}
