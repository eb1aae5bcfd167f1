using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 应答信息的封装类。
    /// </summary>
    [Serializable]
    [DataContract]
    public class BellenoResponse : ResultData
    {
        /// <summary>
        /// 错误代码 0 成功 4 您的请求过于频繁, 当前接口超出接口调用限制 401 签名错误 500 系统错误
        /// </summary>
        [DataMember(Name = "code")]
        public int ErrCode { get; set; }

        /// <summary>
        /// 错误信息 code为0时，返回success, 其它情况将返回具体错误原因
        /// </summary>
        [DataMember(Name = "msg", EmitDefaultValue = false, IsRequired = false)]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 响应数据
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false, IsRequired = false)]
        public JToken Data { get; set; }

        /// <summary>
        /// 初始化新实例。
        /// </summary>
        public BellenoResponse()
        {
        }
        /// <summary>
        /// 初始化新实例。
        /// </summary>
        /// <param name="errCode">错误代码，0 为成功</param>
        /// <param name="errMsg">错误信息</param>
        public BellenoResponse(int errCode, string errMsg)
        {
            // Data stays null here and is left out when serialized, since EmitDefaultValue is
            // false.
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }

        /// <summary>
        /// 初始化新实例。
        /// </summary>
        /// <param name="errCode">错误代码，0 为成功</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="data">响应数据</param>
        public BellenoResponse(int errCode, string errMsg, JToken data)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
            this.Data = data;
        }

        /// <summary>
        /// 转换为结果信息类实例。
        /// </summary>
        /// <returns>结果信息类实例。</returns>
        public ResResult ToResResult()
        {
            ResResult result = null;
            try
            {
                // Any failure while building the result turns into code 1 with the same message.
                result = new ResResult(this.ErrCode, this.ErrMsg);
                result.Data = this.Data;
            }
            catch (Exception)
            {
                result = new ResResult(1, this.ErrMsg);
            }
            return result;
        }

        /// <summary>
        /// 转换为Json对象。
        /// </summary>
        /// <returns></returns>
        public JObject ToJObject()
        {
            // Keys follow the wire names of the data contract; null message and data are written
            // as JSON null rather than left out.
            JObject jo = new JObject();
            jo["msg"] = this.ErrMsg;
            jo["code"] = this.ErrCode;
            jo["data"] = this.Data;

            return jo;
        }
    }
}
