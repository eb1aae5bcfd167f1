/*
 * Holds the fields of a trade status query as a data contract. Each property is backed by a
 * private field and published under the lower-camel name given in its DataMember attribute. The
 * constructor fills the encoding, app id, transaction type and subtype with fixed defaults, so a
 * caller only needs to set the merchant, order, certificate and signature fields before the object
 * is serialized.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 交易状态查询请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class HZBankTradeQueryRequest
    {
        /// <summary>
        /// 构造新实例。为编码字段设置默认值
        /// </summary>
        public HZBankTradeQueryRequest()
        {
            // Defaults are assigned through the property setters, so a caller can still overwrite
            // any of them after construction. Fields not set here, such as CertId and SignAture,
            // stay null until filled.
            Encoding = "utf-8";
            SdkAppId = "201701";
            TxnType = "1009";
            TxnSubType = "100900";
        }

        private string encoding;
        /// <summary>
        /// 编码格式
        /// </summary>
        [DataMember(Name = "encoding")]
        public string Encoding
        {
            get => encoding;
            set => encoding = value;
        }

        private string sdkAppId;
        /// <summary>
        /// SDKAppID
        /// </summary>
        [DataMember(Name = "sdkAppId")]
        public string SdkAppId
        {
            get => sdkAppId;
            set => sdkAppId = value;
        }

        private string certId;
        /// <summary>
        /// 签名证书序列号
        /// </summary>
        [DataMember(Name = "certId")]
        public string CertId
        {
            get => certId;
            set => certId = value;
        }

        /// <summary>
        /// The contract name keeps the same mixed-case spelling as the property, so the serialized
        /// key is exactly "signAture". Changing the Name argument changes the key on the wire, even
        /// if the property name stays the same.
        /// </summary>
        private string signAture;
        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "signAture")]
        public string SignAture
        {
            get => signAture;
            set => signAture = value;
        }

        private string txnType;
        /// <summary>
        /// 交易类型
        /// </summary>
        [DataMember(Name = "txnType")]
        public string TxnType
        {
            get => txnType;
            set => txnType = value;
        }

        private string txnSubType;
        /// <summary>
        /// 交易子类型
        /// </summary>
        [DataMember(Name = "txnSubType")]
        public string TxnSubType
        {
            get => txnSubType;
            set => txnSubType = value;
        }

        private string merId;
        /// <summary>
        /// 商户代码。商户ID，请求查询的交易报文中的商户号
        /// </summary>
        [DataMember(Name = "merId")]
        public string MerId
        {
            get => merId;
            set => merId = value;
        }

        private string secMerId;
        /// <summary>
        /// 二级商户代码。请求查询的交易报文中的二级商户号
        /// </summary>
        [DataMember(Name = "secMerId")]
        public string SecMerId
        {
            get => secMerId;
            set => secMerId = value;
        }

        /// <summary>
        /// The constructor gives no value to TxnOrderId or OrigTxnOrderId, so both stay null unless
        /// the caller sets them.
        /// </summary>
        private string txnOrderId;
        /// <summary>
        /// 交易商户订单号
        /// </summary>
        [DataMember(Name = "txnOrderId")]
        public string TxnOrderId
        {
            get => txnOrderId;
            set => txnOrderId = value;
        }

        /// <summary>
        /// The transaction time is held as plain text. Nothing in this class parses or checks its
        /// format, so the caller must supply it in the form the receiving side expects.
        /// </summary>
        private string txnOrderTime;
        /// <summary>
        /// 交易支付转账时间，请求查询的交易报文中的交易转账时间
        /// </summary>
        [DataMember(Name = "txnOrderTime")]
        public string TxnOrderTime
        {
            get => txnOrderTime;
            set => txnOrderTime = value;
        }

        private string origTxnOrderId;
        /// <summary>
        /// 原交易订单号
        /// </summary>
        [DataMember(Name = "origTxnOrderId")]
        public string OrigTxnOrderId
        {
            get => origTxnOrderId;
            set => origTxnOrderId = value;
        }
    }
}
