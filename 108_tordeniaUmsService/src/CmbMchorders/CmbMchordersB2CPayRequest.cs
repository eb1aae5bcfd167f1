/*
 * Carries the fields of a payment in which the merchant scans the customer's code on the
 * CmbMchorders channel, and adds them to the common request fields it inherits. Each private field
 * is exposed through a plain property. The property's DataMember name fixes the key used when the
 * object is serialized, so renaming a property keeps the wire key, but editing a Name changes it.
 * The constructor sets the currency and the base constructor sets its own defaults. Every other
 * member starts null and is left for the caller to fill before sending.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 扫消费者付款码支付请求对象
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbMchordersB2CPayRequest : CmbMchordersRequest
    {
        #region 请求参数定义

        /// <summary>
        /// 渠道ID标识，招行银行提供
        /// </summary>
        private String subAppId;

        /// <summary>
        /// 支付终端识别码
        /// </summary>
        private String authCode;

        /// <summary>
        /// 终端号，商户自定义，支付终端编号
        /// </summary>
        private String termId;

        /// <summary>
        /// 支付结果异步通知URL
        /// </summary>
        private String notifyUrl;

        /// <summary>
        /// 交易金额  单位：分
        /// </summary>
        private String txnAmt;

        /// <summary>
        /// 币种
        /// </summary>
        private String currencyCode;

      

        /// <summary>
        /// Runs after the base constructor, so a new object already holds the inherited version,
        /// encoding and signing-method defaults as well as this currency. Callers may still
        /// overwrite CurrencyCode afterwards.
        /// </summary>
        public CmbMchordersB2CPayRequest()
        {
            this.CurrencyCode = "156"; // 默认人民币

        }

        /// <summary>
        /// 渠道ID标识，招行提供
        /// </summary>
        [DataMember(Name = "subAppId")]
        public string SubAppId
        {
            get { return subAppId; }
            set { subAppId = value; }
        }

        
        /// <summary>
        /// 用于标识支付终端的唯一
        /// </summary>
        [DataMember(Name = "authCode")]
        public string AuthCode
        {
            // Stored exactly as given, with no format or length check. Whatever the caller reads
            // from the customer's code is sent unchanged under the key authCode.
            get { return authCode; }
            set { authCode = value; }
        }

        /// <summary>
        /// 终端号，商户自定义，支付终端唯一编号
        /// </summary>
        [DataMember(Name = "termId")]
        public string TermId
        {
            get { return termId; }
            set { termId = value; }
        }


        /// <summary>
        /// 异步支付结果通知URL
        /// </summary>
        [DataMember(Name = "notifyUrl")]
        public string NotifyUrl
        {
            get { return notifyUrl; }
            set { notifyUrl = value; }
        }

     
        /// <summary>
        /// 交易金额  单位：分
        /// </summary>
        [DataMember(Name = "txnAmt")]
        public string TxnAmt
        {
            // Kept as a string of the amount in fen, so 12.50 yuan is sent as "1250". Nothing here
            // parses it or checks that it is positive.
            get { return txnAmt; }
            set { txnAmt = value; }
        }

        /// <summary>
        /// 币种  标识交易支付币种，请使用银行指定币种代码，人民币为156
        /// </summary>
        [DataMember(Name = "currencyCode")]
        public string CurrencyCode
        {
            get { return currencyCode; }
            set { currencyCode = value; }
        }

        /// <summary>
        /// 支付说明
        /// </summary>
         private String body;

        [DataMember(Name = "body")]
        public string Body
        {
            get { return body; }
            set { body = value; }
        }



        /// <summary>
        /// 商品项目折扣   单位： 分，应付 + 折扣 = 总计 折扣仅针对于微信支付宝支付接口
        /// </summary>
        private String itemDiscount;

        /// <summary>
        /// Also in fen, and also unchecked. Under the rule in the field comment, a total of 1000
        /// with a discount of 200 leaves 800 payable. This class never compares that sum with
        /// TxnAmt.
        /// </summary>
        [DataMember(Name = "itemDiscount")]
        public string ItemDiscount
        {
            get { return itemDiscount; }
            set { itemDiscount = value; }
        }

        /// <summary>
        /// 优惠标记
        /// 指定能否使用优惠，传“CAN”或者为空时支持折扣优惠，传“NOT”时不支持优惠付款   仅支持微信、支付宝
        /// </summary>
        private String goodsTag;

        /// <summary>
        /// Stored verbatim. It is not checked against the CAN and NOT values described above.
        /// </summary>
        [DataMember(Name = "goodsTag")]
        public string GoodsTag
        {
            get { return goodsTag; }
            set { goodsTag = value; }
        }

        /// <summary>
        /// 商户保留域
        /// </summary>
        private String mchReserved;

        [DataMember(Name = "mchReserved")]
        public string MchReserved
        {
            get { return mchReserved; }
            set { mchReserved = value; }
        }

        /// <summary>
        /// 业务标识码
        /// 在支付宝交易中，标识是否返还可优惠金额，业务标识码是在支付宝服务商接入时分配给服务商。不同的服务商，Identity会不同
        /// </summary>
        private String identity;


        [DataMember(Name = "identity")]
        public string Identity
        {
            get { return identity; }
            set { identity = value; }
        }

        /// <summary>
        /// 附加数据
        /// </summary>
        private String attach;

        [DataMember(Name = "attach")]
        public string Attach
        {
            get { return attach; }
            set { attach = value; }
        }

        /// <summary>
        /// 微信指定支付方式，“no_credit”：指定不能使用信用卡支付
        /// </summary>
        private String limitPay;

        [DataMember(Name = "limitPay")]
        public string LimitPay
        {
            get { return limitPay; }
            set { limitPay = value; }
        }

        /// <summary>
        /// Has no description of its own. Like the other members, it starts null and is sent under
        /// its DataMember key, policyNo.
        /// </summary>
        private String policyNo;

        [DataMember(Name = "policyNo")]
        public string PolicyNo
        {
            get { return policyNo; }
            set { policyNo = value; }
        }

        /// <summary>
        /// 支付区域
        /// </summary>
        private String region;

        [DataMember(Name = "region")]
        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        /// <summary>
        /// 查询选项
        /// </summary>
        private String queryOptions;

        [DataMember(Name = "queryOptions")]
        public string QueryOptions
        {
            get { return queryOptions; }
            set { queryOptions = value; }
        }

        /// <summary>
        /// 设备终端IP
        /// </summary>
        private String terminalInfo;

        /// <summary>
        /// Only a string slot. Nothing here checks that the value is an address.
        /// </summary>
        [DataMember(Name = "terminalInfo")]
        public string TerminalInfo
        {
            get { return terminalInfo; }
            set { terminalInfo = value; }
        }

        /// <summary>
        /// 设备信息
        /// </summary>
        private String deviceInfo;

        [DataMember(Name = "deviceInfo")]
        public string DeviceInfo
        {
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }

        /// <summary>
        /// 数字货币
        /// </summary>
        private String ecnyPayment;

        [DataMember(Name = "ecnyPayment")]
        public string EcnyPayment
        {
            get { return ecnyPayment; }
            set { ecnyPayment = value; }
        }

        /// <summary>
        /// 业务推荐参数
        /// 需商户和财付通提前约定，此字段仅适用，json格式，例子：{"key":"12,13,14"}
        /// </summary>
        private String businessParams;

        /// <summary>
        /// Holds JSON text as an ordinary string. When the request is serialized, it is emitted as
        /// one quoted string value, not as a nested object.
        /// </summary>
        [DataMember(Name = "businessParams")]
        public string BusinessParams
        {
            get { return businessParams; }
            set { businessParams = value; }
        }



        #endregion
    }
}
