/*
 * Plain data contracts for the B2C card-payment request: a base class holds the app ID, merchant
 * code and terminal code, and the pay request adds the amount, currency, order ID, pay mode and
 * code, goods list and reserved field. Each property only stores and returns its backing field, so
 * nothing is checked or defaulted here. Callers must fill every value before serializing. The
 * DataMember names set the wire keys, and Json.NET honours these attributes as well as
 * DataContractSerializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class PosB2CRequest
    {
        /// <summary>
        /// appId and merchantCode have no EmitDefaultValue setting, so a null value is still
        /// written out as an explicit null key.
        /// </summary>
        private string appId;
        private string merchantCode;
        /// <summary>
        /// TerminalCode is marked EmitDefaultValue = false, so while this field is null the
        /// "terminalCode" key is left out of the output entirely rather than sent as null.
        /// </summary>
        private string terminalCode;
        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId
        {
            get { return appId; }
            set { appId = value; }
        }
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "merchantCode")]
        public string MerchantCode
        {
            get { return merchantCode; }
            set { merchantCode = value; }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        [DataMember(Name = "terminalCode", EmitDefaultValue = false)]
        public string TerminalCode
        {
            get { return terminalCode; }
            set { terminalCode = value; }
        }
    }

    /// <summary>
    /// 支付请求
    /// </summary>
    [DataContract]
    public class PosB2CPayRequest : PosB2CRequest
    {
        /// <summary>
        /// Amount is held as an integer count of fen (hundredths of a yuan), for example 12.34 yuan
        /// is stored as 1234. Nothing here converts from yuan, so the caller does the scaling.
        /// </summary>
        private int transactionAmount;
        private string transactionCurrencyCode;
        /// <summary>
        /// Nothing in this class checks that the order ID is unique or present.
        /// </summary>
        private string merchantOrderId;
        private string merchantRemark;
        private string payMode;
        private string payCode;
        /// <summary>
        /// The goods list is neither created nor copied here. A request that never sets it
        /// serializes "goods" as null, not as an empty array.
        /// </summary>
        private List<PosB2CPayGood> goods;
        /// <summary>
        /// Passed through untouched; the class gives the reserved field no format.
        /// </summary>
        private string srcReserved;

        /// <summary>
        /// 交易金额,以分为单位
        /// </summary>
        [DataMember(Name = "transactionAmount")]
        public int TransactionAmount
        {
            get { return transactionAmount; }
            set { transactionAmount = value; }
        }
        /// <summary>
        /// 交易币种，人民币 : 156 
        /// </summary>
        [DataMember(Name = "transactionCurrencyCode")]
        public string TransactionCurrencyCode
        {
            get { return transactionCurrencyCode; }
            set { transactionCurrencyCode = value; }
        }
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "merchantOrderId")]
        public string MerchantOrderId
        {
            get { return merchantOrderId; }
            set { merchantOrderId = value; }
        }
        /// <summary>
        /// 备注字段,非必填 
        /// </summary>
        [DataMember(Name = "merchantRemark")]
        public string MerchantRemark
        {
            get { return merchantRemark; }
            set { merchantRemark = value; }
        }
        /// <summary>
        /// 银行网关支付方式：02 
        /// </summary>
        [DataMember(Name = "payMode")]
        public string PayMode
        {
            get { return payMode; }
            set { payMode = value; }
        }
        /// <summary>
        /// 支付银行卡信息:0001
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
            get { return goods; }
            set { goods = value; }
        }
        /// <summary>
        /// 原交易保留域
        /// </summary>
        [DataMember(Name = "srcReserved")]
        public string SrcReserved
        {
            get { return srcReserved; }
            set { srcReserved = value; }
        }
    }
}
