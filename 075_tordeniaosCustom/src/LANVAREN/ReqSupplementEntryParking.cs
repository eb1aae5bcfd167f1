using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    /// <summary>
    /// Shared request fields for supplementary entry and exit calls. Only members marked DataMember
    /// are serialized, so a new field needs that attribute to be sent.
    /// </summary>
    [DataContract]
    public class ReqBase
    {
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember]
        public string CarNum { get; set; }

        /// <summary>
        /// 记录编号
        /// </summary>
        [DataMember]
        public string RecordCode { get; set; }
    }

    /// <summary>
    /// 补充出场请求
    /// </summary>
    [DataContract]
    public class ReqOutPay: ReqBase
    {
        /// <summary>
        /// 出场编码
        /// </summary>
        [DataMember]
        public string OutCross { get; set; }
    }
}
