/*
 * Holds the response to an ICBC refund, with each DataMember name giving the snake_case key.
 * Members marked EmitDefaultValue = false are left out of serialized output while null. The rest,
 * such as return_code, msg_id, cust_id, real_reject_amt, card_no and trace_no, are written even
 * when null. IsRequired = false lets a reply omit those keys on reading without error.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    [DataContract]
    [Serializable]
    public class ICBCRefundResponseData
    {
        /// <summary>
        /// ReturnCode is a string here, so comparing it with an int code needs conversion.
        /// </summary>
        private string returnCode;
        [DataMember(Name = "return_code")]
        public string ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }

        private string returnMsg;
        [DataMember(Name = "return_msg")]
        public string ReturnMsg
        {
            get { return returnMsg; }
            set { returnMsg = value; }
        }

        private string msgId;
        [DataMember(Name = "msg_id")]
        public string MsgId
        {
            get { return msgId; }
            set { msgId = value; }
        }

        private string outTradeNo;
        /// <summary>
        /// With EmitDefaultValue = false, a null out_trade_no produces no key at all instead of a
        /// null entry.
        /// </summary>
        [DataMember(Name = "out_trade_no",EmitDefaultValue = false,IsRequired = false)]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        private string custId;
        [DataMember(Name = "cust_id")]
        public string CustId
        {
            get { return custId; }
            set { custId = value; }
        }

        private string rejectNo;
        [DataMember(Name = "reject_no", EmitDefaultValue = false, IsRequired = false)]
        public string RejectNo
        {
            get { return rejectNo; }
            set { rejectNo = value; }
        }

        /// <summary>
        /// The property spelled RealRejectAamt binds to real_reject_amt, and the key, not the
        /// property name, is what appears on the wire.
        /// </summary>
        private string realRejectAmt;
        [DataMember(Name = "real_reject_amt")]
        public string RealRejectAamt
        {
            get { return realRejectAmt; }
            set { realRejectAmt = value; }
        }

        private string cardNo;
        [DataMember(Name = "card_no")]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        /// <summary>
        /// Refund amounts, points, coupons and discount splits are all strings, so any total across
        /// them must be parsed first. A missing key leaves its property null.
        /// </summary>
        private string rejectAmt;
        [DataMember(Name = "reject_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RejectAmt
        {
            get { return rejectAmt; }
            set { rejectAmt = value; }
        }

        private string rejectPoint;
        [DataMember(Name = "reject_point", EmitDefaultValue = false, IsRequired = false)]
        public string RejectPoint
        {
            get { return rejectPoint; }
            set { rejectPoint = value; }
        }

        private string rejectEcoupon;
        [DataMember(Name = "reject_ecoupon", EmitDefaultValue = false, IsRequired = false)]
        public string RejectEcoupon
        {
            get { return rejectEcoupon; }
            set { rejectEcoupon = value; }
        }

        private string rejectMerDiscAmt;
        [DataMember(Name = "reject_mer_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RejectMerDiscAmt
        {
            get { return rejectMerDiscAmt; }
            set { rejectMerDiscAmt = value; }
        }

        private string rejectBankDiscAmt;
        [DataMember(Name = "reject_bank_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string RejectBankDiscAmt
        {
            get { return rejectBankDiscAmt; }
            set { rejectBankDiscAmt = value; }
        }

        /// <summary>
        /// Order id and channel are written only when set, so replies built without them carry
        /// neither key.
        /// </summary>
        private string orderId;
        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        private string orderChannel;
        [DataMember(Name = "order_channel", EmitDefaultValue = false, IsRequired = false)]
        public string OrderChannel
        {
            get { return orderChannel; }
            set { orderChannel = value; }
        }

        /// <summary>
        /// trace_no has no EmitDefaultValue setting, so it is always emitted and appears as null
        /// when unset.
        /// </summary>
        private string traceNo;
        [DataMember(Name = "trace_no")]
        public string TraceNo
        {
            get { return traceNo; }
            set { traceNo = value; }
        }

        /// <summary>
        /// The refund detail is one string, and any nested content in it is not parsed by this
        /// class.
        /// </summary>
        private string refundDetail;
        [DataMember(Name = "refund_detail", EmitDefaultValue = false, IsRequired = false)]
        public string RefundDetail
        {
            get { return refundDetail; }
            set { refundDetail = value; }
        }
    }
}
