using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity.EvtaZa
{
    /// <summary>
    /// 服务器时间请求结果
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class ResponseServerTime : ResponseBase
    {
        /// <summary>
        /// 服务器当前时间
        /// </summary>
        [DataMember(Name = "Time")]
        public string Time { get; set; }
    }
}
