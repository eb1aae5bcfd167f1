/*
 * Contract for a payment notification in the Boc namespace, shaped so XmlSerializer can read the
 * same object from a Document root element and the DataContract serializers can handle it as JSON.
 * Each property carries an XmlElement and a DataMember with the same key, so both forms use
 * identical names; changing one without the other makes the two views diverge. Every value,
 * amounts and times included, is a string kept as received, and signData is only stored here.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 中行水单支付应答，因为签名时使用的是json格式报文，因此需要单独
    /// 定义契约类型
    /// </summary>
    [XmlRoot("Document")]
    [DataContract]
    public class BocC2BPayNotifyRequest
    {
        /// <summary>
        /// Fields carry no attributes; both serializers work through the public properties below.
        /// </summary>
        private string merchantNo;
        private string orderNo;
        private string orderSeq;
        private string cardType;
        private string payTime;
        private string orderStatus;
        private string payAmount;
        private string acctNo;
        private string holderName;
        private string ibknum;
        private string orderIp;
        private string orderRefer;
        private string bankTranSeq;
        private string returnActFlag;
        private string phoneNum;
        private string signData;
        /// <summary>
        /// No constructor is declared, so the compiler's public parameterless one is used, which
        /// XmlSerializer needs to create the object; all fields start null.
        /// </summary>
        private string unionPaySeq;

        /// <summary>
        /// 商户号
        /// </summary>
        [XmlElement("merchantNo"), DataMember(Name = "merchantNo", IsRequired = false)]
        public string MerchantNo
        {
            // IsRequired = false lets a missing key deserialize to null instead of failing;
            // OrderStatus and SignData omit the flag but get the same false default.
            get { return merchantNo; }
            set { merchantNo = value; }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement("orderNo"), DataMember(Name = "orderNo", IsRequired = false)]
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        /// <summary>
        /// 订单流水号
        /// </summary>
        [DataMember(Name = "orderSeq", IsRequired = false), XmlElement("orderSeq")]
        public string OrderSeq
        {
            get { return orderSeq; }
            set { orderSeq = value; }
        }

        /// <summary>
        /// 卡类型
        /// </summary>
        [DataMember(Name = "cardTyp", IsRequired = false), XmlElement("cardTyp")]
        public string CardType
        {
            // The wire key is cardTyp, without the trailing e, in both XML and JSON, although the
            // property is named CardType.
            get { return cardType; }
            set { cardType = value; }
        }

        /// <summary>
        /// 订单支付成功时间
        /// </summary>
        [DataMember(Name = "payTime", IsRequired = false), XmlElement("payTime")]
        public string PayTime
        {
            get { return payTime; }
            set { payTime = value; }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        [XmlElement("orderStatus"), DataMember(Name = "orderStatus")]
        public string OrderStatus
        {
            // orderStatus holds a status code string; the BocOrderStatus class defines the values
            // "0" to "6" as string constants to compare against it.
            get { return orderStatus; }
            set { orderStatus = value; }
        }

        /// <summary>
        /// 订单金额
        /// </summary>
        [XmlElement("payAmount"), DataMember(Name = "payAmount", IsRequired = false)]
        public string PayAmount
        {
            // The amount is a string, so no unit or decimal handling happens here.
            get { return payAmount; }
            set { payAmount = value; }
        }

        /// <summary>
        /// 付款账号
        /// 此字段仅依签约流程支付时返回，
        /// 否则为空返回。
        /// </summary>
        [XmlElement("acctNo"), DataMember(Name = "acctNo", IsRequired = false)]
        public string AcctNo
        {
            get { return acctNo; }
            set { acctNo = value; }
        }


        /// <summary>
        /// 持卡人姓名
        /// 此字段仅依签约流程支付时返回，
        /// 否则为空返回
        /// </summary>
        [XmlElement("holderName"), DataMember(Name = "holderName", IsRequired = false)]
        public string HolderName
        {
            get { return holderName; }
            set { holderName = value; }
        }

        /// <summary>
        /// 客户支付账号
        /// </summary>
        [XmlElement("ibknum"), DataMember(Name = "ibknum", IsRequired = false)]
        public string Ibknum
        {
            get { return ibknum; }
            set { ibknum = value; }
        }

        /// <summary>
        /// 订单终端IP
        /// </summary>
        [DataMember(Name = "orderIp", IsRequired = false), XmlElement("orderIp")]
        public string OrderIp
        {
            get { return orderIp; }
            set { orderIp = value; }
        }

        /// <summary>
        /// 订单来源
        /// </summary>
        [DataMember(Name = "orderRefer", IsRequired = false), XmlElement("orderRefer")]
        public string OrderRefer
        {
            get { return orderRefer; }
            set { orderRefer = value; }
        }

        /// <summary>
        /// 银行交易流水号
        /// 订单分账总账流水号
        /// </summary>
        [XmlElement("bankTranSeq"), DataMember(Name = "bankTranSeq", IsRequired = false)]
        public string BankTranSeq
        {
            get { return bankTranSeq; }
            set { bankTranSeq = value; }
        }

        /// <summary>
        /// 是否返回协议
        /// </summary>
        [DataMember(Name = "returnActFlag", IsRequired = false), XmlElement("returnActFlag")]
        public string ReturnActFlag
        {
            get { return returnActFlag; }
            set { returnActFlag = value; }
        }

        /// <summary>
        /// 手机号码
        /// （此字段仅依签约流程支付时返回，否则为空返回）
        /// </summary>
        [DataMember(Name = "phoneNum", IsRequired = false), XmlElement("phoneNum")]
        public string PhoneNum
        {
            get { return phoneNum; }
            set { phoneNum = value; }
        }

        /// <summary>
        /// 签名数据
        /// </summary>
        [XmlElement("signData"), DataMember(Name = "signData")]
        public string SignData
        {
            // Stored as received; nothing in this class produces or checks the signature.
            get { return signData; }
            set { signData = value; }
        }

        /// <summary>
        /// 银联支付流水号
        /// </summary>
        [XmlElement("unionPaySeq"), DataMember(Name = "unionPaySeq", IsRequired = false)]
        public string UnionPaySeq
        {
            get { return unionPaySeq; }
            set { unionPaySeq = value; }
        }
    }
}
