/*
 * Holds a signed request's app_key, method, timestamp, sign and model fields. It is built from a
 * JObject or from string key-value pairs, and turned back into a JObject or a URL query string. A
 * new instance carries the current local time, to the second, as its timestamp until one is
 * supplied.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace tordenia.Util.Result
{
    /// <summary>
    /// 请求json结果
    /// </summary>
    public class ReqJsonResult : JsonResult
    {
        /// <summary>
        /// 应用Key
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// 方法
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string Sign { get; protected set; }



        /// <summary>
        /// 请求数据
        /// </summary>
        public JToken Data { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReqJsonResult()
        {
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }


        /// <summary>
        /// 从json对象中创建请求结果
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonResult Create(JObject jObject)
        {
            // Missing app_key, method, sign or timestamp keys become null, so the constructor's
            // timestamp is overwritten here. model must be present, because HasValues is read from
            // it. An empty model gives null Data, and a non-empty one must be a JSON object for
            // the cast.
            return new ReqJsonResult
            {
                AppKey = jObject["app_key"] == null ? null : jObject["app_key"].ToString(),
                Method = jObject["method"] == null ? null : jObject["method"].ToString(),
                Sign = jObject["sign"] == null ? null : jObject["sign"].ToString(),
                Timestamp = jObject["timestamp"] == null ? null : jObject["timestamp"].ToString(),
                Data = jObject["model"].HasValues ? (JObject)jObject["model"] : null,
            };
        }

        /// <summary>
        /// Keys are matched exactly, and from, nonce, branchno and any unknown keys are ignored.
        /// The constructor's timestamp is kept unless a timestamp key is present. An empty model
        /// value leaves Data null; otherwise the value must parse as a JSON object.
        /// </summary>
        public static ReqJsonResult Create(IDictionary<string, string> jObject)
        {
            var result = new ReqJsonResult();
            foreach (var item in jObject)
            {
                switch (item.Key)
                {
                    case "app_key":
                        result.AppKey = item.Value;
                        break;
                    case "method":
                        result.Method = item.Value;
                        break;
                    case "from":
                        break;
                    case "nonce":
                        break;
                    case "sign":
                        result.Sign = item.Value;
                        break;
                    case "branchno":
                        break;
                    case "timestamp":
                        result.Timestamp = item.Value;
                        break;
                    case "model":
                        result.Data = string.IsNullOrEmpty(item.Value) ? null : JObject.Parse(item.Value);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the same five keys that Create(JObject) reads, so a result converted here can be
        /// read back by that method.
        /// </summary>
        public override JObject ToJObject()
        {
            JObject result = new JObject();
            result["app_key"] = this.AppKey;
            result["method"] = this.Method;
            result["sign"] = this.Sign;
            result["timestamp"] = this.Timestamp;
            result["model"] = this.Data;
            return result;
        }

        public virtual string ToUrlParamStr()
        {
            // The model is left out. Each value is URL-encoded before it is inserted.
            return string.Format("app_key={0}&method={1}&timestamp={2}&sign={3}", HttpUtility.UrlEncode(AppKey), HttpUtility.UrlEncode(Method), HttpUtility.UrlEncode(Timestamp), HttpUtility.UrlEncode(Sign));
        }
    }
}
