/*
 * Holds the fields of a Swiftpass native-code pay request and maps each one to a single snake_case
 * name. That name serves both as the XML element name under a Document root and as the
 * data-contract member name, so XmlSerializer and data-contract serializers emit the same keys.
 * Each property only reads or writes its backing field, with no validation or conversion. The
 * constructor presets service, version, sign type and a nonce. The order number, body, amount, IP,
 * notify URL, optional times and the signature are left for the caller to fill before
 * serialization.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace tordenia.UmsService.Swiftpass
{
    /// <summary>
    /// Swiftpass移动支付请求报文,包含支付所需的相关信息（JSON格式）
    /// </summary>
    [XmlRoot("Document")]
    [DataContract]
    public class SwiftpassC2BPayRequest : SwiftpassC2BRequest
    {
        /// <summary>
        /// 默认值：unified.trade.native
        /// </summary>
        private string _service;

        /// <summary>
        /// 版本号，默认为1.0
        /// </summary>
        private string _version;

        /// <summary>
        /// 签名类型（默认RSA_1_1）
        /// </summary>
        private string _signType;

        /// <summary>
        /// 订单号（必填）
        /// </summary>
        private string _orderNo;

        /// <summary>
        /// 商品描述（必填）
        /// 商品名称，商品描述
        /// </summary>
        private string _body;

        /// <summary>
        /// 附加数据（非必填）
        /// </summary>
        private string _attach;

        /// <summary>
        /// 订单总金额，单位为分（必填）
        /// </summary>
        private int _amount;

        /// <summary>
        /// 商户终端IP (必填）
        /// 订单生成的机器IP
        /// </summary>
        private string _spbillCreateIp;

        /// <summary>
        /// 通知回调地址（回调地址必须外网可访问，不允许带参数）
        /// </summary>
        private string _notifyUrL;

        /// <summary>
        /// 订单生成时间，格式为yyyyMMddHHmmss
        /// </summary>
        private string _orderTime;

        /// <summary>
        /// 订单失效时间，格式为yyyyMMddHHmmss，注意：其取值必须大于orderTime
        /// </summary>
        private string _orderTimeoutDate;

        /// <summary>
        /// 随机字符串（必填）
        /// </summary>
        private string _nonceStr;

        /// <summary>
        /// 商户请求签名（必填）
        /// </summary>
        private string _signData;

        /// <summary>
        /// 默认值：unified.trade.native
        /// </summary>
        [XmlElement("service")]
        [DataMember(Name = "service")]
        public string Service
        {
            get { return this._service; }
            set { this._service = value; }
        }

        /// <summary>
        /// 报文版本号(1.0)
        /// </summary>
        [XmlElement("version")]
        [DataMember(Name = "version")]
        public string Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        /// <summary>
        /// 签名类型（默认RSA_1_1）
        /// </summary>
        [DataMember(Name = "sign_type")]
        [XmlElement("sign_type")]
        public string SignType
        {
            get { return this._signType; }
            set { this._signType = value; }
        }

        /// <summary>
        /// 订单号（必填）
        /// </summary>
        [DataMember(Name = "out_trade_no")]
        [XmlElement("out_trade_no")]
        public string OrderNo
        {
            get { return this._orderNo; }
            set { this._orderNo = value; }
        }

        /// <summary>
        /// 商品描述（必填）
        /// 商品名称，商品描述
        /// </summary>
        [XmlElement("body")]
        [DataMember(Name = "body")]
        public string Body
        {
            get { return this._body; }
            set { this._body = value; }
        }

        /// <summary>
        /// 附加数据（非必填）
        /// </summary>
        [DataMember(Name = "attach", IsRequired = false, EmitDefaultValue = false)]
        [XmlElement("attach")]
        public string Attach
        {
            // Because EmitDefaultValue is false, a null Attach is left out of data-contract output
            // instead of appearing as a null member.
            get { return this._attach; }
            set { this._attach = value; }
        }

        /// <summary>
        /// 支付金额（必填）
        /// 订单总金额，单位为分，如传入1元该参数则须传入100
        /// </summary>
        [XmlElement("total_fee")]
        [DataMember(Name = "total_fee")]
        public int Amount
        {
            // Being an int, total_fee is always emitted and is 0 if never set; the type caps an
            // order at 2147483647 fen, about 21,474,836.47 yuan. Example: 12.34 yuan is stored as
            // 1234.
            get { return this._amount; }
            set { this._amount = value; }
        }

        /// <summary>
        /// 商户终端IP (必填）
        /// 订单生成的机器IP
        /// </summary>
        [XmlElement("mch_create_ip")]
        [DataMember(Name = "mch_create_ip")]
        public string SpbillCreateIp
        {
            get { return this._spbillCreateIp; }
            set { this._spbillCreateIp = value; }
        }

        /// <summary>
        /// 通知回调地址
        /// 异步接收支付结果通知的回调地址，必须为外网可访问的路径，不能携带参数。
        /// </summary>
        [DataMember(Name = "notify_url")]
        [XmlElement("notify_url")]
        public string NotifyUrL
        {
            get { return this._notifyUrL; }
            set { this._notifyUrL = value; }
        }

        /// <summary>
        /// 订单生成时间，格式为yyyyMMddHHmmss（非必填）
        /// </summary>
        [XmlElement("time_start")]
        [DataMember(Name = "time_start")]
        public string OrderTime
        {
            // The value is passed through as given; nothing here checks that it has the 14-digit
            // yyyyMMddHHmmss form.
            get { return this._orderTime; }
            set { this._orderTime = value; }
        }

        /// <summary>
        /// 订单失效时间，格式为yyyyMMddHHmmss，注意：其取值必须大于orderTime（非必填）
        /// </summary>
        [DataMember(Name = "time_expire")]
        [XmlElement("time_expire")]
        public string OrderTimeoutDate
        {
            // Nothing here checks that time_expire is later than time_start; because both use the
            // fixed-width yyyyMMddHHmmss form, a plain string comparison orders them in time.
            get { return this._orderTimeoutDate; }
            set { this._orderTimeoutDate = value; }
        }

        /// <summary>
        /// 随机字符串（必填）
        /// </summary>
        [XmlElement("nonce_str")]
        [DataMember(Name = "nonce_str")]
        public string NonceStr
        {
            get { return this._nonceStr; }
            set { this._nonceStr = value; }
        }

        /// <summary>
        /// 签名（必填）
        /// </summary>
        [XmlElement("sign")]
        [DataMember(Name = "sign")]
        public string SignData
        {
            // The constructor leaves this null, so the request carries no signature until one is
            // assigned.
            get { return this._signData; }
            set { this._signData = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SwiftpassC2BPayRequest()
        {
            // These preset protocol values can still be overwritten through the setters after
            // construction.
            this.Service = "unified.trade.native";
            this.Version = "1.0";
            this.SignType = "RSA_1_1";
            // Utils.random() is called once per instance, so reusing one object for several sends
            // reuses the same nonce_str unless NonceStr is assigned again.
            this.NonceStr = Utils.random();
        }
    }
}
