/*
 * Carries query conditions for recharge and payment records: a sync time, a recharge date range
 * and a BuildType filter, on top of whatever RechargeBase provides.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;


namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// PayerPerNo and CardCode lack DataMember, so DataContract serialization skips them and they
    /// only travel within one process.
    /// </summary>
    [DataContract]
    public class RechargeConditionModel : RechargeBase
    {
        public RechargeConditionModel()
        { }
        [DataMember]
        public DateTime SyncTime { set; get; }

        /// <summary>
        /// 充值时间开始区间
        /// </summary>
        [DataMember]
        public DateTime RechargeDateStart { set; get; }

        /// <summary>
        /// 充值时间结束区间
        /// </summary>
        [DataMember]
        public DateTime RechargeDateEnd { set; get; }

        /// <summary>
        /// 充值对象
        /// </summary>
        public string PayerPerNo { set; get; }

        /// <summary>
        /// 车辆ID
        /// </summary>
        public string CardCode { set; get; }

        /// <summary>
        /// 0 查询所有记录，1 只查询缴费记录，2 只查询余额充值记录
        /// </summary>
        [DataMember]
        public int BuildType { set; get; }
    }
}
