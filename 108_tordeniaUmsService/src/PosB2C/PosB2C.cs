/*
 * Defines the POS merchant-scanned payment request sent as JSON. PosB2CRequest holds the app,
 * merchant and terminal identifiers. PosB2CPayRequest extends it with the amount, currency, order
 * id, remark, pay mode and code, goods list and pass-through reserved data. The subclass derives
 * from a data contract, so it must carry [DataContract] itself, and its members are serialized
 * together with the inherited ones. Neither constructor sets defaults, so every string starts null
 * and the amount starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using log4net;


using tordenia.Util;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// POS主扫(B端)支付基础请求报文
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosB2CRequest
    {
        private string appId;

        private string merchantCode;

        private string terminalCode;

        /// <summary>
        /// 接入平台生成，正式商户需提供接入系统简称，以便唯一标识开通。（必填）
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId
        {
            get { return appId; }
            set { appId = value; }
        }

        /// <summary>
        /// 正式商户，杉德商户唯一标识(编号)，由杉德随机生成。（必填）
        /// </summary>
        [DataMember(Name = "merchantCode")]
        public string MerchantCode
        {
            get { return merchantCode; }
            set { merchantCode = value; }
        }

        /// <summary>
        /// 正式商户: 客户绑定商户时所生成的终端号。（针对线下交易必填）
        /// </summary>
        [DataMember(Name = "terminalCode" , EmitDefaultValue = false)]
        public string TerminalCode
        {
            // EmitDefaultValue false drops terminalCode from the output while it is null, so a
            // request without a terminal simply omits the key. The other members are written even
            // when null.
            get { return terminalCode; }
            set { terminalCode = value; }
        }

        public PosB2CRequest() { }
    }

    /// <summary>
    /// POS主扫(B端)下单请求报文
    /// </summary>
    [DataContract]
    public class PosB2CPayRequest : PosB2CRequest
    {

        /// <summary>
        /// The amount is in fen as a 32-bit int, so 12.34 yuan is sent as 1234 and the largest
        /// possible value is 2,147,483,647 fen. Converting and rounding from a yuan figure is left
        /// to the caller.
        /// </summary>
        private int transactionAmount;

        private string transactionCurrencyCode;

        private string merchantOrderId;

        private string merchantRemark;

        private string payMode;

        private string payCode;

        private List<PosB2CPayGood> goods;

        private string srcReserved;

        /// <summary>
        /// 交易总金额，单位分（必填）
        /// </summary>
        [DataMember(Name = "transactionAmount")]
        public int TransactionAmount
        {
            get { return transactionAmount; }
            set { transactionAmount = value; }
        }

        /// <summary>
        /// 交易币种(必填，8位数字)
        /// 码值：156 人民币
        /// 若不填，交易默认为156人民币
        /// 
        /// </summary>
        [DataMember(Name = "transactionCurrencyCode")]
        public string TransactionCurrencyCode
        {
            // The constructor does not preset this, so unless a caller sets it the key is written
            // with a null value.
            get { return transactionCurrencyCode; }
            set { transactionCurrencyCode = value; }
        }

        /// <summary>
        /// 请求方唯一项系统业务编码，支持字母或数字组合。（必填）
        /// </summary>
        [DataMember(Name = "merchantOrderId")]
        public string MerchantOrderId
        {
            get { return merchantOrderId; }
            set { merchantOrderId = value; }
        }

        /// <summary>
        /// 备注markerRemark
        /// 限定字母或数字组合，不允许传中文。
        /// </summary>
        [DataMember(Name = "merchantRemark")]
        public string MerchantRemark
        {
            get { return merchantRemark; }
            set { merchantRemark = value; }
        }

        /// <summary>
        /// 支付模式(线下只能填参B码，线上可根据实际情况填)
        /// </summary>
        [DataMember(Name = "payMode")]
        public string PayMode
        {
            get { return payMode; }
            set { payMode = value; }
        }

        /// <summary>
        /// 支付条码payCode
        /// 线下模式需 要传入（线下交易必填）。（参C模式）由商户扫描微信/支付宝/杉德钱包提供的付款吗条码可获得。
        /// </summary>
        [DataMember(Name = "payCode")]
        public string PayCode
        {
            get { return payCode; }
            set { payCode = value; }
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        [DataMember(Name = "goods")]
        public List<PosB2CPayGood> Goods
        {
            // Items are PosB2CPayGood entries, written as a JSON array in list order. A null list
            // is written as null and an empty list as an empty array.
            get { return goods; }
            set { goods = value; }
        }

        /// <summary>
        /// 业务扩展域
        /// 由发起请求的项目方传递上来的、并且需要合作方向项目方原样返回的内容。JSON串格式放置，里面的内容根据每个项目方的业务逻辑处理不同，验签名明文时会把这个字段填充进去。（选填）
        /// </summary>
        [DataMember(Name = "srcReserved")]
        public string SrcReserved
        {
            // Holds already formatted JSON as a string, so the serializer writes it as an escaped
            // string value, not as a nested object.
            get { return srcReserved; }
            set { srcReserved = value; }
        }

        public PosB2CPayRequest() { }
    }
}
