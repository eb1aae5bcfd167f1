/*
 * Defines the data-contract shape of a gateway reply. A generic wrapper carries request
 * identifiers, an access token, a trace id, a typed payload in ObjectData, and an exception flag
 * with an ExceptionData detail object. Explicit DataMember names keep the serialized keys equal to
 * the property names.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// AngJie通用的API网关响应包装类
    /// </summary>
    /// <typeparam name="TData"></typeparam>
    [DataContract]
    public class ZalreLinResponseWrapper<TData>
    {
        /// <summary>
        /// 请求唯一编号
        /// </summary>
        [DataMember(Name = "UniqueKey")]
        public string UniqueKey { get; set; }
        /// <summary>
        /// 请求API标记
        /// </summary>
        [DataMember(Name = "MethodName")]
        public string MethodName { get; set; }
        /// <summary>
        /// These two members have no summary but are serialized under their own names like the
        /// rest.
        /// </summary>
        [DataMember(Name = "SourceMethodName")]
        public string SourceMethodName { get; set; }
        [DataMember(Name = "UserState")]
        public string UserState { get; set; }
        /// <summary>
        /// 请求令牌
        /// </summary>
        [DataMember(Name = "AccessToken")]
        public string AccessToken { get; set; }
        /// <summary>
        /// 追踪Id,可用于日志检索
        /// </summary>
        [DataMember(Name = "TraceId")]
        public string TraceId { get; set; }
        /// <summary>
        /// 响应数据消息体
        /// </summary>
        [DataMember(Name = "ObjectData")]
        public TData ObjectData { get; set; }
        /// <summary>
        /// 响应数据标记
        /// </summary>
        [DataMember(Name = "Tag")]
        public string Tag { get; set; }
        /// <summary>
        /// 表示API请求是否存在异常
        /// </summary>
        [DataMember(Name = "HasException")]
        public bool HasException { get; set; }
        /// <summary>
        /// 异常数据，特别是全局异常
        /// </summary>
        [DataMember(Name = "Exception")]
        public ExceptionData Exception { get; set; }

        /// <summary>
        /// The parameterless constructor leaves every member at its default, so HasException is
        /// false and Exception is null until they are set.
        /// </summary>
        public ZalreLinResponseWrapper()
        {
            
        }
        /// <summary>
        /// Sets only the exception pair. The identifiers, token and tag stay null, and ObjectData
        /// stays default(TData).
        /// </summary>
        public ZalreLinResponseWrapper(bool hasException, ExceptionData exceptionData)
        {
            this.HasException = hasException;
            this.Exception = exceptionData;
        }
    }
    

    /// <summary>
    /// ExceptionType is an int and Code is a string. No values for either are defined in this code.
    /// </summary>
    [DataContract]
    public class ExceptionData
    {
        /// <summary>
        /// This flag is separate from the wrapper's HasException, and nothing here keeps the two in
        /// step.
        /// </summary>
        [DataMember(Name = "HasException")]
        public Boolean HasException { get; set; }

        /// <summary>
        /// 异常类型
        /// </summary>
        [DataMember(Name = "ExceptionType")]
        public int ExceptionType { get; set; }

        /// <summary>
        /// 错误编码
        /// </summary>
        [DataMember(Name = "Code")]
        public string Code { get; set; }

        /// <summary>
        /// 友好化的错误消息
        /// </summary>
        [DataMember(Name = "Message")]
        public String Message { get; set; }

        /// <summary>
        /// 错误栈，用于WCF服务端直接传递到客户端打印
        /// </summary>
        [DataMember(Name = "StackTrace")]
        public string StackTrace { get; set; }
    }
}
