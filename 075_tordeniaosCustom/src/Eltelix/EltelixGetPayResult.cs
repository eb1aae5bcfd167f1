using tordenia.os.Custom.Zenrerio;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 1)	交易查询-getPayResult 
    /// </summary>
    [DataContract]
    public class EltelixGetPayResult : ZenrerioRequest
    {
        /// <summary>
        /// 数据
        /// </summary>
        [DataMember(Name = "data")]
        public GetPayResultModel data;
    }


    /// <summary>
    /// Query data sent with getPayResult. plateColor has no explicit name, so its member name is
    /// used on the wire.
    /// </summary>
    [DataContract]
    public class GetPayResultModel
    {
        /// <summary>
        /// pki账单id
        /// </summary>
        [DataMember(Name = "billID")]
        public string billID { get; set; }

        /// <summary>
        /// pki停车场id
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string parkingCode { get; set; }

        /// <summary>
        ///   车牌
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string plateNo { get; set; }

        /// <summary>
        /// 车牌颜色
        /// 0蓝1黑2白3黄4绿5其他
        /// </summary>
        [DataMember]
        public int plateColor { get; set; }
    }

    /// <summary>
    /// Reply to the pay-result query. The amount fields are ints, which suggests cents, though the
    /// code does not say.
    /// </summary>
    [DataContract]
    public class EltelixGetPayResultWSResult : ZenrerioWSResult
    {

        public EltelixGetPayResultWSResult() { }

        /// <summary>
        /// Passes status and error code to the base class for error replies.
        /// </summary>
        public EltelixGetPayResultWSResult(string status, string errorCode) : base(status, errorCode) { }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string plateNo { get; set; }

        /// <summary>
        /// 车牌颜色
        /// 0蓝1黑2白3黄4绿5其他
        /// </summary>
        [DataMember]
        public int plateColor { get; set; }

        /// <summary>
        /// 账单id是账单唯一码
        /// </summary>
        [DataMember(Name = "billID")]
        public string billID { get; set; }

        /// <summary>
        /// 停车时间（单位：分钟）
        /// </summary>
        [DataMember(Name = "billTime")]
        public string billTime { get; set; }

        /// <summary>
        /// 停车费用
        /// </summary>
        [DataMember(Name = "shouldPay")]
        public int shouldPay { get; set; }

        /// <summary>
        /// 0-违法账单
        /// 1-未缴费
        /// 2-已缴费  （已缴费车辆 shouldPay 可能不返回，因为会有优惠券、免费活动等，如果返回则肯定小于实际支付）
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int payStatus { get; set; }

        /// <summary>
        /// 实际支付金额
        /// </summary>
        [DataMember(Name = "actualPay")]
        public int actualPay { get; set; }

        /// <summary>
        /// 交易时间
        /// 格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "dealTime")]
        public string dealTime { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "orderCode")]
        public string orderCode { get; set; }

        /// <summary>
        /// 支付渠道
        /// 0.市民卡
        /// 1.支付宝
        /// 2.微信
        /// 3.银联
        /// 4.通联
        /// </summary>
        [DataMember(Name = "paidType")]
        public int? paidType { get; set; }

        /// <summary>
        /// 支付方式
        /// 0.无感
        /// 1.无人值守
        /// 2.现场人工
        /// 3.自助缴费
        /// 4.手机扫码
        /// </summary>
        [DataMember(Name = "payType")]
        public int payType { get; set; }

        /// <summary>
        /// 优惠金额，需要长按才显示
        /// </summary>
        [DataMember]
        public int discountAmount { get; set; }
    }

#if REPEATED_COPY // EltelixCheckDailyBillReq stands fuller in EltelixCheckDailyBillReq.cs
    /// <summary>
    /// 2)	补缴记录核对-checkDailyBill
    /// </summary>
    public class EltelixCheckDailyBillReq : ZenrerioRequest
    {
        /// <summary>
        /// This class has no DataContract attribute, so how this member serializes depends on the
        /// serializer in use.
        /// </summary>
        [DataMember]
        public EltelixCheckDailyBill data
        {
            get;set;
        }
    }
#endif

    /// <summary>
    /// 补缴记录核对model
    /// </summary>
    [DataContract]
    public class EltelixCheckDailyBill
    {
        [DataMember]
        public string plateNo { get; set; }

        [DataMember]
        public string parkingCode { get; set; }

        [DataMember]
        public string checkBillTime { get; set; }
    }
}
