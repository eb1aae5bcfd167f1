/*
 * Defines the data contracts for an HZBank payment request and for one second-level merchant order
 * entry. Every value is a string named by its DataMember key, including amounts, times and the
 * currency code. HZBankRequest's constructor presets the encoding, SDK id and currency, so callers
 * set only the transaction fields and the signature. Nothing here builds or checks that signature.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using log4net;


using tordenia.Util;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// Properties stay null unless set, except the three preset in the constructor. No member sets
    /// EmitDefaultValue to false, so a data-contract serializer writes unset members as null
    /// instead of omitting them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HZBankRequest
    {
        private string encoding;

        private string sdkAppId;

        private string certId;

        private string signAture;

        private string txnType;

        private string txnSubType;

        private string aesWay;

        private string merId;

        private string secMerId;

        private string backEndUrl;

        private string txnOrderId;

        private string txnOrderTime;

        private string txnCcyType;

        /// <summary>
        /// Inside this class the simple name Encoding binds to this string property. Any use of the
        /// System.Text.Encoding type in here must therefore be written fully qualified.
        /// </summary>
        [DataMember(Name = "encoding")]
        public string Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        /// <summary>
        /// SDK企业密钥  这里的取值由杭州银行统一分配的SDK密钥
        /// </summary>
        [DataMember(Name = "sdkAppId")]
        public string SdkAppId
        {
            get { return sdkAppId; }
            set { sdkAppId = value; }
        }

        /// <summary>
        /// 合作伙伴支付公司公钥证书序列号
        /// </summary>
        [DataMember(Name = "certId")]
        public string CertId
        {
            get { return certId; }
            set { certId = value; }
        }

        /// <summary>
        /// 签名.
        /// 字典移位，每个字段名和字段值都 * 2， 移位前为(a , b), 二次移位前 （b , 2a . 3b ）  将二次移位的字符串 value用合作伙伴支付公司私钥进行签名
        /// </summary>
        [DataMember(Name = "signAture")]
        public string SignAture
        {
            get { return signAture; }
            set { signAture = value; }
        }

        /// <summary>
        /// 交易类型 .
        /// 消费填写01
        /// </summary>
        [DataMember(Name = "txnType")]
        public string TxnType
        {
            get { return txnType; }
            set { txnType = value; }
        }

        /// <summary>
        /// 交易子类型.
        /// 填写000101
        /// </summary>
        [DataMember(Name = "txnSubType")]
        public string TxnSubType
        {
            get { return txnSubType; }
            set { txnSubType = value; }
        }

        /// <summary>
        /// 相关字段属性取值在Response时以”a-“开头，表示key= value的RSA公钥加密密文字段，在Response时以”b-“开头，表示key=value 的AES加密密文.即当 这个参数为a时， 参数必须加密
        /// </summary>
        [DataMember(Name = "aesWay")]
        public string AesWay
        {
            get { return aesWay; }
            set { aesWay = value; }
        }

        /// <summary>
        /// 商户类型 .
        /// 为0时表示合作伙伴支付公司直接提交商户交易。为1时表示合作伙伴支付公司为交易中介，即合作伙伴支付公司提交平台。为2时表示合作伙伴支付公司为交易中介，即合作伙伴支付公司提交商户交易。则填写平台商户号.
        /// </summary>
        [DataMember(Name = "merId")]
        public string MerId
        {
            get { return merId; }
            set { merId = value; }
        }

        /// <summary>
        /// 合作伙伴支付公司二级商户号.
        /// 二级商户信息，如果商户类型填写1或者2，则不能为空  二级商户只支持一个,二级商户最大不超过20.
        /// </summary>
        [DataMember(Name = "secMerId")]
        public string SecMerId
        {
            get { return secMerId; }
            set { secMerId = value; }
        }

        /// <summary>
        /// 合作伙伴支付公司后台回调URL
        /// </summary>
        [DataMember(Name = "backEndUrl")]
        public string BackEndUrl
        {
            get { return backEndUrl; }
            set { backEndUrl = value; }
        }

        /// <summary>
        /// 合作伙伴支付公司交易订单号
        /// </summary>
        [DataMember(Name = "txnOrderId")]
        public string TxnOrderId
        {
            get { return txnOrderId; }
            set { txnOrderId = value; }
        }

        /// <summary>
        /// 合作伙伴支付公司订单时间
        /// </summary>
        [DataMember(Name = "txnOrderTime")]
        public string TxnOrderTime
        {
            get { return txnOrderTime; }
            set { txnOrderTime = value; }
        }

        /// <summary>
        /// 交易币种 .
        /// 目前 仅支持人民币填写填写156
        /// </summary>
        [DataMember(Name = "txnCcyType")]
        public string TxnCcyType
        {
            get { return txnCcyType; }
            set { txnCcyType = value; }
        }
        
        /// <summary>
        /// Presets Encoding to UTF-8, SdkAppId to a fixed literal and TxnCcyType to 156. The other
        /// ten properties start null, and a caller may overwrite any preset after construction.
        /// </summary>
        public HZBankRequest()
        {
            this.Encoding = "UTF-8";
            this.SdkAppId = "YOUR_SDK_APP_ID";
            this.TxnCcyType = "156";
        }


    }

    /// <summary>
    /// Despite the List in its name, each instance is a single entry holding one merchant id, order
    /// id, time, description and amount; the class holds no collection.
    /// </summary>
    [DataContract]
    public class SecOrderInfoList
    {
        private string secMerId;
        
        private string secOrderId;

        private string secOrderTime;

        private string secOrderBody;

        private string secTxnAmt;

        /// <summary>
        /// 二级商户号
        /// </summary>
        [DataMember(Name = "secMerId")]
        public string SecMerId
        {
            get { return secMerId; }
            set { secMerId = value; }
        }

        /// <summary>
        /// 二级订单号
        /// </summary>
        [DataMember(Name = "secOrderId")]
        public string SecOrderId
        {
            get { return secOrderId; }
            set { secOrderId = value; }
        }

        /// <summary>
        /// 二级订单时间
        /// </summary>
        [DataMember(Name = "secOrderTime")]
        public string SecOrderTime
        {
            get { return secOrderTime; }
            set { secOrderTime = value; }
        }

        /// <summary>
        /// 二级订单描述.内容举例：支付比特币费用
        /// </summary>
        [DataMember(Name = "secOrderBody")]
        public string SecOrderBody
        {
            get { return secOrderBody; }
            set { secOrderBody = value; }
        }

        /// <summary>
        /// 二级商户订单金额
        /// </summary>
        [DataMember(Name = "secTxnAmt")]
        public string SecTxnAmt
        {
            // The amount is a string, so no numeric check or unit conversion happens here;
            // formatting it is up to the caller.
            get { return secTxnAmt; }
            set { secTxnAmt = value; }
        }
        
        public SecOrderInfoList() { }
    }
}
