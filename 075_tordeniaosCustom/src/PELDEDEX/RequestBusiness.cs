/*
 * Business request envelope that adds encryption type, version, async flag, action, request type,
 * request id and content to the RequestBase fields.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class RequestBusiness : RequestBase
    {

        /// <summary>
        /// Defaults are encryptType "Base64", version "1" and async false. Action, RequestType,
        /// RequestId and Content start null, and with EmitDefaultValue true they are written as
        /// null until set.
        /// </summary>
        public RequestBusiness()
        {
            EncryptType = "Base64";
            Version = "1";
            Async = false;
        }

        // 数据加解密方式，当前仅支持 Base64
        [DataMember(Name = "encryptType", IsRequired = false, EmitDefaultValue = true)]
        public string EncryptType { get; set; }

        // 接口版本号
        [DataMember(Name = "version", IsRequired = false, EmitDefaultValue = true)]
        public string Version { get; set; }
        // 异步处理标记 1：异步处理；0：同步处理
        [DataMember(Name = "async", IsRequired = false, EmitDefaultValue = true)]
        public bool Async { get; set; }
        // 业务处理方法
        [DataMember(Name = "action", IsRequired = false, EmitDefaultValue = true)]
        public string Action { get; set; }
        [DataMember(Name = "requestType", IsRequired = false, EmitDefaultValue = true)]
        public string RequestType { get; set; }
        /// <summary>
        /// The DataMember attribute above still applies to RequestId, because the comment between
        /// them does not change the attribute's target.
        /// </summary>
        [DataMember(Name = "requestId", IsRequired = false, EmitDefaultValue = true)]
        // 本次请求被追踪的 ID 标示
        public string RequestId { get; set; }
        /// <summary>
        /// Async serializes as a JSON boolean, and Content is sent as whatever string the caller
        /// sets.
        /// </summary>
        [DataMember(Name = "content", IsRequired = false, EmitDefaultValue = true)]
        public string Content { get; set; }
        // 请求实体内容采用 Base64 格式加密。
    }
}
