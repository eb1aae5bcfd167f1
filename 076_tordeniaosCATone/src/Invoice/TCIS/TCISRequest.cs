using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 云平台服务请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class TCISRequest
    {
        /// <summary>
        /// 应用唯一Id，平台分配
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }
        /// <summary>
        /// 平台票据校验值
        /// </summary>
        [DataMember(Name = "pkey")]
        public string Token { get; set; }
    }
}
