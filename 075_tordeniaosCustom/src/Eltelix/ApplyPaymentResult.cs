using tordenia.os.Custom.Zenrerio;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// Payment-application result. The payment type and paid type are nullable here, unlike in
    /// ConfirmPayResultModel.
    /// </summary>
    [DataContract]
    public class EltelixApplyPaymentResult : ZenrerioWSResult
    {
        public EltelixApplyPaymentResult() : base() { }

        public EltelixApplyPaymentResult(string status, string errorCode) : base(status, errorCode) { }

        /// <summary>
        /// 车牌 
        /// </summary>
        [DataMember]
        public string plateNo { get; set; }

        /// <summary>
        /// 车牌类型
        /// </summary>
        [DataMember]
        public string plateColor { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string billID { get; set; }

        /// <summary>
        /// 订单时间
        /// </summary>
        [DataMember]
        public string billTime { get; set; }

        /// <summary>
        /// 应收
        /// </summary>
        [DataMember]
        public int shouldPay { get; set; }

        /// <summary>
        /// 缴费状态
        /// </summary>
        [DataMember]
        public int payStatus { get; set; }

        /// <summary>
        /// 实收
        /// </summary>
        [DataMember]
        public int actualPay { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember]
        public int discountAmount { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember]
        public string dealTime { get; set; }

        /// <summary>
        /// 缴费交易编号
        /// </summary>
        [DataMember]
        public string orderCode { get; set; }

        /// <summary>
        /// 缴费交易类型(查询，申请，包含脱机)
        /// </summary>
        [DataMember]
        public int? paidType { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public int? payType { get; set; }
    }

    /// <summary>
    /// Payment confirmation, sent as a request with its details in data.
    /// </summary>
    [DataContract]
    public class EltelixConfirmPayResult : ZenrerioRequest
    {
        [DataMember]
        public ConfirmPayResultData data { get; set; }
    }

    [DataContract]
    public class ConfirmPayResultData
    {
        /// <summary>
        /// 执行是否成功
        /// </summary>
        [DataMember]
        public bool success { get; set; }

        /// <summary>
        /// 请求ID
        /// </summary>
        [DataMember]
        public long requestId { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        [DataMember]
        public ConfirmPayResultModel @params { get; set; }
    }

    [DataContract]
    public class ConfirmPayResultModel
    {
        /// <summary>
        /// 停车记录编码
        /// </summary>
        [DataMember]
        public string parkingCode { get; set; }

        /// <summary>
        /// 车牌 
        /// </summary>
        [DataMember]
        public string plateNo { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string billID { get; set; }

        /// <summary>
        /// 订单时间
        /// </summary>
        [DataMember]
        public string billTime { get; set; }

        /// <summary>
        /// 应收
        /// </summary>
        [DataMember]
        public int shouldPay { get; set; }

        /// <summary>
        /// 缴费状态
        /// </summary>
        [DataMember]
        public int payStatus { get; set; }
        /// <summary>
        /// 实收
        /// </summary>
        [DataMember]
        public int actualPay { get; set; }
        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember]
        public string dealTime { get; set; }

        /// <summary>
        /// 缴费交易编号
        /// </summary>
        [DataMember]
        public string orderCode { get; set; }

        /// <summary>
        /// 缴费交易类型(查询，申请，包含脱机)
        /// </summary>
        [DataMember]
        public int paidType { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public int payType { get; set; }

        /// <summary>
        /// 车牌类型
        /// </summary>
        [DataMember]
        public int plateColor { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [DataMember]
        public int discountAmount { get; set; }
    }
}
