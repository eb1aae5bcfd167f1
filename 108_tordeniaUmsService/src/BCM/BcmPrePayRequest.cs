/*
 * Builds the C2B scanned-payment request document sent to BCM: a Document root with a Head and a
 * Body, each property marked for both XmlSerializer and DataContractSerializer under the same
 * element name. The BcmC2BPayRequest constructor pre-fills the fixed parts: transaction code,
 * version, request time, merchant participant id from BcmBankConfig, location, currency, a
 * five-minute validity window and the list of required fields. A caller then sets the
 * order-specific Body fields, such as PayMerTranNo, Amount and TranContent, before serializing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// C2B被扫支付请求业务报文
    /// </summary>
    [DataContractAttribute(Name = "BcmC2BPayRequest")]
    [XmlRootAttribute("Document")] 
    public class BcmC2BPayRequest
    {
        private BcmC2BPayRequestPayHead _head;
        private BcmC2BPayRequestPayBody _body;

        /// <summary>
        /// 报文头
        /// </summary>
        [XmlElementAttribute("Head")]    
        [DataMemberAttribute(Name = "Head")]
        public BcmC2BPayRequestPayHead Head
        {
            get { return this._head; }
            set { this._head = value; }
        }
        /// <summary>
        /// 报文体
        /// </summary>
        [DataMemberAttribute(Name = "Body")]
        [XmlElementAttribute("Body")]  
        public BcmC2BPayRequestPayBody Body
        {
            get { return this._body; }
            set { this._body = value; }
        }
        // <summary>
        /// 构造函数
        /// </summary>
        public BcmC2BPayRequest()
    {
        // ReqTime comes from DateUtil.ToLongText over the local clock, a separate read of
        // DateTime.Now from the one behind ValidPeriod, so the two may differ by the time between
        // the calls.
        BcmC2BPayRequestPayHead msg = new BcmC2BPayRequestPayHead();
        msg.ReqTime = DateUtil.ToLongText(DateTime.Now);
        // TranCode and Version are literals written into every request; nothing else in this file
        // sets them.
        msg.TranCode = "MAPIPY5114";
        msg.Version = "1.1.20181206";
        // MerPtcId is copied from the static BcmBankConfig at construction time, so a later change
        // to that setting does not reach objects already built.
        msg.MerPtcId = BcmBankConfig.MerPtcId;
        Head = msg;

        BcmC2BPayRequestPayBody body = new BcmC2BPayRequestPayBody();
        body.Location = "ONLINE";
        body.Currency = "CNY";
        // Local time plus five minutes in yyyyMMddHHmmss; a request built at 23:58:10 gets
        // 00:03:10 of the next day, because AddMinutes carries into the hour, day, month and year.
        body.ValidPeriod = DateTime.Now.AddMinutes(5).ToString("yyyyMMddHHmmss");

        // One C2BRequireFieldsData holds both names; with the XmlElement attributes, XmlSerializer
        // writes the list unwrapped, giving
        // <RequireFields><RequireField>PayMerTranNo</RequireField><RequireField>ValidPeriod</RequireField></RequireFields>
        // inside Body.
        string[] items = {"PayMerTranNo","ValidPeriod"};
        List<C2BRequireFieldsData> listReq = new List<C2BRequireFieldsData>(){ new C2BRequireFieldsData(){ RequireField = items}};
        body.RequireFields = listReq;
        // Fields not set here (PayMerTranNo, TranScene, Amount, TranContent, MerMemo, TranOptions,
        // NotifyUrL, RedirectUrl) stay null; XmlSerializer leaves null strings and objects out of
        // the XML, so unset fields produce no element.
        Body = body;

    }
    }


    #region C2B被扫支付请求业务报文 Body元素对应定义

    /// <summary>
    /// Head part of the request; its four values are set only by the BcmC2BPayRequest constructor
    /// in this file.
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("Head")]
    public class BcmC2BPayRequestPayHead
    {
        private string _tranCode;
        private string _merPtcId;
        private string _reqTime;
        private string _version;

         [DataMemberAttribute(Name = "TranCode")]
         [XmlElementAttribute("TranCode")] 
         public string TranCode
        { 
            get { return this._tranCode; }
            set { this._tranCode = value; }
        }
         [DataMemberAttribute(Name = "MerPtcId")]
         [XmlElementAttribute("MerPtcId")] 
        public string MerPtcId
        {
            get { return this._merPtcId; }
            set { this._merPtcId = value; }
        }
        [DataMemberAttribute(Name = "ReqTime")]
        [XmlElementAttribute("ReqTime")]
        public string ReqTime
        {
            get { return this._reqTime; }
            set { this._reqTime = value; }
        }

        [XmlElementAttribute("Version")]
        [DataMemberAttribute(Name = "Version")]
        public string Version
        {
            get { return this._version; }
            set { this._version = value; }
        }
    }


    /// <summary>
    /// 支付请求
    /// </summary>
    [XmlRootAttribute("Body")] 
    [DataContractAttribute]  
    public class BcmC2BPayRequestPayBody
    {
        /// <summary>
        /// All amounts and times are strings, so the caller must supply them already formatted;
        /// nothing here converts or checks them.
        /// </summary>
        private string _payMerTranNo;
        private string _location;
        private string _tranScene;
        private string _amount;
        private string _currency;
        private string _tranContent;
        private string _merMemo;
        private C2BTranOptionsData _tranOptions;
        private string _validPeriod;
        /// <summary>
        /// The property is spelled NotifyUrL but the attributes name the element NotifyURL; the
        /// attributes, not the property name, decide the wire name, so renaming the property does
        /// not change the XML.
        /// </summary>
        private string _notifyUrl;
        private string _redirectUrl;
        private List<C2BRequireFieldsData> _requireFields;

        /// <summary>
        /// 商户订单号
        /// </summary>
         [DataMemberAttribute(Name = "PayMerTranNo")]
         [XmlElementAttribute("PayMerTranNo")] 
        public string PayMerTranNo
        {
            get { return this._payMerTranNo; }
            set { this._payMerTranNo = value; }
        }


        /// <summary>
        /// 支付场景
        /// </summary>
         [DataMemberAttribute(Name = "Location")]
         [XmlElementAttribute("Location")] 
        public string Location
        {
            get { return this._location; }
            set { this._location = value; }
        }
        /// <summary>
        /// 交易场景
        /// </summary>
         [XmlElementAttribute("TranScene")]
         [DataMemberAttribute(Name = "TranScene")]
        public string TranScene
        {
            get { return this._tranScene; }
            set { this._tranScene = value; }
        }
        /// <summary>
        /// 支付金额
        /// </summary>
         [DataMemberAttribute(Name = "Amount")]
         [XmlElementAttribute("Amount")] 
        public string Amount
        {
            get { return this._amount; }
            set { this._amount = value; }
        }
        /// <summary>
        /// 交易币种
        /// </summary>
         [XmlElementAttribute("Currency")]
         [DataMemberAttribute(Name = "Currency")]  
        public string Currency
        {
            get { return this._currency; }
            set { this._currency = value; }
        }
        /// <summary>
        /// 商品描述
        /// </summary>
         [DataMemberAttribute(Name = "TranContent")]
         [XmlElementAttribute("TranContent")] 
        public string TranContent
        {
            get { return this._tranContent; }
            set { this._tranContent = value; }
        }
        /// <summary>
        /// 商户保留信息，支付通知原样返回
        /// </summary>
         [XmlElementAttribute("MerMemo")]
         [DataMemberAttribute(Name = "MerMemo")]  
        public string MerMemo
        {
            get { return this._merMemo; }
            set { this._merMemo = value; }
        }
        /// <summary>
        /// 交易可选项
        /// </summary>
         [XmlElementAttribute("TranOptions")]
         [DataMemberAttribute(Name = "TranOptions")]  
        public C2BTranOptionsData TranOptions
        {
            get { return this._tranOptions; }
            set { this._tranOptions = value; }
        }
        /// <summary>
        /// 商户订单有效时限
        /// </summary>
         [DataMemberAttribute(Name = "ValidPeriod")]
         [XmlElementAttribute("ValidPeriod")] 
        public string ValidPeriod
        {
            get { return this._validPeriod; }
            set { this._validPeriod = value; }
        }
        /// <summary>
        /// 支付通知URL
        /// </summary>
         [XmlElementAttribute("NotifyURL")]
         [DataMemberAttribute(Name = "NotifyURL")]  
        public string NotifyUrL
        {
            get { return this._notifyUrl; }
            set { this._notifyUrl = value; }
        }
        /// <summary>
        /// 返回商户URL
        /// </summary>
         [DataMemberAttribute(Name = "RedirectURL")]
         [XmlElementAttribute("RedirectURL")] 
        public string RedirectUrl
        {
            get { return this._redirectUrl; }
            set { this._redirectUrl = value; }
        }
        /// <summary>
        /// 附加域信息数据
        /// </summary>
         [XmlElementAttribute("RequireFields")]
         [DataMemberAttribute(Name = "RequireFields")]  
        public List<C2BRequireFieldsData> RequireFields
        {
            get { return this._requireFields; }
            set { this._requireFields = value; }
        }
    }

    /// <summary>
    /// 交易可选项
    /// </summary>
    [DataContractAttribute]
    [XmlRootAttribute("TranOptions")] 
    public class C2BTranOptionsData
    {
        /// <summary>
        /// Only IP is defined; TranOptions is written only when a caller assigns an instance.
        /// </summary>
        private string _ip;

        /// <summary>
        /// 用户终端IP
        /// </summary>
         [DataMemberAttribute(Name = "IP")]
         [XmlElementAttribute("IP")] 
        public string Ip
        {
            get { return this._ip; }
            set { this._ip = value; }
        }
    }


    /// <summary>
    /// 附加域信息
    /// </summary>
    [DataContractAttribute]
    public class C2BRequireFieldsData
    {
        /// <summary>
        /// An array rather than a single string, so one RequireFields entry can name several
        /// fields, as the constructor does with two.
        /// </summary>
        private string[] _requireField;

        /// <summary>
        /// 附加域
        /// </summary>
         [DataMemberAttribute(Name = "RequireField")]
         [XmlElementAttribute("RequireField")]    
        public string[] RequireField
        {
            get { return this._requireField; }
            set { this._requireField = value; }
        }
    }

    #endregion
}
