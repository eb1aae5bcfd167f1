/*
 * Defines the body of a customer-to-business payment request as plain get/set properties, with no
 * logic of their own. Each property has both an XmlElement and a DataMember name, so the same
 * object can be written by XmlSerializer under the root element "Body" or by a DataContract
 * serializer. Two nested types complete the body. C2BTranOptionsData carries a single IP value
 * under TranOptions. C2BRequireFieldsData wraps a string array, and the body holds a list of them
 * under RequireFields. The caller fills every value before serializing, including any format
 * expected for amounts or dates.
 */
using System.Collections.Generic;
using System.Web;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using log4net;
using log4net.Config;

namespace tordenia.UmsService.BCM
{
	/// <summary>
	/// 正扫支付请求报文
	/// </summary>
	[XmlRoot("Body")]
	[DataContract]
	public class BcmC2BPayRequestPayBody
	{
		//支付平台商户订单号
		private string payMerTranNo;
		//计价编号 
		private string location;
        //交易场景 
        private string tranScene;
        //交易金额
        private string amount;
        //币种
        private string currency;
        //交易描述
        private string tranContent;
        //商户备注
        private string merMemo;
        //交易选项
        private C2BTranOptionsData tranOptions;
        //交易有效期
        private string validPeriod;
        //异步通知URL
        private string notifyUrL;
        //同步转向URL
        private string redirectUrl;
        //自定义域
        private List<C2BRequireFieldsData> requireFields;

		/// <summary>
		/// 商户 交易编号
		/// </summary>
		[DataMember(Name = "PayMerTranNo")]
		[XmlElement("PayMerTranNo")]
		public string PayMerTranNo
		{
			// The wire name is PayMerTranNo. This setter does no validation, so an empty or null
			// value reaches the serializer unchanged.
			get { return payMerTranNo; }
			set { payMerTranNo = value; }
		}	
		
		/// <summary>
		/// 机器设备
		/// </summary>
		[DataMember(Name = "Location")]
		[XmlElement("Location")]
		public string Location
		{
			get { return location; }
			set { location = value; }
		}

        /// <summary>
        /// 交易场景
        /// </summary>
        [DataMember(Name = "TranScene")]
        [XmlElement("TranScene")]
        public string TranScene
        {
            get { return tranScene; }
            set { tranScene = value; }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "Amount")]
        [XmlElement("Amount")]
        public string Amount
        {
            // Amount is a string, so nothing here converts, scales or rounds it. The exact text
            // the caller sets, such as "12.34" or "1234", is what gets written.
            get { return amount; }
            set { amount = value; }
        }

        /// <summary>
        /// 币种
        /// </summary>
        [DataMember(Name = "Currency")]
        [XmlElement("Currency")]
        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        /// <summary>
        /// 交易描述
        /// </summary>
        [DataMember(Name = "TranContent")]
        [XmlElement("TranContent")]
        public string TranContent
        {
            get { return tranContent; }
            set { tranContent = value; }
        }

        /// <summary>
        /// 商户备注
        /// </summary>
        [DataMember(Name = "MerMemo")]
        [XmlElement("MerMemo")]
        public string MerMemo
        {
            get { return merMemo; }
            set { merMemo = value; }
        }

        /// <summary>
        /// 交易选项
        /// </summary>
        [DataMember(Name = "TranOptions")]
        [XmlElement("TranOptions")]
        public C2BTranOptionsData TranOptions
        {
            // When the options object is nested here, its element is named by this XmlElement
            // attribute. The XmlRoot on C2BTranOptionsData only applies if that type is serialized
            // on its own.
            get { return tranOptions; }
            set { tranOptions = value; }
        }
	

		/// <summary>
		/// 交易有效期
		/// </summary>
		[DataMember(Name = "ValidPeriod")]
		[XmlElement("ValidPeriod")]
		public string ValidPeriod
		{
			// ValidPeriod is a free-form string. Any duration or timestamp format must already be
			// applied by whoever sets it.
			get { return validPeriod; }
			set { validPeriod = value; }
		}
	
        /// <summary>
        /// 异步通知URL
        /// </summary>
        [DataMember(Name = "NotifyURL")]
        [XmlElement("NotifyURL")]
        public string NotifyUrL
        {
            // The property is spelled NotifyUrL, but both serializers emit it as "NotifyURL". Code
            // that reads the payload must match that name, not the property name.
            get { return notifyUrL; }
            set { notifyUrL = value; }
        }

        /// <summary>
        /// 同步转向URL
        /// </summary>
        [DataMember(Name = "RedirectURL")]
        [XmlElement("RedirectURL")]
        public string RedirectUrl
        {
            get { return redirectUrl; }
            set { redirectUrl = value; }
        }

        /// <summary>
        /// 自定义域
        /// </summary>
        [DataMember(Name = "RequireFields")]
        [XmlElement("RequireFields")]
        public List<C2BRequireFieldsData> RequireFields
        {
            // Because of XmlElement, XmlSerializer writes each list item as its own sibling
            // RequireFields element with no wrapping element. An empty list produces no elements,
            // and a null list is left out.
            get { return requireFields; }
            set { requireFields = value; }
        }
	}

    /// <summary>
    /// 交易选项
    /// </summary>
    [XmlRoot("TranOptions")]
    [DataContract]
    public class C2BTranOptionsData
    {
        //调起客户端类型
        private string ip;

        /// <summary>
        /// 调起客户端类型
        /// </summary>
        [DataMember(Name = "IP")]
        [XmlElement("IP")]
        public string Ip
        {
            // XmlSerializer leaves out a null Ip, so the TranOptions element can come out empty.
            get { return ip; }
            set { ip = value; }
        }
    }

    /// <summary>
    /// 自定义域
    /// </summary>
    [DataContract]
    public class C2BRequireFieldsData
    {
        //RequireField信息
        private string[] requireField;

        /// <summary>
        /// RequireField信息
        /// </summary>
        [DataMember(Name = "RequireField")]
        [XmlElement("RequireField")]
        public string[] RequireField
        {
            // With XmlElement on an array, each string becomes a repeated RequireField element
            // directly inside its RequireFields parent. For example, {"a","b"} is written as two
            // RequireField elements.
            get { return requireField; }
            set { requireField = value; }
        }
    }
}
