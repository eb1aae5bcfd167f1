/*
 * Data contracts for merchant-order messages: refund request, refund notification and order query,
 * all derived from CmbMchordersRequest. Each is serialized under camelCase member names. Amounts,
 * codes and times are carried as strings, so their formatting is left to whoever fills them;
 * nothing here parses or checks them.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    [Serializable, DataContract]
    public class CmbMchordersRefundRequest : CmbMchordersRequest
    {

        [DataMember(Name = "origOrderId")]
        public string OrigOrderId { get; set; }


        [DataMember(Name = "origCmbOrderId")]
        public string OrigCmbOrderId { get; set; }


        [DataMember(Name = "notifyUrl")]
        public string NotifyUrl { get; set; }


        /// <summary>
        /// TxnAmt, RefundAmt, RefundOrigAmt and RefundCouponAmt are independent strings. No
        /// relation between them is enforced here.
        /// </summary>
        [DataMember(Name = "txnAmt")]
        public string TxnAmt { get; set; }


        [DataMember(Name = "refundAmt")]
        public string RefundAmt { get; set; }


        [DataMember(Name = "refundOrigAmt")]
        public string RefundOrigAmt { get; set; }


        [DataMember(Name = "refundCouponAmt")]
        public string RefundCouponAmt { get; set; }


        [DataMember(Name = "currencyCode")]
        public string CurrencyCode { get; set; }


        [DataMember(Name = "refundReason")]
        public string RefundReason { get; set; }


        [DataMember(Name = "mchReserved")]
        public string MchReserved { get; set; }

        [DataMember(Name = "acqAddnData")]
        public string AcqAddnData { get; set; }

        [DataMember(Name = "goodsDetail")]
        public string GoodsDetail { get; set; }

        [DataMember(Name = "queryOptions")]
        public string QueryOptions { get; set; }

        [DataMember(Name = "contractRefundReq")]
        public string ContractRefundReq { get; set; }

        /// <summary>
        /// CurrencyCode defaults to "156" only when the object is built through this constructor,
        /// and later assignment can replace it. DataContractSerializer does not run constructors
        /// when deserializing, so a deserialized instance holds only what the data carried.
        /// </summary>
        public CmbMchordersRefundRequest()
        {
            CurrencyCode = "156";
        }
    }

    /// <summary>
    /// Refund notification message. Unlike the refund request, it sets no default CurrencyCode, so
    /// the field stays null until assigned.
    /// </summary>
    [Serializable, DataContract]
    public class CmbMchordersRefundNotifyReques : CmbMchordersRequest
    {

        [DataMember(Name = "refundAmt")]
        public string RefundAmt { get; set; }

        [DataMember(Name = "refundDscAmt")]
        public string RefundDscAmt { get; set; }


        [DataMember(Name = "couponInfo")]
        public string CouponInfo { get; set; }


        [DataMember(Name = "issAddnData")]
        public string IssAddnData { get; set; }

        [DataMember(Name = "refundOrigAmt")]
        public string RefundOrigAmt { get; set; }

        [DataMember(Name = "refundCouponAmt")]
        public string RefundCouponAmt { get; set; }

        [DataMember(Name = "thirdOrderId")]
        public string ThirdOrderId { get; set; }

        [DataMember(Name = "currencyCode")]
        public string CurrencyCode { get; set; }

        [DataMember(Name = "payType")]
        public string PayType { get; set; }

        [DataMember(Name = "txnTime")]
        public string TxnTime { get; set; }

        [DataMember(Name = "endDate")]
        public string EndDate { get; set; }

        [DataMember(Name = "endTime")]
        public string EndTime { get; set; }


        [DataMember(Name = "mchReserved")]
        public string MchReserved { get; set; }


        [DataMember(Name = "refundDetail")]
        public string RefundDetail { get; set; }


        [DataMember(Name = "contractRefundResp")]
        public string ContractRefundResp { get; set; }
    }

    /// <summary>
    /// Query message that adds only CmbOrderId and QueryOptions to the base request.
    /// </summary>
    [Serializable, DataContract]
    public class CmbMchordersQueryRequest : CmbMchordersRequest
    {

        [DataMember(Name = "cmbOrderId")]
        public string CmbOrderId { get; set; }

        [DataMember(Name = "queryOptions")]
        public string QueryOptions { get; set; }
    }
}
