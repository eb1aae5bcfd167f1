using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 商户订单全渠道退款查询参数
    /// </summary>
    [Serializable, DataContract]
    public class CmbMchordersRefundQueryResponse
    {
        /// <summary>
        /// 商户编号
        /// R
        /// @LEN=15
        /// </summary>
        [DataMember(Name = ("merId"))]
        public string MerId { get; set; }

        /// <summary>
        /// 订单号
        /// R
        /// @LEN=30
        /// </summary>
        [DataMember(Name = ("orderId"))]
        public string OrderId { get; set; }

        /// <summary>
        /// 交易流水号
        /// R
        /// @LEN=20
        /// </summary>
        [DataMember(Name = ("cmbOrderId"))]
        public string CmbOrderId { get; set; }

        /// <summary>
        /// 退款描述
        /// C
        /// @LEN=1..200
        /// </summary>
        [DataMember(Name = ("errDescription"))]
        public string ErrDescription { get; set; }

        /// <summary>
        /// 退款金额
        /// R
        /// @LEN=1..12
        /// </summary>
        [DataMember(Name = ("refundAmt"))]
        public string RefundAmt { get; set; }

        /// <summary>
        /// 优惠退款金额
        /// C
        /// @LEN=1..12
        /// </summary>
        [DataMember(Name = ("refundDscAmt"))]
        public string RefundDscAmt { get; set; }

        /// <summary>
        /// 优惠信息
        /// C
        /// @LEN=1..1024
        /// </summary>
        [DataMember(Name = ("couponInfo"))]
        public string CouponInfo { get; set; }

        /// <summary>
        /// 发卡方自定义域，原样返回
        /// C
        /// @LEN=1..100
        /// </summary>
        [DataMember(Name = ("issAddnData"))]
        public string IssAddnData { get; set; }

        /// <summary>
        /// 多级退货退款详情，有退货的情况下返回详情列表
        /// C
        /// @LEN=1..1024
        /// </summary>
        [DataMember(Name = ("refundDetail"))]
        public string RefundDetail { get; set; }

        /// <summary>
        /// 原始支付金额
        /// R
        /// @LEN=1..12
        /// </summary>
        [DataMember(Name = ("refundOrigAmt"))]
        public string RefundOrigAmt { get; set; }

        /// <summary>
        /// 退款的券面总金额
        /// R
        /// @LEN=1..12
        /// </summary>
        [DataMember(Name = ("refundCouponAmt"))]
        public string RefundCouponAmt { get; set; }

        /// <summary>
        /// 渠道订单号
        /// R
        /// @LEN=64
        /// </summary>
        [DataMember(Name = ("thirdOrderId"))]
        public string ThirdOrderId { get; set; }

        /// <summary>
        /// 币种
        /// R
        /// @LEN=3
        /// </summary>
        [DataMember(Name = ("currencyCode"))]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 交易状态
        /// R
        /// @LEN={S:Enum[F]=交易失败;S:Enum[S]=交易成功;}
        /// </summary>
        [DataMember(Name = ("tradeState"))]
        public string TradeState { get; set; }

        /// <summary>
        /// 交易时间
        /// R
        /// @LEN=14
        /// </summary>
        [DataMember(Name = ("txnTime"))]
        public string TxnTime { get; set; }

        /// <summary>
        /// 交易成功日期 遵守ISO 8610中的扩展格式
        /// R
        /// @LEN=10
        /// </summary>
        [DataMember(Name = ("endDate"))]
        public string EndDate { get; set; }

        /// <summary>
        /// 交易成功时间，遵守ISO 8610中的扩展格式
        /// R
        /// @LEN=8
        /// </summary>
        [DataMember(Name = ("endTime"))]
        public string EndTime { get; set; }

        /// <summary>
        /// 商户保留域 退款原样返回给商户
        /// C
        /// @LEN=1..1024
        /// </summary>
        [DataMember(Name = ("mchReserved"))]
        public string MchReserved { get; set; }

        /// <summary>
        /// 直冲退款返回
        /// C
        /// @LEN=1..1024
        /// </summary>
        [DataMember(Name = ("contractRefundResp"))]
        public string ContractRefundResp { get; set; }
    }
}
