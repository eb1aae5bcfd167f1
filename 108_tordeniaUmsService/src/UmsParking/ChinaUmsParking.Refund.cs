/*
 * Models the JSON reply of a parking refund status query. An outer response that inherits
 * UmsParkingResponse holds a data object, which holds the refund identifiers, amount, status and
 * an extension object of clearing details. The classes carry no logic: a data contract serializer
 * fills them by the Name given on each member.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 退款查询响应信息（停车接入）
    /// </summary>   
    [Serializable]
    [DataContract]
    public class UmsParkingRefundQueryResponse : UmsParkingResponse
    {
        private UmsParkingRefundQueryResponseData data;

        /// <summary>
        /// 响应数据
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingRefundQueryResponseData Data
        {
            get => data;
            set => data = value;
        }
    }

    /// <summary>
    /// 退款查询响应数据（停车接入）
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRefundQueryResponseData
    {
        /// <summary>
        /// The property is named OutTradeNo but binds to the key "orderId". JSON lookups and
        /// renames must follow the Name argument, not the property name.
        /// </summary>
        private string outTradeNo;
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            get => outTradeNo;
            set => outTradeNo = value;
        }

        private string upRefundId;
        /// <summary>
        /// 银联退款订单号
        /// </summary>
        [DataMember(Name = "upRefundId")]
        public string UpRefundId
        {
            get => upRefundId;
            set => upRefundId = value;
        }

        /// <summary>
        /// The refund amount arrives as an int in fen, so a refund of 3.00 yuan arrives as 300.
        /// </summary>
        private int refundAmount;
        /// <summary>
        /// 退款金额，单位为分
        /// </summary>
        [DataMember(Name = "refundAmount")]
        public int RefundAmount
        {
            get => refundAmount;
            set => refundAmount = value;
        }

        private string orderDate;
        /// <summary>
        /// 订单日期
        /// </summary>
        [DataMember(Name = "orderDate")]
        public string OrderDate
        {
            get => orderDate;
            set => orderDate = value;
        }

        /// <summary>
        /// The status is kept as the raw int and nothing here maps it to a meaning. Callers compare
        /// it against 0 to 3 themselves, and a value outside that set is stored unchanged.
        /// </summary>
        private int payStatus;
        /// <summary>
        /// 订单状态 0-退款成功 1-退款失败 2-退款处理中 3-退款待审批
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int PayStatus
        {
            get => payStatus;
            set => payStatus = value;
        }

        /// <summary>
        /// When the reply omits the extension object, ExtraInfo stays null. Callers must check it
        /// before reading QueryId or the settlement fields.
        /// </summary>
        private UmsParkingRefundQueryResponseExt extraInfo;
        /// <summary>
        /// 订单扩展信息
        /// </summary>
        [DataMember(Name = "extraInfo")]
        public UmsParkingRefundQueryResponseExt ExtraInfo
        {
            get => extraInfo;
            set => extraInfo = value;
        }
    }

    /// <summary>
    /// 退款查询响应数据扩展（停车接入）
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRefundQueryResponseExt
    {
        private string queryId;
        /// <summary>
        /// 银联交易查询流水号
        /// </summary>
        [DataMember(Name = "queryId")]
        public string QueryId
        {
            get => queryId;
            set => queryId = value;
        }

        private string traceNo;
        /// <summary>
        /// 银联系统跟踪号
        /// </summary>
        [DataMember(Name = "traceNo")]
        public string TraceNo
        {
            get => traceNo;
            set => traceNo = value;
        }

        private int traceTime;
        /// <summary>
        /// 银联系统跟踪时间
        /// </summary>
        [DataMember(Name = "traceTime")]
        public int TraceTime
        {
            get => traceTime;
            set => traceTime = value;
        }

        private string reqReserved;
        /// <summary>
        /// 商户请求保留域
        /// </summary>
        [DataMember(Name = "reqReserved")]
        public string ReqReserved
        {
            get => reqReserved;
            set => reqReserved = value;
        }

        /// <summary>
        /// The settlement amount is text, unlike the int RefundAmount. It stays null when the reply
        /// does not carry it.
        /// </summary>
        private string settleAmt;
        /// <summary>
        /// 清算币种金额（实际交易币种的金额，在退款时才会返回）
        /// </summary>
        [DataMember(Name = "settleAmt")]
        public string SettleAmt
        {
            get => settleAmt;
            set => settleAmt = value;
        }

        private string settleCurrencyCode;
        /// <summary>
        /// 清算币种码（实际交易币种的币种码，在退款时才会返回）
        /// </summary>
        [DataMember(Name = "settleCurrencyCode")]
        public string SettleCurrencyCode
        {
            get => settleCurrencyCode;
            set => settleCurrencyCode = value;
        }

        private string settleDate;
        /// <summary>
        /// 清算日期
        /// </summary>
        [DataMember(Name = "settleDate")]
        public string SettleDate
        {
            get => settleDate;
            set => settleDate = value;
        }
    }
}
