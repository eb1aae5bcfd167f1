/*
 * Request contracts for the online payment gateway. A base class holds the merchant code, sent as
 * "MerId", and the payment request adds the order number, amount, currency, order type, callback
 * URL, bank, language, business type, two reserved fields and the signature. Properties carry both
 * DataMember and XmlElement names, so the same object can be written by a DataContract/JSON
 * serializer or by XmlSerializer with matching element names. Both payment constructors fill in
 * the fixed defaults CNY, B2C, UTF-8 and business type "01". SignMsg is never computed here and
 * must be set before the request is sent.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 支付请求信息
    /// </summary>
    [DataContract]
    [Serializable]
    [KnownType(typeof(UmsOnlinePayRequest))]
    [KnownType(typeof(UmsOnlinePayQueryRequest))]
    [KnownType(typeof(UmsOnlinePayRefundRequest))]
    public class UmsOnlinePayRequestBase
    {
        ///<summary>
        /// 银商在线支付商户代码
        ///</summary>
        private string merCode;
        /// <summary>
        /// 银商在线支付商户代码
        /// </summary>
        [DataMember(Name = "MerId")]
        public string MerCode
        {
            // MerCode goes out under the key "MerId". It has no XmlElement attribute, so
            // XmlSerializer uses the name "MerCode".
            get { return merCode; }
            set { merCode = value; }
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsOnlinePayRequestBase()
        {
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsOnlinePayRequestBase(string merCode)
            : this()
        {
            // Set through the property; the base class holds no other state.
            MerCode = merCode;
        }
    }

    /// <summary>
    /// 支付请求信息
    /// </summary>
    [DataContract]
    public class UmsOnlinePayRequest : UmsOnlinePayRequestBase
    {
        ///<summary>
        ///  交易类型
        ///</summary>
        public const string TRANS_ID = "40001";
        ///<summary>
        /// 订单号
        ///</summary>
        private string outTradeNo;
        ///<summary>
        ///   交易金额
        ///</summary> 
        private decimal amount;
        ///<summary>
        /// 交易币种
        ///</summary> 
        private string currCode;
        ///<summary>
        /// 订单类型
        ///</summary> 
        private string orderType;
        ///<summary>
        /// 回调地址
        ///</summary>
        private string callBackUrl;
        ///<summary>
        /// 银行类型
        ///</summary> 
        private string bankCode;
        ///<summary>
        /// 语言类型
        ///</summary>
        private string langType;
        ///<summary>
        /// 业务类型 1:商品支付、2:充值支付、3:商家账户支付
        ///</summary>
        private string buzType;
        ///<summary>
        /// 保留域1
        ///</summary> 
        private string reserved01;
        ///<summary>
        /// 保留域2
        ///</summary> 
        private string reserved02;
        ///<summary>
        /// 签名值
        ///</summary> 
        private string signMsg;

        ///<summary>
        /// 订单号
        ///</summary>
        [XmlElement("OrderNo")]
        [DataMember(Name = "OrderNo")]
        public string OutTradeNo
        {
            // OutTradeNo goes out as "OrderNo" under both serializers. Anyone renaming the
            // property must keep these attribute names, or the gateway will no longer find the
            // field.
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        ///<summary>
        /// 交易金额
        ///</summary>
        [XmlElement("OrderAmount")]
        [DataMember(Name = "OrderAmount")]
        public decimal Amount
        {
            // Amount is a decimal stored as given. Unlike the Shenzhen request, nothing here
            // scales it to fen, so the caller's unit is what is sent.
            get { return amount; }
            set { amount = value; }
        }

        ///<summary>
        /// 交易币种
        ///</summary>
        [DataMember(Name = "CurrCode")]
        public string CurrCode
        {
            // CurrCode has no XmlElement, so XmlSerializer uses the property name. That name
            // matches the DataMember name here.
            get { return currCode; }
            set { currCode = value; }
        }

        ///<summary>
        /// 订单类型
        ///</summary>
        [XmlElement("OrderType")]
        [DataMember(Name = "OrderType")]
        public string OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        ///<summary>
        /// 回调地址
        ///</summary>
        [XmlElement("CallBackUrl")]
        [DataMember(Name = "CallBackUrl")]
        public string CallBackUrl
        {
            get { return callBackUrl; }
            set { callBackUrl = value; }
        }

        ///<summary>
        /// 银行类型
        ///</summary>
        [XmlElement("BankCode")]
        [DataMember(Name = "BankCode")]
        public string BankCode
        {
            get { return bankCode; }
            set { bankCode = value; }
        }

        ///<summary>
        /// 语言类型
        ///</summary>
        [XmlElement("LangType")]
        [DataMember(Name = "LangType")]
        public string LangType
        {
            get { return langType; }
            set { langType = value; }
        }

        ///<summary>
        /// 业务类型
        ///</summary>
        [XmlElement("BuzType")]
        [DataMember(Name = "BuzType")]
        public string BuzType
        {
            get { return buzType; }
            set { buzType = value; }
        }

        ///<summary>
        /// 保留域1
        ///</summary>
        [XmlElement("Reserved01")]
        [DataMember(Name = "Reserved01")]
        public string Reserved01
        {
            get { return reserved01; }
            set { reserved01 = value; }
        }

        ///<summary>
        /// 保留域2
        ///</summary>
        [XmlElement("Reserved02")]
        [DataMember(Name = "Reserved02")]
        public string Reserved02
        {
            get { return reserved02; }
            set { reserved02 = value; }
        }

        ///<summary>
        /// 签名值
        ///</summary>
        [XmlElement("SignMsg")]
        [DataMember(Name = "SignMsg")]
        public string SignMsg
        {
            get { return signMsg; }
            set { signMsg = value; }
        }

        ///<summary>
        /// 初始化
        ///</summary>
        public UmsOnlinePayRequest()
        {
            // These defaults are applied on the empty path as well, so a deserialized or
            // hand-built request starts as CNY, B2C, UTF-8 and business type "01". Any of them may
            // be overwritten afterwards.
            this.CurrCode = "CNY";
            this.OrderType = "B2C";
            this.LangType = "UTF-8";
            this.BuzType = "01";
        }


        ///<summary>
        /// 初始化
        ///</summary>
        public UmsOnlinePayRequest(string merCode, string outTradeNo, decimal amount, string callBackUrl, string bankCode, string reserved01)
            : base(merCode)
        {
            // This constructor chains to base(merCode), not this(), so the defaults are repeated
            // here. Reserved02 and SignMsg are left null.
            OutTradeNo = outTradeNo;
            CurrCode = "CNY";
            OrderType = "B2C";
            LangType = "UTF-8";
            BuzType = "01";
            CallBackUrl = callBackUrl;
            Amount = amount;
            BankCode = bankCode;
            Reserved01 = reserved01;
        }
    }
}
