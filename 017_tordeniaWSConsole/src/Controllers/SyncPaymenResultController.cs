/*
 * Accepts a posted payment-result message, checks its signature against the URL query parameters,
 * the raw body and the configured app secret, and always replies with a JSON result object. A
 * valid signature gives code 0, success and a fixed string as data; any exception, a bad signature
 * included, gives code 100 with the exception message. URL parameters are parsed once and cached,
 * so the request object and the signature check see the same dictionary.
 */
using tordenia.os.Gate;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
// the sign check and the result with Code/Message/ToJObject this controller uses stand in tordenia.Util (070)
using TopUtil = tordenia.Util.TopUtil;
using ResResult = tordenia.Util.Result.ResJsonResult;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 消息返回
    /// </summary>
    public class SyncPaymenResultController : ApiController
    {
        /// <summary>
        ///消息服务
        /// </summary>
        /// <param name="value">接口数据</param>
        public object Post([FromBody]JObject value)
        {
          
            ResResult re = new ResResult();
            try
            {
                // The raw body text is read because the signature is computed over the body as
                // sent.
                string reqbody = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Debug(string.Format("state--req:{0}\r\n{1}", Request.RequestUri.OriginalString, reqbody));
                // The parsed query supplies the Sign value; Data holds the raw body as a JSON
                // string value.
                ReqResult rr = ReqResult.Create(QueryUrlParameters());
                rr.Data = new JValue(reqbody);
                if (!TopUtil.VerifySign(rr.Sign, this.QueryUrlParameters(), reqbody, Config.AppSecret))
                {
                    throw new Exception("请求包签名错误");
                }

                // The text {} is wrapped as a string value, so it serializes as a quoted string,
                // not an empty object.
                JValue jdata = new JValue("{}");

                re.Code = "0";
                re.Success = true;
                re.Data = jdata;
            }
            catch (Exception ex)
            {
                re.Code = "100";
                re.Success = false;
                re.Message = ex.Message;
                Logger.GetRoot().Error("Http服务 同步订单处理失败", ex);
            }
            JObject jo = re.ToJObject();
            Logger.GetRoot().Debug(string.Format("state--res:{0}", jo.ToString(Newtonsoft.Json.Formatting.None)));
            return jo;
        }
       /// <summary>
        /// Url参数
       /// </summary>
        private IDictionary<String, String> _urlParameters = null;
        /// <summary>
        /// 查询Url参数
        /// </summary>
        /// <param name="key">参数名</param>
        protected string QueryUrlParameter(String key)
        {
            // Exact, case-sensitive key match over all parameters; returns null when the key is
            // absent.
            IDictionary<String, String> urlParameters = this.QueryUrlParameters();

            foreach (KeyValuePair<String, String> dic in urlParameters)
            {
                if (dic.Key == key)
                {
                    return dic.Value;
                }
            }

            return null;
        }
        /// <summary>
        /// 转换成Url格式--字典
        /// </summary>
        protected IDictionary<String, String> QueryUrlParameters()
        {
            // The first call parses the request URI and stores the result; later calls reuse it.
            if (_urlParameters != null)
            {
                return _urlParameters;
            }
            // If parsing yields null, the cache stays empty and the next call parses again.
            _urlParameters = HttpHelper.GetUrlParameters(this.Request.RequestUri);
            return _urlParameters;
        }
    }
}
