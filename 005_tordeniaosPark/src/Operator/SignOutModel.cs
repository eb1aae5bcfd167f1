using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// Only members marked DataMember, including any in SignOutBase, are carried over WCF.
    /// </summary>
    [DataContract]
    public class SignOutModel : SignOutBase
    {
        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember]
        public string ParkID { get; set; }
        /// <summary>
        /// 签出时间
        /// </summary>
        [DataMember]
        public DateTime SignOutDate { get; set; }
        /// <summary>
        /// 车流量
        /// </summary>
        [DataMember]
        public int CarCount { get; set; }
        /// <summary>
        /// 月租
        /// </summary>
        [DataMember]
        public int MonthlyCarCount { get; set; }
        /// <summary>
        /// 临时
        /// </summary>
        [DataMember]
        public int TempCarCount { get; set; }
        /// <summary>
        /// 正常
        /// </summary>
        [DataMember]
        public int PayCarCount { get; set; }
        /// <summary>
        /// 欠费
        /// </summary>
        [DataMember]
        public int ArrearsCarCount { get; set; }
        /// <summary>
        /// 免费
        /// </summary>
        [DataMember]
        public int FreeCarCount { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        [DataMember]
        public int ReceivableAmount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember]
        public int PayAmount { get; set; }
        /// <summary>
        /// 实际金额(扣款后)
        /// </summary>
        [DataMember]
        public int RealAmount { get; set; }
        /// <summary>
        /// 欠费金额
        /// </summary>
        [DataMember]
        public int ArrearsAmount { get; set; }
    }
}
