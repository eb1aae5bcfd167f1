/*
 * Defines the UMS online-payment request contracts: a base class holding the merchant code, and a
 * pay request that adds order number, amount, currency, order type, callback, bank code, language,
 * business type, two reserved fields and the signature. The base lists its derived request types
 * as known types, so a data-contract serializer accepts them wherever the base type is declared.
 * Both pay-request constructors preset currency CNY, order type B2C, language UTF-8 and business
 * type 01.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using log4net;

using tordenia.Util;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// This KnownType list must name every subclass that can appear where this base type is
    /// declared. DataContractSerializer throws when it meets a derived type that is not listed.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsOnlinePayRequest))]
    [KnownType(typeof(UmsOnlinePayQueryRequest))]
    [KnownType(typeof(UmsOnlinePayRefundRequest))]
    public class UmsOnlinePayRequestBase
    {
        /// <summary>
        /// Serialized under the key MerId, not MerCode, so the payload and the code use different
        /// names for the same value.
        /// </summary>
        private string merCode;

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "MerId")]
        public string MerCode
        {
            get { return merCode; }
            set { merCode = value; }
        }

        public UmsOnlinePayRequestBase() { }

        /// <summary>
        /// Chains to this(), so any setup later added to the parameterless constructor also runs
        /// before MerCode is assigned.
        /// </summary>
        public UmsOnlinePayRequestBase(string merCode)
            : this()
        {
            this.MerCode = merCode;
        }
    }

    /// <summary>
    /// 支付接口请求报文
    /// </summary>
    [DataContract]
    public class UmsOnlinePayRequest : UmsOnlinePayRequestBase
    {

        /// <summary>
        /// As a const it belongs to the type, not the instance, and has no DataMember, so it is
        /// never written into the serialized request.
        /// </summary>
        public const string TRANS_ID = "40001";

        private string outTradeNo;

        /// <summary>
        /// Declared decimal although the value is in fen, so a fractional amount such as 12.5
        /// passes through unchanged; nothing here rounds or checks it.
        /// </summary>
        private decimal amount;

        private string currCode;

        private string orderType;

        private string callBackUrl;

        private string bankCode;

        private string langType;

        private string buzType;

        private string reserved01;

        private string reserved02;

        private string signMsg;

        [DataMember(Name = "OrderNo")]
        [XmlElement("OrderNo")]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        /// <summary>
        /// 支付总金额（单位为分）
        /// </summary>
        [XmlElement("OrderAmount")]
        [DataMember(Name = "OrderAmount")]
        public decimal Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        /// <summary>
        /// 币种
        /// </summary>
        [DataMember(Name = "CurrCode")]
        public string CurrCode
        {
            get { return currCode; }
            set { currCode = value; }
        }

        [DataMember(Name = "OrderType")]
        [XmlElement("OrderType")]
        public string OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        [DataMember(Name = "CallBackUrl")]
        [XmlElement("CallBackUrl")]
        public string CallBackUrl
        {
            get { return callBackUrl; }
            set { callBackUrl = value; }
        }

        [DataMember(Name = "BankCode")]
        [XmlElement("BankCode")]
        public string BankCode
        {
            get { return bankCode; }
            set { bankCode = value; }
        }

        [DataMember(Name = "LangType")]
        [XmlElement("LangType")]
        public string LangType
        {
            get { return langType; }
            set { langType = value; }
        }

        /// <summary>
        /// 01标准|02组合|03中免
        /// </summary>
        [XmlElement("BuzType")]
        [DataMember(Name = "BuzType")]
        public string BuzType
        {
            get { return buzType; }
            set { buzType = value; }
        }

        [XmlElement("Reserved01")]
        [DataMember(Name = "Reserved01")]
        public string Reserved01
        {
            get { return reserved01; }
            set { reserved01 = value; }
        }

        [DataMember(Name = "Reserved02")]
        [XmlElement("Reserved02")]
        public string Reserved02
        {
            get { return reserved02; }
            set { reserved02 = value; }
        }

        [XmlElement("SignMsg")]
        [DataMember(Name = "SignMsg")]
        public string SignMsg
        {
            get { return signMsg; }
            set { signMsg = value; }
        }

        /// <summary>
        /// Presets the four fixed values. MerCode, OutTradeNo, CallBackUrl, BankCode, both reserved
        /// fields and SignMsg stay null, and Amount stays at 0.
        /// </summary>
        public UmsOnlinePayRequest()
        {
            this.CurrCode = "CNY";
            this.OrderType = "B2C";
            this.LangType = "UTF-8";
            this.BuzType = "01";
        }

        /// <summary>
        /// Chains to base(merCode), not this(), so the four defaults are assigned again here and
        /// any change to one of them must be made in both constructors. Reserved02 and SignMsg
        /// remain null.
        /// </summary>
        public UmsOnlinePayRequest(string merCode, string outTradeNo, decimal amount,
            string callBackUrl, string bankCode, string reserved01) :
            base(merCode)
        {
            this.OutTradeNo = outTradeNo;
            this.CurrCode = "CNY";
            this.OrderType = "B2C";
            this.LangType = "UTF-8";
            this.BuzType = "01";
            this.CallBackUrl = callBackUrl;
            this.Amount = amount;
            this.BankCode = bankCode;
            this.Reserved01 = reserved01;
        }
    }

}
