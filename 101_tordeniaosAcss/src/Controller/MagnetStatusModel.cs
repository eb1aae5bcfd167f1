using System;
using System.Runtime.Serialization;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// 门磁状态
    /// </summary>
    [DataContract]
    public class MagnetStatusModel : MagnetStatusBase
    {
        /// <summary>
        /// 采集时间
        /// </summary>
        [DataMember]
        public DateTime CollectTime { get; set; }  
    }
}
