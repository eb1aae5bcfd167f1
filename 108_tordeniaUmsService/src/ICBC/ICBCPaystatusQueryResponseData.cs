/*
 * Receives a payment status query reply. It holds a return code and message, the message ID and
 * pay status, and then optional details: customer, card, amounts and discounts, trade and order
 * numbers, payment time, channel and third-party identifiers. Every value is kept as a string, so
 * amounts and times come through exactly as sent, without parsing. On reading, every member is
 * optional, because IsRequired defaults to false, and absent keys leave their fields null. On
 * writing, the four leading members and tp_order_id are emitted even when null, and the rest are
 * omitted.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    [Serializable]
    [DataContract]
    public class ICBCPaystatusQueryResponseData
    {
        private string returnCode;
        private string returnMsg;
        private string msgId;
        private string payStatus;
        private string custId;
        private string cardNo;
        private string totalAmt;
        private string pointAmt;
        private string ecouponAmt;
        private string merDiscAmt;
        private string couponAmt;
        private string bankDiscAmt;
        private string paymentAmt;
        private string outTradeNo;
        private string orderId;
        private string payTime;
        private string totalDiscAmt;
        private string bankName;
        private string channel;
        private string attach;
        private string tpCustId;
        private string trxSerNo;
        private string tpOrderId;
        private string buyerLogonId;
        private string subOpenId;
        private string bankType;
        private string tpUserId;
        private string openId;
        /// <summary>
        /// These two members hold the reply's status code and text; because they lack
        /// EmitDefaultValue = false, they appear in serialized output even when null.
        /// </summary>
        [DataMember(Name = "return_code")]
        public string ReturnCode
        {
            get{return returnCode;}
            set{returnCode = value;}
        }
        [DataMember(Name = "return_msg")]
        public string ReturnMsg
        {
            get{return returnMsg;}
            set{returnMsg = value;}
        }
        [DataMember(Name = "msg_id")]
        public string MsgId
        {
            get{return msgId;}
            set{msgId = value;}
        }
        /// <summary>
        /// pay_status is stored as raw text and is not mapped to any enum here, so the code that
        /// reads it decides what its values mean.
        /// </summary>
        [DataMember(Name = "pay_status")]
        public string PayStatus
        {
            get{return payStatus;}
            set{payStatus = value;}
        }
        /// <summary>
        /// The customer and card identifiers are optional and are left out of the output when null.
        /// </summary>
        [DataMember(Name = "cust_id", EmitDefaultValue = false, IsRequired = false)]
        public string CustId
        {
            get{return custId;}
            set{custId = value;}
        }
        [DataMember(Name = "card_no", EmitDefaultValue = false, IsRequired = false)]
        public string CardNo
        {
            get{return cardNo;}
            set{cardNo = value;}
        }
        /// <summary>
        /// The amount fields from total_amt through payment_amt, plus total_disc_amt below, are
        /// separate strings; this class neither sums them nor checks them against each other.
        /// </summary>
        [DataMember(Name = "total_amt", EmitDefaultValue = false, IsRequired = false)]
        public string TotalAmt
        {
            get{return totalAmt;}
            set{totalAmt = value;}
        }
        [DataMember(Name = "point_amt", EmitDefaultValue = false, IsRequired = false)]
        public string PointAmt
        {
            get{return pointAmt;}
            set{pointAmt = value;}
        }
        [DataMember(Name = "ecoupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string EcouponAmt
        {
            get{return ecouponAmt;}
            set{ecouponAmt = value;}
        }
        [DataMember(Name = "mer_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string MerDiscAmt
        {
            get{return merDiscAmt;}
            set{merDiscAmt = value;}
        }
        [DataMember(Name = "coupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string CouponAmt
        {
            get{return couponAmt;}
            set{couponAmt = value;}
        }
        [DataMember(Name = "bank_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string BankDiscAmt
        {
            get{return bankDiscAmt;}
            set{bankDiscAmt = value;}
        }
        [DataMember(Name = "payment_amt", EmitDefaultValue = false, IsRequired = false)]
        public string PaymentAmt
        {
            get{return paymentAmt;}
            set{paymentAmt = value;}
        }
        /// <summary>
        /// out_trade_no uses the same serialized key as OutTradeNo in ICBCB2CPayRequest.
        /// </summary>
        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo
        {
            get{return outTradeNo;}
            set{outTradeNo = value;}
        }
        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId
        {
            get{return orderId;}
            set{orderId = value;}
        }
        /// <summary>
        /// pay_time is kept as the text that was sent, and no date parsing happens, so an
        /// unexpected format cannot make deserialization fail.
        /// </summary>
        [DataMember(Name = "pay_time", EmitDefaultValue = false, IsRequired = false)]
        public string PayTime
        {
            get{return payTime;}
            set{payTime = value;}
        }
        [DataMember(Name = "total_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string TotalDiscAmt
        {
            get{return totalDiscAmt;}
            set{totalDiscAmt = value;}
        }
        [DataMember(Name = "bank_name", EmitDefaultValue = false, IsRequired = false)]
        public string BankName
        {
            get{return bankName;}
            set{bankName = value;}
        }
        [DataMember(Name = "channel", EmitDefaultValue = false, IsRequired = false)]
        public string Channel
        {
            get{return channel;}
            set{channel = value;}
        }
        [DataMember(Name = "attach", EmitDefaultValue = false, IsRequired = false)]
        public string Attach
        {
            get{return attach;}
            set{attach = value;}
        }
        /// <summary>
        /// tp_cust_id and trx_ser_no are optional identifiers that are dropped from the output when
        /// null.
        /// </summary>
        [DataMember(Name = "tp_cust_id", EmitDefaultValue = false, IsRequired = false)]
        public string TpCustId
        {
            get{return tpCustId;}
            set{tpCustId = value;}
        }
        [DataMember(Name = "trx_ser_no", EmitDefaultValue = false, IsRequired = false)]
        public string TrxSerNo
        {
            get{return trxSerNo;}
            set{trxSerNo = value;}
        }
        /// <summary>
        /// Unlike its neighbours, tp_order_id has no EmitDefaultValue = false, so it is written out
        /// even when null.
        /// </summary>
        [DataMember(Name = "tp_order_id")]
        public string TpOrderId
        {
            get{return tpOrderId;}
            set{tpOrderId = value;}
        }
        /// <summary>
        /// The buyer logon ID, sub open ID, bank type and user ID that follow are all optional and
        /// are left out of the output when null.
        /// </summary>
        [DataMember(Name = "buyer_logon_id", EmitDefaultValue = false, IsRequired = false)]
        public string BuyerLogonId
        {
            get{return buyerLogonId;}
            set{buyerLogonId = value;}
        }
        [DataMember(Name = "sub_open_id", EmitDefaultValue = false, IsRequired = false)]
        public string SubOpenId
        {
            get{return subOpenId;}
            set{subOpenId = value;}
        }
        [DataMember(Name = "bank_type", EmitDefaultValue = false, IsRequired = false)]
        public string BankType
        {
            get{return bankType;}
            set{bankType = value;}
        }
        [DataMember(Name = "tp_user_id", EmitDefaultValue = false, IsRequired = false)]
        public string TpUserId
        {
            get{return tpUserId;}
            set{tpUserId = value;}
        }
        /// <summary>
        /// This key is the camelCase openId rather than snake_case, so a reply must use exactly
        /// that spelling for the value to bind; a sub_open_id value goes to SubOpenId instead.
        /// </summary>
        [DataMember(Name = "openId", EmitDefaultValue = false, IsRequired = false)]
        public string OpenId
        {
            get{return openId;}
            set{openId = value;}
        }
    }
}
