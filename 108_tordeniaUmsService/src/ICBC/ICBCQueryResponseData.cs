/*
 * Models an ICBC query reply as a data contract with one int member, return_code, and thirty-five
 * string members, each mapped by DataMember to its snake_case key. Six members (return_code,
 * return_msg, msg_id, pay_status, open_id and pay_type) are written on serialization whether or
 * not they hold a value. Every other member carries EmitDefaultValue = false and is left out while
 * null. The two-argument constructor fills only the code and message, and the parameterless one
 * leaves everything at defaults. No member is parsed or checked here.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC {
    /// <summary>
    /// Both [Serializable] and [DataContract] are applied; the DataMember names below, not the
    /// property or field names, decide the keys a data-contract serializer uses.
    /// </summary>
    [Serializable, DataContract]
    public  class ICBCQueryResponseData {
        /// <summary>
        /// This is the only non-string member: it defaults to 0 and is still written at 0, and an
        /// incoming return_code must be readable as an integer.
        /// </summary>
        private int return_code;
        private string return_msg;
        private string msg_id;
        private string pay_status;
        private string card_no;
        private string mer_id;
        /// <summary>
        /// Each *_amt member is held as the text received, so any sum or comparison needs the
        /// caller to parse it first.
        /// </summary>
        private string total_amt;
        private string point_amt;
        private string ecoupon_amt;
        private string mer_disc_amt;
        private string coupon_amt;
        private string bank_disc_amt;
        private string payment_amt;
        private string out_trade_no;
        private string order_id;
        /// <summary>
        /// pay_time is kept as text; no date format is assumed or parsed in this class.
        /// </summary>
        private string pay_time;
        private string total_disc_amt;
        private string attach;
        private string third_trade_no;
        private string third_party_return_code;
        private string third_party_return_msg;
        private string decr_flag;
        private string card_flag;
        private string open_id;
        private string pay_type;
        private string access_type;
        private string card_kind;
        private string third_party_coupon_amt;
        private string third_party_discount_amt;
        private string union_mcht_discount_amt;
        private string promotion_detail;
        private string union_activity_id;
        private string union_activity_nm;
        private string union_addn_print_info;
        private string union_iss_addn_data;
        private string order_status;
        /// <summary>
        /// return_code, return_msg, msg_id and pay_status have no EmitDefaultValue setting, so the
        /// default of true applies and they appear in serialized output even when 0 or null.
        /// </summary>
        [DataMember(Name = "return_code")]
        public int ReturnCode {
            get { return this.return_code; }
            set { this.return_code = value; }
        }
        [DataMember(Name = "return_msg")]
        public string ReturnMsg {
            get { return this.return_msg; }
            set { this.return_msg = value; }
        }
        [DataMember(Name = "msg_id")]
        public string MsgId {
            get { return this.msg_id; }
            set { this.msg_id = value; }
        }
        [DataMember(Name = "pay_status")]
        public string PayStatus {
            get { return this.pay_status; }
            set { this.pay_status = value; }
        }
        /// <summary>
        /// As with most members below, EmitDefaultValue = false drops this member from serialized
        /// output while it is null. IsRequired = false lets deserialization succeed when the key is
        /// absent, leaving the field null.
        /// </summary>
        [DataMember(Name = "card_no", EmitDefaultValue = false, IsRequired = false)]
        public string CardNo {
            get { return this.card_no; }
            set { this.card_no = value; }
        }
        [DataMember(Name = "mer_id", EmitDefaultValue = false, IsRequired = false)]
        public string MerId {
            get { return this.mer_id; }
            set { this.mer_id = value; }
        }
        [DataMember(Name = "total_amt", EmitDefaultValue = false, IsRequired = false)]
        public string TotalAmt {
            get { return this.total_amt; }
            set { this.total_amt = value; }
        }
        [DataMember(Name = "point_amt", EmitDefaultValue = false, IsRequired = false)]
        public string PointAmt {
            get { return this.point_amt; }
            set { this.point_amt = value; }
        }
        [DataMember(Name = "ecoupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string EcouponAmt {
            get { return this.ecoupon_amt; }
            set { this.ecoupon_amt = value; }
        }
        [DataMember(Name = "mer_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string MerDiscAmt {
            get { return this.mer_disc_amt; }
            set { this.mer_disc_amt = value; }
        }
        [DataMember(Name = "coupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string CouponAmt {
            get { return this.coupon_amt; }
            set { this.coupon_amt = value; }
        }
        [DataMember(Name = "bank_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string BankDiscAmt {
            get { return this.bank_disc_amt; }
            set { this.bank_disc_amt = value; }
        }
        [DataMember(Name = "payment_amt", EmitDefaultValue = false, IsRequired = false)]
        public string PaymentAmt {
            get { return this.payment_amt; }
            set { this.payment_amt = value; }
        }
        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo {
            get { return this.out_trade_no; }
            set { this.out_trade_no = value; }
        }
        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId {
            get { return this.order_id; }
            set { this.order_id = value; }
        }
        [DataMember(Name = "pay_time", EmitDefaultValue = false, IsRequired = false)]
        public string PayTime {
            get { return this.pay_time; }
            set { this.pay_time = value; }
        }
        [DataMember(Name = "total_disc_amt", EmitDefaultValue = false, IsRequired = false)]
        public string TotalDiscAmt {
            get { return this.total_disc_amt; }
            set { this.total_disc_amt = value; }
        }
        [DataMember(Name = "attach", EmitDefaultValue = false, IsRequired = false)]
        public string Attach {
            get { return this.attach; }
            set { this.attach = value; }
        }
        [DataMember(Name = "third_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string ThirdTradeNo {
            get { return this.third_trade_no; }
            set { this.third_trade_no = value; }
        }
        /// <summary>
        /// This code is a string, unlike the int return_code, so the two codes cannot be compared
        /// without conversion.
        /// </summary>
        [DataMember(Name = "third_party_return_code", EmitDefaultValue = false, IsRequired = false)]
        public string ThirdPartyReturnCode {
            get { return this.third_party_return_code; }
            set { this.third_party_return_code = value; }
        }
        [DataMember(Name = "third_party_return_msg", EmitDefaultValue = false, IsRequired = false)]
        public string ThirdPartyReturnMsg {
            get { return this.third_party_return_msg; }
            set { this.third_party_return_msg = value; }
        }
        [DataMember(Name = "decr_flag", EmitDefaultValue = false, IsRequired = false)]
        public string DecrFlag {
            get { return this.decr_flag; }
            set { this.decr_flag = value; }
        }
        [DataMember(Name = "card_flag", EmitDefaultValue = false, IsRequired = false)]
        public string CardFlag {
            get { return this.card_flag; }
            set { this.card_flag = value; }
        }
        /// <summary>
        /// open_id and pay_type break the pattern of their neighbours: without EmitDefaultValue =
        /// false they are written even when null, as a null value under their keys.
        /// </summary>
        [DataMember(Name = "open_id")]
        public string OpenId {
            get { return this.open_id; }
            set { this.open_id = value; }
        }
        [DataMember(Name = "pay_type")]
        public string PayType {
            get { return this.pay_type; }
            set { this.pay_type = value; }
        }
        /// <summary>
        /// From here to the end, every member returns to the optional pattern: it is omitted while
        /// null and may be missing on input.
        /// </summary>
        [DataMember(Name = "access_type", EmitDefaultValue = false, IsRequired = false)]
        public string AccessType {
            get { return this.access_type; }
            set { this.access_type = value; }
        }
        [DataMember(Name = "card_kind", EmitDefaultValue = false, IsRequired = false)]
        public string CardKind {
            get { return this.card_kind; }
            set { this.card_kind = value; }
        }
        [DataMember(Name = "third_party_coupon_amt", EmitDefaultValue = false, IsRequired = false)]
        public string ThirdPartyCouponAmt {
            get { return this.third_party_coupon_amt; }
            set { this.third_party_coupon_amt = value; }
        }
        [DataMember(Name = "third_party_discount_amt", EmitDefaultValue = false, IsRequired = false)]
        public string ThirdPartyDiscountAmt {
            get { return this.third_party_discount_amt; }
            set { this.third_party_discount_amt = value; }
        }
        [DataMember(Name = "union_mcht_discount_amt", EmitDefaultValue = false, IsRequired = false)]
        public string UnionMchtDiscountAmt {
            get { return this.union_mcht_discount_amt; }
            set { this.union_mcht_discount_amt = value; }
        }
        /// <summary>
        /// promotion_detail is a single string; any structure inside it is not unpacked here.
        /// </summary>
        [DataMember(Name = "promotion_detail", EmitDefaultValue = false, IsRequired = false)]
        public string PromotionDetail {
            get { return this.promotion_detail; }
            set { this.promotion_detail = value; }
        }
        [DataMember(Name = "union_activity_id", EmitDefaultValue = false, IsRequired = false)]
        public string UnionActivityId {
            get { return this.union_activity_id; }
            set { this.union_activity_id = value; }
        }
        [DataMember(Name = "union_activity_nm", EmitDefaultValue = false, IsRequired = false)]
        public string UnionActivityNm {
            get { return this.union_activity_nm; }
            set { this.union_activity_nm = value; }
        }
        [DataMember(Name = "union_addn_print_info", EmitDefaultValue = false, IsRequired = false)]
        public string UnionAddnPrintInfo {
            get { return this.union_addn_print_info; }
            set { this.union_addn_print_info = value; }
        }
        [DataMember(Name = "union_iss_addn_data", EmitDefaultValue = false, IsRequired = false)]
        public string UnionIssAddnData {
            get { return this.union_iss_addn_data; }
            set { this.union_iss_addn_data = value; }
        }
        /// <summary>
        /// order_status is a separate member from pay_status; this class sets neither and keeps no
        /// rule linking them.
        /// </summary>
        [DataMember(Name = "order_status", EmitDefaultValue = false, IsRequired = false)]
        public string OrderStatus {
            get { return this.order_status; }
            set { this.order_status = value; }
        }

        /// <summary>
        /// Sets only ReturnCode and ReturnMsg. Serializing new ICBCQueryResponseData(1, "x") yields
        /// return_code 1, return_msg "x", and null for msg_id, pay_status, open_id and pay_type,
        /// while the other thirty members are omitted.
        /// </summary>
        public ICBCQueryResponseData(int code, string msg) {
            this.ReturnCode = code;
            this.ReturnMsg = msg;
        }

        /// <summary>
        /// Leaves return_code at 0 and every string null, for callers that create the object first
        /// and assign members afterwards.
        /// </summary>
        public ICBCQueryResponseData() { 
        }

    }
}
