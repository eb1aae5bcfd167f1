/*
 * Request used to fetch messages from an active MQ and answer a notify. The constructor presets
 * Base64 encoding, version 1, synchronous mode and the request type NOTIFY_GET, so callers set
 * only RespondFor.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>  
    /// 主动式MQ获取消息业务的请求实体类  
    /// </summary> 
    [Serializable]
    [DataContract]
    public class RequestMQGetBusiness : RequestBusiness
    {

        /// <summary>
        /// 构造函数  
        /// </summary>  
        public RequestMQGetBusiness()
        {
            this.EncryptType = "Base64";
            this.Version = "1";
            this.Async = false;
            this.RequestType = "NOTIFY_GET";

        }

        /// <summary>  
        /// 主动式MQ发送的消息包ID  
        /// 用于Notify通知的响应  
        /// </summary>  
        private string respondFor;

        /// <summary>  
        /// 主动式MQ发送的消息包ID  
        /// 用于Notify通知的响应  
        /// </summary>  
        [DataMember(Name = "respondFor", IsRequired = true, EmitDefaultValue = true)]
        public string RespondFor
        {
            // Marked IsRequired, so deserializing a payload that lacks respondFor throws; a null
            // value is still emitted when serializing.
            get { return respondFor; }
            set { respondFor = value; }
        }


    }
}
