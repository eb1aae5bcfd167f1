/*
 * Two plain data-contract classes carry the fields of a customer-to-business pay request and of a
 * signing request, each as private string fields exposed through get/set properties. Serializers
 * take the wire keys from the DataMember names, not from the C# property names. Neither class
 * validates, converts or links its values, so whatever a caller sets is written out as is.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// Every amount here is a string, so nothing checks that it is numeric or that the trade,
    /// original, discount and ignore amounts agree; any such rule must hold at the caller. No
    /// member sets EmitDefaultValue to false, so an unset field is still written, as null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbC2BPayRequestData
    {
        private string outNo;
        private string pmtTag;
        private string pmtName;
        /// <summary>
        /// Backs OrdName, whose wire key is ord_name, so the field, the property and the key all
        /// differ.
        /// </summary>
        private string orderName;
        private string originalAmount;
        private string discountAmount;
        private string ignoreAmount;
        private string tradeAmount;
        private string timeExpire;
        private string remark;
        private string tag;
        private string notifyUrl;

        /// <summary>
        /// 外部流水号
        /// </summary>
        [DataMember(Name = "out_no")]
        public string OutNo
        {
            get { return outNo; }
            set { outNo = value; }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "pmt_tag")]
        public string PmtTag
        {
            get { return pmtTag; }
            set { pmtTag = value; }
        }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        [DataMember(Name = "pmt_name")]
        public string PmtName
        {
            get { return pmtName; }
            set { pmtName = value; }
        }

        /// <summary>
        /// 订单名称
        /// </summary>
        [DataMember(Name = "ord_name")]
        public string OrdName
        {
            get { return orderName; }
            set { orderName = value; }
        }

        /// <summary>
        /// 金额（分）
        /// </summary>
        [DataMember(Name = "original_amount")]
        public string OriginalAmoUnt
        {
            // The odd casing of OriginalAmoUnt and DiscountAmoUnt affects only the C# names. The
            // keys stay original_amount and discount_amount, so renaming a property leaves the
            // wire format unchanged, while changing a DataMember Name would not.
            get { return originalAmount; }
            set { originalAmount = value; }
        }

        /// <summary>
        /// 折扣金额（分）
        /// </summary>
        [DataMember(Name = "discount_amount")]
        public string DiscountAmoUnt
        {
            get { return discountAmount; }
            set { discountAmount = value; }
        }

        /// <summary>
        /// 无折扣金额（分）
        /// </summary>
        [DataMember(Name = "ignore_amount")]
        public string IgnoreAmount
        {
            get { return ignoreAmount; }
            set { ignoreAmount = value; }
        }

        /// <summary>
        /// 交易金额（分）
        /// </summary>
        [DataMember(Name = "trade_amount")]
        public string TradeAmount
        {
            get { return tradeAmount; }
            set { tradeAmount = value; }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        [DataMember(Name = "time_expire")]
        public string TimeExpire
        {
            get { return timeExpire; }
            set { timeExpire = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 标签
        /// </summary>
        [DataMember(Name = "tag")]
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// 调用方异步通知地址
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyRrl
        {
            // NotifyRrl reads and writes notifyUrl and serializes as notify_url.
            get { return notifyUrl; }
            set { notifyUrl = value; }
        }
    }

    /// <summary>
    /// Unlike the pay request, this holds the inputs for a signature: a key, the plaintext body, a
    /// merchant id and a timestamp, all strings with no format checks.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbSignData
    {
        private string openKey;
        private string data;
        private string openId;
        private string timestamp;

        /// <summary>
        /// 商户公钥
        /// </summary>
        [DataMember(Name = "open_key")]
        public string OpenKey
        {
            get { return openKey; }
            set { openKey = value; }
        }

        /// <summary>
        /// 待签名的原始报文体（ 注意，这里是明文报文，不需要base64）
        /// </summary>
        [DataMember(Name = "data")]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "open_id")]
        public string OpenId
        {
            get { return openId; }
            set { openId = value; }
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string TimeStamp
        {
            // The timestamp is kept as text, so its format and time zone are left entirely to
            // whoever sets it.
            get { return timestamp; }
            set { timestamp = value; }
        }
    }
}
