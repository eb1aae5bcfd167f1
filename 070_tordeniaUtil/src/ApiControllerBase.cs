/*
 * Serves GET requests for Web API controllers whose input arrives as signed URL query parameters.
 * Get reads the query string once through QueryUrlParameters and builds a ReqJsonResult from it.
 * It checks that result's Sign against a signature that TopUtil.VerifySign recomputes with
 * Config.AppSecret, and only then passes the request to the subclass's DoBusiness. Every outcome,
 * success or exception, is wrapped in a ResJsonResult and returned as a JObject, with the request
 * and response logged at debug level.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using tordenia.Util.Result;
using Newtonsoft.Json.Linq;

namespace tordenia.Util
{
    public abstract class ApiControllerBase : ApiController
    {
        /// <summary>
        /// Query parameters parsed from the request URI. They are filled on first use and reused
        /// for the rest of this controller instance, so Get and subclasses read the same
        /// dictionary.
        /// </summary>
        private IDictionary<string, string> _urlParameters = null;

        /// <summary>
        /// 处理业务
        /// </summary>
        /// <param name="reqJsonResult"></param>
        /// <returns></returns>
        protected abstract JValue DoBusiness(ReqJsonResult reqJsonResult);

        /// <summary>
        /// 调用Get请求
        /// </summary>
        /// <param name="reqData"></param>
        public object Get([FromBody]JObject reqData)
        {
            ResJsonResult resJsonResult = new ResJsonResult();
            try
            {
                Logger.GetRoot().Debug(string.Format("state--req:{0}", Request.RequestUri.OriginalString));
                // 解析请求包
                ReqJsonResult reqJsonResult = ReqJsonResult.Create(QueryUrlParameters());

                // 验证签名
                if (!TopUtil.VerifySign(reqJsonResult.Sign, QueryUrlParameters(), string.Empty, Config.AppSecret))
                {
                    // The recomputed signature leaves out the sign parameter itself and covers no
                    // body data, so the client must sign only its other query parameters with the
                    // same secret.
                    throw new Exception("请求包签名错误");
                }

                // Reached only after the signature matched. An exception here is reported like a
                // bad signature, with code 100 and the exception message, and Data is left unset.
                var result = DoBusiness(reqJsonResult);

                resJsonResult.Code = "0";
                resJsonResult.Success = true;
                resJsonResult.Data = result;
            }
            catch (Exception ex)
            {
                resJsonResult.Code = "100";
                resJsonResult.Success = false;
                resJsonResult.Message = ex.Message;

                Logger.GetRoot().Error("Http服务 Get请求处理失败", ex);
            }

            JObject jobj = resJsonResult.ToJObject();

            Logger.GetRoot().Debug(string.Format("state--res:{0}", jobj.ToString(Newtonsoft.Json.Formatting.None)));

            return jobj;
        }

        /// <summary>
        /// 获取URL参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected string QueryUrlParameter(string key)
        {
            var dic = QueryUrlParameters();

            // Matches the key exactly and case-sensitively, returning null when no key matches.
            foreach (var kv in dic)
            {
                if (kv.Key == key)
                {
                    return kv.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取URL参数
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, string> QueryUrlParameters()
        {
            if (_urlParameters != null)
            {
                return _urlParameters;
            }

            _urlParameters = HttpHelper.GetUrlParameters(Request.RequestUri);
            return _urlParameters;
        }
    }
}
