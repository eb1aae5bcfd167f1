/*
 * Models the XML and data-contract shape of a Bank of Communications B2C scan-code payment
 * request, with a Document root holding a Head and a Body. Constructing BcmB2CPayRequest fills the
 * fixed fields of both parts, so a caller only sets order-specific values such as PayMerTranNo,
 * Amount, TranContent and NotifyUrL before serializing. The TranOptions and RequireFields types
 * become child elements under Body.
 */
using tordenia.Util;
using CCBSign;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using log4net;

namespace tordenia.UmsService.BCM
{
	#region 交通银行B2C扫码支付请求模型
	/// <summary>
	/// 交通银行B2C扫码支付请求
	/// </summary>
	[XmlRoot("Document")]
	[DataContract(Name = "BcmB2CPayRequest")]
	public class BcmB2CPayRequest
	{
		/// <summary>
		/// 交通银行B2C扫码支付请求HEAD
		/// </summary>
		[XmlElement("Head")]
		[DataMember(Name = "Head")]
		public BcmRequestPayHead Head { get; set; }
		/// <summary>
		/// 交通银行B2C扫码支付请求BODY
		/// </summary>
		[DataMember(Name = "Body")]
		[XmlElement("Body")]
		public BcmRequestPayBody Body { get; set; }

		/// <summary>
		/// Times are read from the local clock when the object is built, so ReqTime and the
		/// validity window start at construction, not when the request is sent.
		/// </summary>
		public BcmB2CPayRequest()
		{
			var head = new BcmRequestPayHead();
			head.ReqTime = DateUtil.ToLongText(DateTime.Now);
			head.TranCode = "MAPIPY5113";
			head.Version = "1.1.20181206";
			// MerPtcId is copied from BcmBankConfig at construction, so changing the config later
			// does not update an existing request.
			head.MerPtcId = BcmBankConfig.MerPtcId;
			Head = head;

			// ValidPeriod is five minutes after construction in yyyyMMddHHmmss; for example, an
			// object built at 14:58:30 gets the same date followed by 150330. It reads
			// DateTime.Now separately from ReqTime, so the two may differ slightly. Amount stays 0
			// until a caller sets it.
			var body = new BcmRequestPayBody
			{
				Location = "ONLINE",
				TranScene = "B2C-API-SCANCODE",
				Currency = "CNY",
				ValidPeriod = DateTime.Now.AddMinutes(5).ToString("yyyyMMddHHmmss")
			};
			// These two names mark which body fields the merchant supplies for the bank's error
			// handling. With XmlElement on both the list and the array, they serialize as one
			// RequireFields element that holds two repeated RequireField elements.
			string[] requireFiled = { "PayMerTranNo", "ValidPeriod" };
			var requiredFields = new List<B2CRequireFieldsData>() { new B2CRequireFieldsData() { RequireField = requireFiled } };
			body.RequireFields = requiredFields;
			// Head and Body are assigned only after they are fully built, so neither is null after
			// this constructor.
			Body = body;
		}
	}
	/// <summary>
	/// 交通银行B2C扫码支付请求Head
	/// </summary>
	[DataContract]
	[XmlRoot("Head")]
	public class BcmRequestPayHead
	{
		/// <summary>
		/// 商户发起方机构号同B2C支付协议约定的机构号
		/// </summary>
		[DataMember(Name = "MerPtcId")]
		[XmlElement("MerPtcId")]
		public string MerPtcId { get; set; }
		/// <summary>
		/// 商户请求发起时间
		/// 格式: YYYYMMDDHHMMSS
		/// </summary>
		[XmlElement("ReqTime")]
		[DataMember(Name = "ReqTime")]
		public string ReqTime { get; set; }
		/// <summary>
		/// 标识请求报文交易类型
		/// </summary>
		[XmlElement("TranCode")]
		[DataMember(Name = "TranCode")]
		public string TranCode { get; set; }
		/// <summary>
		/// 交易处理所依赖的规范版本
		/// </summary>
		[XmlElement("Version")]
		[DataMember(Name = "Version")]
		public string Version { get; set; }
	}
	/// <summary>
	/// 交通银行B2C扫码支付请求BODY
	/// </summary>
	[XmlRoot("Body")]
	[DataContract]
	public class BcmRequestPayBody
	{
		/// <summary>
		/// 支付订单号 唯一编号
		/// </summary>
		[XmlElement("PayMerTranNo")]
		[DataMember(Name = "PayMerTranNo")]
		public string PayMerTranNo { get; set; }
		/// <summary>
		/// 建立在线订单时，该值固定为ONLINE
		/// </summary>
		[XmlElement("Location")]
		[DataMember(Name = "Location")]
		public string Location { get; set; }
		/// <summary>
		/// 支付场景固定为B2C-API-SCANCODE
		/// </summary>
		[DataMember(Name = "TranScene")]
		[XmlElement("TranScene")]
		public string TranScene { get; set; }
		/// <summary>
		/// 总金额币种为人民币，仅支持币种人民币
		/// 单位为元 精确到0.01
		/// </summary>
		[DataMember(Name = "Amount")]
		[XmlElement("Amount")]
		public decimal Amount { get; set; }
		/// <summary>
		/// 总金额币种为人民币，仅支持币种人民币
		/// </summary>
		[DataMember(Name = "Currency")]
		[XmlElement("Currency")]
		public string Currency { get; set; }
		/// <summary>
		/// 商品名称最长30个汉字
		/// 为月票展期商品名称
		/// </summary>
		[DataMember(Name = "TranContent")]
		[XmlElement("TranContent")]
		public string TranContent { get; set; }
		/// <summary>
		/// 商户预留信息支付成功时，将在支付成功通知中返回商户
		/// 最长60个汉字，需要做Base64编码
		/// 为商管处项目名称
		/// </summary>
		[XmlElement("MerMemo")]
		[DataMember(Name = "MerMemo")]
		public string MerMemo { get; set; }
		/// <summary>
		/// 交易附加属性
		/// </summary>
		[XmlElement("TranOptions")]
		[DataMember(Name = "TranOptions")]
		public B2CTranOptionsData TranOptions { get; set; }
		/// <summary>
		/// 条码文本
		/// 条码文本 支持大小写字母、数字和一些特殊字符。条码文本按需填写（为商家订单号）
		/// 建议调用方尽量控制条码文本的长度，有效的传输条码长度有限，当长度超限时会影响条码的识读。
		/// 交通银行支付宝端条码文本最大长度为64位。微信端条码文本最大长度为256位，实际长度取决于微信未公开的条码码制。
		/// 微信扫码长度超限会导致微信方通知失败，请调用方注意。
		/// </summary>
		[XmlElement("ScanCodeText")]
		[DataMember(Name = "ScanCodeText")]
		public string ScanCodeText { get; set; }
		/// <summary>
		/// 有效期时间
		/// 格式YYYYMMDDHHMMSS
		/// </summary>
		[XmlElement("ValidPeriod")]
		[DataMember(Name = "ValidPeriod")]
		public string ValidPeriod { get; set; }
		/// <summary>
		/// 异步通知地址
		/// 通知交易结果使用
		/// </summary>
		[XmlElement("NotifyURL")]
		[DataMember(Name = "NotifyURL")]
		public string NotifyUrL { get; set; }
		/// <summary>
		/// 必填域
		/// 用于银行差错处理
		/// 标识哪些域为必填域，该值为列表，可以为多个重复该节点即可。
		/// </summary>
		[DataMember(Name = "RequireFields")]
		[XmlElement("RequireFields")]
		public List<B2CRequireFieldsData> RequireFields { get; set; }
	}

	/// <summary>
	/// 交通银行B2C扫码支付请求BODY交易附加属性
	/// </summary>
	[XmlRoot("TranOptions")]
	[DataContract]
	public class B2CTranOptionsData
	{
		/// <summary>
		/// 客户端IPIP格式
		/// </summary>
		[XmlElement("IP")]
		[DataMember(Name = "IP")]
		public string Ip { get; set; }
	}
	/// <summary>
	/// 交通银行B2C扫码支付请求BODY必填域
	/// </summary>
	[DataContract]
	[XmlRoot("RequireFields")]
	public class B2CRequireFieldsData
	{
		/// <summary>
		/// 请求方必填请求域列表
		/// </summary>
		[XmlElement("RequireField")]
		[DataMember(Name = "RequireField")]
		public string[] RequireField { get; set; }
	}
	#endregion
}
