using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    ///     月租续费接口请求内容的基础
    /// </summary>
    [DataContract]
    public class MonthlyPaymentBase
    {
        /// <summary>
        ///     流水号
        /// </summary>
        [DataMember]
        public long SeqNo { get; set; }
        /// <summary>
        /// 工作站编号
        /// </summary>
        [DataMember]
        public string WorkStationNo { get; set; }
        /// <summary>
        ///     操作员ID
        /// </summary>
        [DataMember]
        public int OperID { get; set; }
        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember]
        public string OperNo { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        [DataMember]
        public string OperName { get; set; }
        /// <summary>
        /// 车主ID
        /// </summary>
        [DataMember]
        public int PayerID { get; set; }
        /// <summary>
        /// 车主姓名
        /// </summary>
        [DataMember]
        public string PayerName { get; set; }
        /// <summary>
        /// 卡编号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string[] LicensePlates { get; set; }
        /// <summary>
        ///     收费类型ID
        /// </summary>
        [DataMember]
        public int ChargeTypeID { get; set; }
        /// <summary>
        /// 缴费方式
        /// </summary>
        [DataMember]
        public int PayType { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public int PaymentType { get; set; }
        /// <summary>
        /// 支付账号
        /// </summary>
        [DataMember]
        public string PayAccount { get; set; }
    }
}
