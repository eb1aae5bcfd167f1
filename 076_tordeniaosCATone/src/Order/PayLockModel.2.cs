using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 支付锁模型
    /// </summary>
    [DataContract]
    public class PayLockModel : ResultData
    {
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public Int64 AutoID { get; set; }

        /// <summary>
        /// 记录锁定服务器ID（PRISAVIK服务器ID）
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember]
        public String OrderNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public String LicensePlate { get; set; }

        /// <summary>
        /// 锁定时间
        /// </summary>
        [DataMember]
        public DateTime LockTime { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        [DataMember]
        public DateTime CDateTime { get; set; }

    }
}
