using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建设银行查询应答
    /// </summary>
    [DataContract]
    public class CcbB2CQueryResponse : CcbB2CResponse
    {
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "AMOUNT")]
        public string Amount { get; set; }
        /// <summary>
        /// 等待时间
        /// </summary>
        [DataMember(Name = "WAITTIME")]
        public string WaitTime { get; set; }
    }
}
