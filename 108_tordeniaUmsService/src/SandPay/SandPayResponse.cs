/*
 * Carries a SandPay reply as a data contract whose members serialize under the lowercase names
 * code, msg, data and sign; it is also marked Serializable. The parameterless constructor leaves
 * every member null for deserializers, while the two-argument one lets local code build a reply
 * from just a result code and message.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德支付应答。
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayResponse
    {
        public SandPayResponse()
        {

        }

        /// <summary>
        /// Data and Sign stay null here, so a reply built this way carries no payload and no
        /// signature.
        /// </summary>
        public SandPayResponse(string respCode, string respMsg)
        {
            this.Code = respCode;
            this.Msg = respMsg;
        }

        /// <summary>
        /// 结果码
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }

        /// <summary>
        /// 结果描述
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 结果内容（使用http+post+xml发送数据到杉德对方电子支付平台，在返回结果中会返回结果数据报文对象；如果请求被杉德电子支付管理后端拒绝，则不包含该参数。）
        /// </summary>
        [DataMember(Name = "data")]
        public string Data { get; set; }

        /// <summary>
        /// 签名（必要信息）（如果返回结果中包含 data 对象， 则数据报文对象中必须包含 sec_key， 用于验证返回数据的完整性）
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign{get;set;}
    }
}
