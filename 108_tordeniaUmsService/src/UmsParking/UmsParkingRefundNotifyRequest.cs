/*
 * Reads a parking refund notification into three nested data-contract classes. The outer request
 * extends UmsParkingPostRequest2 and adds one data member. That data member carries the refund
 * details, and it nests extraInfo for the settlement details. JSON member names are fixed by the
 * DataMember attributes, not by the property names. The classes are also marked Serializable, so
 * the runtime serializer can copy them as well.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Web;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingRefundNotifyRequest : UmsParkingPostRequest2
    {
        /// <summary>
        /// The refund details sit under the "data" member. They stay null if the incoming body
        /// lacks that member.
        /// </summary>
        private UmsParkingRefundNotifyRequestData data;

        public UmsParkingRefundNotifyRequest() { }

        [DataMember(Name = "data")]
        public UmsParkingRefundNotifyRequestData Data { get => this.data; set => this.data = value; }
    }
    [Serializable]
    [DataContract]
    public class UmsParkingRefundNotifyRequestData
    {
        private string syncId;
        private string outTradeNo;
        private string upRefundId;
        /// <summary>
        /// This is an int, so the amount must arrive as a whole number. Its unit is whatever the
        /// sender uses.
        /// </summary>
        private int refundAmount;
        private string orderDate;
        /// <summary>
        /// The refund status is kept as a raw integer code, and no values are interpreted here.
        /// </summary>
        private int payStatus;
        /// <summary>
        /// Settlement details, stored under extraInfo.
        /// </summary>
        private UmsParkingRefundNotifyRequestDataeExt extraInfo;

        /// <summary>
        /// 回调请求流水号
        /// </summary>
        [DataMember(Name = "syncId")]
        public string SyncId { get => syncId; set => syncId = value; }
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo { get => outTradeNo; set => outTradeNo = value; }
        /// <summary>
        /// 退款流水号
        /// </summary>
        [DataMember(Name = "upRefundId")]
        public string UpRefundId { get => upRefundId; set => upRefundId = value; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "refundAmount")]
        public int RefundAmount { get => refundAmount; set => refundAmount = value; }
        /// <summary>
        /// 退款时间
        /// </summary>
        [DataMember(Name = "orderDate")]
        public string OrderDate { get => orderDate; set => orderDate = value; }
        /// <summary>
        /// 退款状态
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int PayStatus { get => payStatus; set => payStatus = value; }
        /// <summary>
        /// This member is null when the notification carries no extraInfo object.
        /// </summary>
        [DataMember(Name = "extraInfo")]
        public UmsParkingRefundNotifyRequestDataeExt ExtraInfo { get => extraInfo; set => extraInfo = value; }
    }
    [Serializable]
    [DataContract]
    public class UmsParkingRefundNotifyRequestDataeExt
    {
        private string queryId;
        private string traceNo;
        /// <summary>
        /// Unlike the other trace and settlement values, this is an int, so a non-numeric value
        /// would not fit it.
        /// </summary>
        private int traceTime;
        private string reqReserved;
        /// <summary>
        /// The settlement amount is a string here, while refundAmount is an int, so the two need
        /// different handling when compared.
        /// </summary>
        private string settleAmt;
        private string settleCurrencyCode;
        private string settleDate;

        /// <summary>
        /// 银联流水号
        /// </summary>
        [DataMember(Name = "queryId")]
        public string QueryId { get => queryId; set => queryId = value; }
        /// <summary>
        /// 原交易凭证号
        /// </summary>
        [DataMember(Name = "traceNo")]
        public string TraceNo { get => traceNo; set => traceNo = value; }
        /// <summary>
        /// Transaction time from the original trade, held as an integer.
        /// </summary>
        [DataMember(Name = "traceTime")]
        public int TraceTime { get => traceTime; set => traceTime = value; }
        /// <summary>
        /// 商户请求保留域
        /// </summary>
        [DataMember(Name = "reqReserved")]
        public string ReqReserved { get => reqReserved; set => reqReserved = value; }
        /// <summary>
        /// 清算金额
        /// </summary>
        [DataMember(Name = "settleAmt")]
        public string SettleAmt { get => settleAmt; set => settleAmt = value; }
        /// <summary>
        /// 清算币种
        /// </summary>
        [DataMember(Name = "settleCurrencyCode")]
        public string SettleCurrencyCode { get => settleCurrencyCode; set => settleCurrencyCode = value; }
        /// <summary>
        /// 清算日期
        /// </summary>
        [DataMember(Name = "settleDate")]
        public string SettleDate { get => settleDate; set => settleDate = value; }
    }
}
