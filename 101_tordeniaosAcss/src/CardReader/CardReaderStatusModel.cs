using System;
using System.Runtime.Serialization;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// 读卡开关
    /// </summary>
    [DataContract]
    public class CardReaderStatusModel: CardReaderStatusBase
    {
        /// <summary>
        /// 采集时间
        /// </summary>
        [DataMember]
        public DateTime CollectTime { get; set; }
    }
}
