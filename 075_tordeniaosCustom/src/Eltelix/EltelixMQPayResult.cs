using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 金华第三方缴费结果实体
    /// </summary>
    [DataContract]
    [Serializable]
    public class EltelixMQPayResult
    {
        /// <summary>
        /// Every member carries IsRequired = true, so a DataContractSerializer read fails on any
        /// payload that leaves one out; EmitDefaultValue = true also writes zeros and empty strings
        /// back out. The defaults set here keep a freshly built instance complete before any field
        /// is assigned.
        /// </summary>
        public EltelixMQPayResult()
        {
            this.plateNo = "";
            this.billID = "";
            // Times travel as strings, so this placeholder is sent as it stands and is never
            // parsed here.
            this.billTime = "1971-01-01 00:00:01";
            // Amounts are whole fen per the contract, so 0 means nothing due, and 400 would mean 4
            // yuan.
            this.shouldPay = 0;
            this.payStatus = 0;
            this.actualPay = 0;
            this.dealTime = "1971-01-01 00:00:01";
            this.orderCode = "";
            // Both type codes start at 1 (cash), because 0 has no meaning in the listed code set.
            this.paidType = 1;
            this.payType = 1;
            this.discountAmount = 0;
        }

        /// <summary>
        /// 是	出口车牌(例如: 浙B123456)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }
        /// <summary>
        /// string(22)	是	账单号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string billID { get; set; }
        /// <summary>
        /// 是	账单时间(例: 2012-12-02 12:42:44)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string billTime { get; set; }
        /// <summary>
        /// 是	订单总额(例: 400表示4元,单位:分,约定推送的所有 金额均为单位为分的整数金额)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int shouldPay { get; set; }
        /// <summary>
        /// 是	支付状态 0为未支付 1为已支付 2为支付失败
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payStatus { get; set; }
        /// <summary>
        /// 是 实际支付金额:(例: 400表示4元,单位:分)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int actualPay { get; set; }
        /// <summary>
        /// 是	缴费时间(成功完成时间) (例: 2012-12-02 12:42:44)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string dealTime { get; set; }
        /// <summary>
        /// 是	订单号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string orderCode { get; set; }
        /// <summary>
        /// 是	支持缴费类型 1:现金；2:微信；3:支付宝；4:银联闪付；5:称重；
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int paidType { get; set; }
        /// <summary>
        /// 是	支付类型 1:现金；2:微信；3:支付宝；4:银联闪付；5:称重；
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payType { get; set; }
        /// <summary>
        /// 是	折扣金额
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int discountAmount { get; set; }
        /// <summary>
        /// 不必须	车牌颜色 值对应悠停的颜色称 1：蓝、2：黄；3：黑；4：白；9：其他
        /// </summary>
        [DataMember]
        public int plateColor { get; set; }
    }
}
