/*
 * Generic request envelope pairing an optional message id with a typed data payload; messageId is
 * left out of the output while null, whereas data is always written.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 请求实体
    /// </summary>
    /// <typeparam name="TData">数据类型</typeparam>
    [Serializable]
    [DataContract]
    public class RequestEntity<TData>:DataBody, ClientSyncCommunicatorRequest
    {
        public RequestEntity():base()
        {
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string messageId { get; set; }

        [DataMember]
        public TData data { set; get; }
    }
}
