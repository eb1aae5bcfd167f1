using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// 读卡开关
    /// </summary>
    [DataContract]
    public class CardReaderStatusConditionModel: CardReaderStatusBase
    {
        /// <summary>
        /// 同步时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime { get; set; }

        /// <summary>
        /// 采集时间起
        /// </summary>
        [DataMember]
        public DateTime CollectTimeStart { get; set; }

        /// <summary>
        /// 采集时间止
        /// </summary>
        [DataMember]
        public DateTime CollectTimeEnd { get; set; }
    }
}
