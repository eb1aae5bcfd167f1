using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 充值模型
    /// </summary>
    [DataContract()]
    public class RechargeBase : ResultData
    {
        /// <summary>
        /// 序列号(自增ID)
        /// </summary>
        [DataMember()]
        public long SeqNo { get; set; }

        /// <summary>
        /// 充值机编号
        /// </summary>
        [DataMember()]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 充值收款员ID
        /// </summary>
        [DataMember()]
        public int OperID { get; set; }

        /// <summary>
        /// 充值收款员姓名
        /// </summary>
        [DataMember()]
        public string OperName { get; set; }

        /// <summary>
        /// 付款员ID(如果不是以定期车月票充值，则与OperID等效)
        /// </summary>
        [DataMember()]
        public int PayerID { get; set; }

        /// <summary>
        /// 付款员姓名
        /// </summary>
        [DataMember()]
        public string PayerName { get; set; }

        /// <summary>
        /// 卡号(车牌或月票卡号)
        /// </summary>
        [DataMember()]
        public string CardNo { get; set; }
    }
}
