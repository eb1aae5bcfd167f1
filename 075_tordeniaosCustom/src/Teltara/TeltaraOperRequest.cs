using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// 停车券交授班数据。
    /// </summary>
    [DataContract]
    public class TeltaraOperRequest
    {
        /// <summary>
        /// 16位字符或数字,请使用平台唯一标识
        /// </summary>
        [DataMember(Name="handoverPerson")]
        public string HandoverPerson { get; set; }

        /// <summary>
        /// 时间戳 以毫秒为基础
        /// </summary>
        [DataMember(Name = "tradeTime")]
        public long TradeTime { get; set; }

        /// <summary>
        /// 16位字符或数字,请使用平台唯一标识
        /// </summary>
        [DataMember(Name = "transferPerson")]
        public string TransferPerson { get; set; }
    }
}
