/*
 * Defines the message shapes for a pay exchange: a pay request, a payment notification, one
 * order's transaction item in a query reply, and a set of order status codes. Each message type is
 * a plain property bag annotated for XmlSerializer (element names) and DataContractSerializer
 * (member names), and none of them checks or converts values. BocC2BPayRequest fills a few wire
 * defaults in its constructor, which callers can overwrite before serializing; the notification
 * and item types start with every field null. The request and the notification both use Document
 * as their XML root, so the root name alone does not tell them apart and the reader chooses the
 * target type. Status values are carried as strings, the same form as the BocOrderStatus
 * constants, so they can be compared with plain string equality.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// XmlRoot orderTrans governs this type only when it is the document root; when it is embedded
    /// in another type, that type's attribute sets the element name. IsRequired=false matches the
    /// default, so a missing element just leaves the property null under either serializer.
    /// </summary>
    [XmlRoot("orderTrans")]
    [DataContract]
    public class BocPayQueryResponseBodyItem
    {
        private string _orderNo;
        private string _orderSeq;
        private string _orderStatus;
        private string _cardType;
        private string _payTime;
        /// <summary>
        /// Pay amount stays a string, so its textual format is preserved exactly and no rounding
        /// happens on reading.
        /// </summary>
        private string _payAmount;
        private string _unionPaySeq;

        [DataMember(Name = "orderNo", IsRequired = false)]
        [XmlElement("orderNo")]
        public string OrderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                _orderNo = value;
            }
        }

        [DataMember(Name = "orderSeq", IsRequired = false)]
        [XmlElement("orderSeq")]
        public string OrderSeq
        {
            get
            {
                return _orderSeq;
            }
            set
            {
                _orderSeq = value;
            }
        }

        [DataMember(Name = "orderStatus", IsRequired = false)]
        [XmlElement("orderStatus")]
        public string OrderStatus
        {
            get
            {
                return _orderStatus;
            }
            set
            {
                _orderStatus = value;
            }
        }

        /// <summary>
        /// The wire name is cardTyp, not cardType. The property name can change freely, but the
        /// element and member names have to match the incoming XML exactly or the value silently
        /// stays null.
        /// </summary>
        [XmlElement("cardTyp")]
        [DataMember(Name = "cardTyp", IsRequired = false)]
        public string CardType
        {
            get
            {
                return _cardType;
            }
            set
            {
                _cardType = value;
            }
        }

        [DataMember(Name = "payTime", IsRequired = false)]
        [XmlElement("payTime")]
        public string PayTime
        {
            get
            {
                return _payTime;
            }
            set
            {
                _payTime = value;
            }
        }

        [DataMember(Name = "payAmount", IsRequired = false)]
        [XmlElement("payAmount")]
        public string PayAmount
        {
            get
            {
                return _payAmount;
            }
            set
            {
                _payAmount = value;
            }
        }

        [XmlElement("unionPaySeq")]
        [DataMember(Name = "unionPaySeq", IsRequired = false)]
        public string UnionPaySeq
        {
            get
            {
                return _unionPaySeq;
            }
            set
            {
                _unionPaySeq = value;
            }
        }
    }

    /// <summary>
    /// 微信APP支付交易请求
    /// </summary>
    [DataContract]
    [XmlRoot("Document")]
    public class BocC2BPayRequest : BocC2BRequest
    {
        /// <summary>
        /// Every member except _orderTimeoutDate is a string that stays null until assigned. For a
        /// null string, XmlSerializer omits the element, while DataContractSerializer omits it only
        /// where EmitDefaultValue is false and otherwise writes a nil element.
        /// </summary>
        private string _payType;
        private string _orderNo;
        /// <summary>
        /// Set by the constructor, like _payType, _terminalChnl and _deviceInfo. Changing a default
        /// there changes every request that does not assign the value itself.
        /// </summary>
        private string _curCode;
        /// <summary>
        /// Exposed as Amount but written as the orderAmount element. The text written is whatever
        /// the caller assigned, with no formatting applied.
        /// </summary>
        private string _orderAmount;
        /// <summary>
        /// OrderTime is text, while OrderTimeoutDate is a number. Each is written in the form it
        /// holds, and nothing converts between them.
        /// </summary>
        private string _orderTime;
        private string _orderNote;
        /// <summary>
        /// Exposed as NotifyUrL but bound to the orderUrl element and member name.
        /// </summary>
        private string _orderUrl;
        /// <summary>
        /// This is a long with no opt-out, so both serializers write it even when it was never set,
        /// as 0.
        /// </summary>
        private long _orderTimeoutDate;
        private string _terminalChnl;
        /// <summary>
        /// Nothing in this type computes the signature; SignData holds whatever text is assigned.
        /// </summary>
        private string _signData;
        private string _tradeType;
        /// <summary>
        /// DeviceInfo, Subject, Attach and SpbillCreateIp set EmitDefaultValue to false, so
        /// DataContractSerializer drops them when they are null. DeviceInfo is not null on a
        /// freshly constructed object because the constructor sets it.
        /// </summary>
        private string _deviceInfo;
        private string _body;
        private string _subject;
        private string _attach;
        private string _spbillCreateIp;


        /// <summary>
        /// 支付类型
        /// </summary>
        [XmlElement("payType")]
        [DataMember(Name = "payType")]
        public string PayType
        {
            get { return _payType; }
            set { _payType = value; }
        }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [XmlElement("orderNo")]
        [DataMember(Name = "orderNo")]
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }

        /// <summary>
        /// 币种
        /// </summary>
        [XmlElement("curCode")]
        [DataMember(Name = "curCode")]
        public string CurCode
        {
            get { return _curCode; }
            set { _curCode = value; }
        }

        /// <summary>
        /// 订单金额
        /// </summary>
        [XmlElement("orderAmount")]
        [DataMember(Name = "orderAmount")]
        public string Amount
        {
            get { return _orderAmount; }
            set { _orderAmount = value; }
        }

        /// <summary>
        /// 下单时间
        /// </summary>
        [XmlElement("orderTime")]
        [DataMember(Name = "orderTime")]
        public string OrderTime
        {
            get { return _orderTime; }
            set { _orderTime = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("orderNote")]
        [DataMember(Name = "orderNote")]
        public string OrderNote
        {
            get { return _orderNote; }
            set { _orderNote = value; }
        }

        /// <summary>
        /// 通知商户URL
        /// </summary>
        [XmlElement("orderUrl")]
        [DataMember(Name = "orderUrl")]
        public string NotifyUrL
        {
            get { return _orderUrl; }
            set { _orderUrl = value; }
        }

        /// <summary>
        /// 订单超时时间	
        /// </summary>
        [DataMember(Name = "orderTimeoutDate")]
        [XmlElement("orderTimeoutDate")]
        public long OrderTimeoutDate
        {
            get { return _orderTimeoutDate; }
            set { _orderTimeoutDate = value; }
        }

        /// <summary>
        /// 终端渠道
        /// </summary>
        [DataMember(Name = "terminalChnl")]
        [XmlElement("terminalChnl")]
        public string TerminalChnl
        {
            get { return _terminalChnl; }
            set { _terminalChnl = value; }
        }

        /// <summary>
        /// 签名数据
        /// </summary>
        [XmlElement("signData")]
        [DataMember(Name = "signData")]
        public string SignData
        {
            get { return _signData; }
            set { _signData = value; }
        }

        /// <summary>
        /// 交易类型：JSAPI,Native,APP
        /// </summary>
        [DataMember(Name = "tradeType")]
        [XmlElement("tradeType")]
        public string TradeType
        {
            get { return _tradeType; }
            set { _tradeType = value; }
        }

        /// <summary>
        /// 设备号
        /// </summary>
        [XmlElement("deviceInfo")]
        [DataMember(Name = "deviceInfo", IsRequired = false, EmitDefaultValue = false)]
        public string DeviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }

        /// <summary>
        /// 商品描述
        /// </summary>
        [XmlElement("body")]
        [DataMember(Name = "body")]
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        [DataMember(Name = "subject", IsRequired = false, EmitDefaultValue = false)]
        [XmlElement("subject")]
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// 附加数据
        /// </summary>
        [DataMember(Name = "attach", IsRequired = false, EmitDefaultValue = false)]
        [XmlElement("attach")]
        public string Attach
        {
            get { return _attach; }
            set { _attach = value; }
        }

        /// <summary>
        /// 终端IP地址
        /// </summary>
        [DataMember(Name = "spbillCreateIp", IsRequired = false, EmitDefaultValue = false)]
        [XmlElement("spbillCreateIp")]
        public string SpbillCreateIp
        {
            get { return _spbillCreateIp; }
            set { _spbillCreateIp = value; }
        }

        /// <summary>
        /// Seeds four wire defaults. These assignments run before any object initializer, so values
        /// a caller gives in an initializer override them. XmlSerializer calls this constructor
        /// when reading, so a default survives when the XML lacks that element.
        /// DataContractSerializer does not run constructors, so objects it reads hold only what the
        /// XML contains.
        /// </summary>
        public BocC2BPayRequest()
        {
            PayType = "1";
            CurCode = "001";
            TerminalChnl = "08";
            // DeviceInfo gets a fixed value here, so its EmitDefaultValue setting matters only if
            // a caller sets it back to null.
            DeviceInfo = "Tordenia";
        }
    }

    /// <summary>
    /// 中行支付通知查询返回信息
    /// </summary>
    [XmlRoot("Document")]
    [DataContract]
    public class BocC2BPayNotifyRequest
    {
        /// <summary>
        /// Unlike the pay request, nothing is preset: all seventeen members start null. IsRequired
        /// is false on every member, either explicitly or by default, so an element missing from
        /// the notification leaves its property null rather than failing the read.
        /// </summary>
        private string _merchantNo;
        private string _orderNo;
        private string _orderSeq;
        /// <summary>
        /// Like the query item, this is bound to cardTyp on the wire.
        /// </summary>
        private string _cardType;
        private string _payTime;
        /// <summary>
        /// Holds the status code as text, in the same string form as the BocOrderStatus constants.
        /// </summary>
        private string _orderStatus;
        private string _payAmount;
        private string _acctNo;
        private string _holderName;
        private string _ibknum;
        private string _orderIp;
        private string _orderRefer;
        private string _bankTranSeq;
        private string _returnActFlag;
        private string _phoneNum;
        /// <summary>
        /// This type does no signature checking, so its fields hold exactly what the XML contained.
        /// </summary>
        private string _signData;
        private string _unionPaySeq;

        [DataMember(Name = "merchantNo", IsRequired = false)]
        [XmlElement("merchantNo")]
        public string MerchantNo
        {
            get
            {
                return _merchantNo;
            }
            set
            {
                _merchantNo = value;
            }
        }

        [XmlElement("orderNo")]
        [DataMember(Name = "orderNo", IsRequired = false)]
        public string OrderNo
        {
            get
            {
                return _orderNo;
            }
            set
            {
                _orderNo = value;
            }
        }

        [DataMember(Name = "orderSeq", IsRequired = false)]
        [XmlElement("orderSeq")]
        public string OrderSeq
        {
            get
            {
                return _orderSeq;
            }
            set
            {
                _orderSeq = value;
            }
        }

        [DataMember(Name = "cardTyp", IsRequired = false)]
        [XmlElement("cardTyp")]
        public string CardType
        {
            get
            {
                return _cardType;
            }
            set
            {
                _cardType = value;
            }
        }

        [XmlElement("payTime")]
        [DataMember(Name = "payTime", IsRequired = false)]
        public string PayTime
        {
            get
            {
                return _payTime;
            }
            set
            {
                _payTime = value;
            }
        }

        [DataMember(Name = "orderStatus")]
        [XmlElement("orderStatus")]
        public string OrderStatus
        {
            get
            {
                return _orderStatus;
            }
            set
            {
                _orderStatus = value;
            }
        }

        [DataMember(Name = "payAmount", IsRequired = false)]
        [XmlElement("payAmount")]
        public string PayAmount
        {
            get
            {
                return _payAmount;
            }
            set
            {
                _payAmount = value;
            }
        }

        [DataMember(Name = "acctNo", IsRequired = false)]
        [XmlElement("acctNo")]
        public string AcctNo
        {
            get
            {
                return _acctNo;
            }
            set
            {
                _acctNo = value;
            }
        }

        [DataMember(Name = "holderName", IsRequired = false)]
        [XmlElement("holderName")]
        public string HolderName
        {
            get
            {
                return _holderName;
            }
            set
            {
                _holderName = value;
            }
        }

        [DataMember(Name = "ibknum", IsRequired = false)]
        [XmlElement("ibknum")]
        public string Ibknum
        {
            get
            {
                return _ibknum;
            }
            set
            {
                _ibknum = value;
            }
        }

        [DataMember(Name = "orderIp", IsRequired = false)]
        [XmlElement("orderIp")]
        public string OrderIp
        {
            get
            {
                return _orderIp;
            }
            set
            {
                _orderIp = value;
            }
        }

        [XmlElement("orderRefer")]
        [DataMember(Name = "orderRefer", IsRequired = false)]
        public string OrderRefer
        {
            get
            {
                return _orderRefer;
            }
            set
            {
                _orderRefer = value;
            }
        }

        [DataMember(Name = "bankTranSeq", IsRequired = false)]
        [XmlElement("bankTranSeq")]
        public string BankTranSeq
        {
            get
            {
                return _bankTranSeq;
            }
            set
            {
                _bankTranSeq = value;
            }
        }

        [DataMember(Name = "returnActFlag", IsRequired = false)]
        [XmlElement("returnActFlag")]
        public string ReturnActFlag
        {
            get
            {
                return _returnActFlag;
            }
            set
            {
                _returnActFlag = value;
            }
        }

        [DataMember(Name = "phoneNum", IsRequired = false)]
        [XmlElement("phoneNum")]
        public string PhoneNum
        {
            get
            {
                return _phoneNum;
            }
            set
            {
                _phoneNum = value;
            }
        }

        [XmlElement("signData")]
        [DataMember(Name = "signData")]
        public string SignData
        {
            get
            {
                return _signData;
            }
            set
            {
                _signData = value;
            }
        }

        [XmlElement("unionPaySeq")]
        [DataMember(Name = "unionPaySeq", IsRequired = false)]
        public string UnionPaySeq
        {
            get
            {
                return _unionPaySeq;
            }
            set
            {
                _unionPaySeq = value;
            }
        }
    }


    /// <summary>
    /// 订单状态
    /// </summary>
    public sealed class BocOrderStatus
    {
        /// <summary>
        /// 未支付
        /// </summary>
        public const string Undo = "0";
        /// <summary>
        /// 支付成功
        /// </summary>
        public const string Pay = "1";
        /// <summary>
        /// 已撤消
        /// </summary>
        public const string Cancel = "2";
        /// <summary>
        /// 已退款
        /// </summary>
        public const string Refund = "3";
        /// <summary>
        /// 未知
        /// </summary>
        public const string Undefined = "4";
        /// <summary>
        /// 支付失败
        /// </summary>
        public const string Failed = "5";
        /// <summary>
        /// 新订单
        /// </summary>
        public const string NewOrder = "6";
    }

}
