/*
 * Describes the refund request sent as XML whose root element is Document. It holds a Head with
 * fixed protocol values and a request time, and a Body with the refund and original payment
 * numbers, amount, currency, memo, notify address and two option groups. Each property gives the
 * same name to XmlSerializer and to DataContractSerializer, so both produce matching element
 * names.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
	[DataContract(Name = "BcmRefundXmlRequest")]
	[XmlRoot("Document")]
	public class BcmRefundXmlRequest
	{
		/// <summary>
		/// 代签名字段
		/// </summary>
		BcmRefundRequestHead head;
		
		/// <summary>
		/// 业务请求信息
		/// </summary>
		BcmRefundRequestBody body;
		
		/// <summary>
		/// Element names come from these property attributes; the XmlRoot on BcmRefundRequestHead
		/// only names the element when that class is serialized on its own.
		/// </summary>
		[XmlElement("Head")]
		[DataMember(Name = "Head")]
		public BcmRefundRequestHead Head
		{
			get { return head; }
			set { head = value; }
		}

		[XmlElement("Body")]
		[DataMember(Name = "Body")]
		public BcmRefundRequestBody Body
		{
			get { return body; }
			set { body = value; }
		}
	}

	[XmlRoot("Head")]
	[DataContract]
	public class BcmRefundRequestHead
	{

		/// <summary>
		/// 固定为：“ CTF-CBA-0001”
		/// </summary>
		[DataMember(Name = "MerPtcId")]
		[XmlElement("MerPtcId")]
		public string MerPtcId{ get; set; }

		/// <summary>
		/// 请求时间 格式为：yyyyMMdd HH:mm:ss
		/// </summary>
		[DataMember(Name = "ReqTime")]
		[XmlElement("ReqTime")]
		public string ReqTime{ get; set; }
		
		/// <summary>
		/// 固定为：“ 01004”
		/// </summary>
		[DataMember(Name = "TranCode")]
		[XmlElement("TranCode")]
		public string TranCode{ get; set; }
		
		/// <summary>
		/// 固定为：“ 2.0.0”
		/// </summary>
		[DataMember(Name = "Version")]
		[XmlElement("Version")]
		public string Version{ get; set; }	
	}

	/// <summary>
	/// Amount is a decimal, so the XML text keeps its scale: 12.50m is written as 12.50, not 12.5.
	/// </summary>
	[DataContract]
	[XmlRoot("Body")]
	public class BcmRefundRequestBody
	{
		/// <summary>
		/// 退款请求支付平台的唯一流水号。也是唯一标识所退此笔订单的单号。不重复
		/// </summary>
		[DataMember(Name = "RefundMerTranNo")]
		[XmlElement("RefundMerTranNo")]
		public string RefundMerTranNo{ get; set; }

		/// <summary>
		/// 对所退订单的原交易单号。也就是支付时的MerTranNo
		/// </summary>
		[DataMember(Name = "PayMerTranNo")]
		[XmlElement("PayMerTranNo")]
		public string PayMerTranNo{ get; set; }
		
		/// <summary>
		/// 退款金额。包含不同类型的订单支持的退款错误 ！！
		/// </summary>
		[DataMember(Name = "Amount")]
		[XmlElement("Amount")]
		public decimal Amount{ get; set; }

		/// <summary>
		/// 交易币种，先只支持人民币。
		/// </summary>
		[DataMember(Name = "Currency")]
		[XmlElement("Currency")]
		public string Currency{ get; set; }
		
		/// <summary>
		/// 订单的宝行内容
		/// </summary>
		[DataMember(Name = "TranContent")]
		[XmlElement("TranContent")]
		public string TranContent{ get; set; }

		/// <summary>
		/// 商户自定义备注
		/// </summary>
		[DataMember(Name = "MerMemo")]
		[XmlElement("MerMemo")]
		public string MerMemo{ get; set; }

		/// <summary>
		/// 针对不同业务情况的特殊处理
		/// </summary>
		[XmlElement("TranOptions")]
		[DataMember(Name = "TranOptions")]
		public RefundTranOptionsData TranOptions{ get; set; }

		/// <summary>
		/// The property spelled NotifyUrL is written as the element NotifyURL.
		/// </summary>
		[XmlElement("NotifyURL")]
		[DataMember(Name = "NotifyURL")]
		public string NotifyUrL{ get; set; }

		[DataMember(Name = "RequireFields")]
		[XmlElement("RequireFields")]
		public RefundRequireFieldsData RequireFields{ get; set; }
	}

	/// <summary>
	/// Has no members, so a set instance serializes as an empty TranOptions element, and
	/// XmlSerializer leaves out a null one.
	/// </summary>
	[DataContract]
	[XmlRoot("TranOptions")]
	public class RefundTranOptionsData
	{

	}

	[DataContract]
	[XmlRoot("RequireFields")]
	public class RefundRequireFieldsData
	{

	}
}
