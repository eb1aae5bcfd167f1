/*
 * Holds a refund reply mapped from an XML element named "res" or from a data contract with
 * snake_case names. It extends SwiftpassC2BResponse, which supplies the status and error fields.
 * This class adds the transaction and order numbers, the refund numbers, the refund amount and the
 * signature.
 */
using System.Web;
using System.Xml.Serialization;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using log4net;
using System.Runtime.Serialization.Json;

namespace tordenia.UmsService.Swiftpass
{
	/// <summary>
	/// 威富通退款响应数据包
	/// </summary>
	[XmlRoot("res")]
	[DataContract]
    public class SwiftpassRefundResponse:SwiftpassC2BResponse
	{
        //威富通交易号
        private string transactionID;
        //商户订单号
        private string orderNo;
        //退款流水号
        private string refundSeq;
        //退款
        private string refundID;
        //退款金额,单位为分,可以做部分退款
        private int refundAmount;
        //报文签名
        private string signData;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build this type when it reads
        /// a "res" document.
        /// </summary>
        public SwiftpassRefundResponse()
		{
		}

		/// <summary>
		/// These overloads build an error reply by passing status, message and optional error code
		/// straight to the base class. The refund fields stay at their defaults, null strings and a
		/// zero amount.
		/// </summary>
		public SwiftpassRefundResponse(string status, string errmsg) 
			:base(status,errmsg)		
		{
		}

		public SwiftpassRefundResponse(string status, string errcode, string errmsg) 
			:base(status,errcode,errmsg)		
		{
		}

		/// <summary>
		/// 威富通交易号
		/// </summary>
		[DataMember(Name = "transaction_id")]
		[XmlElement("transaction_id")]
		public string TransactionID
		{
			get { return this.transactionID; }
			set { this.transactionID = value; }
		}

		/// <summary>
		/// 商户订单号
		/// </summary>
		[DataMember(Name = "out_trade_no")]
		[XmlElement("out_trade_no")]
		public string OrderNo
		{
			get { return this.orderNo; }
			set { this.orderNo = value; }
		}

		/// <summary>
		/// 商户退款单号
		/// </summary>
		[DataMember(Name = "out_refund_no")]
		[XmlElement("out_refund_no")]
		public string RefundSeq
		{
			get { return this.refundSeq; }
			set { this.refundSeq = value; }
		}

		/// <summary>
		///  威富通退款单号
		/// </summary>
		[DataMember(Name = "refund_id")]
		[XmlElement("refund_id")]
		public string RefundID
		{
			get { return this.refundID; }
			set { this.refundID = value; }
		}

		/// <summary>
		/// 退款总额,单位为分,可以做部分退款
		/// </summary>
		[DataMember(Name = "refund_fee")]
		[XmlElement("refund_fee")]
		public int RefundAmount
		{
			// This is an int, so a reply without refund_fee deserializes to 0. A zero value cannot
			// be told apart from a refund of nothing.
			get { return this.refundAmount; }
			set { this.refundAmount = value; }
		}

		/// <summary>
		/// 报文签名
		/// </summary>
		[DataMember(IsRequired = false, Name = "sign")]
		[XmlElement("sign")]
		public string SignData
		{
			// When the sign element is absent, SignData stays null. IsRequired=false means the
			// reply is still accepted without it.
			get { return this.signData; }
			set { this.signData = value; }
		}
	}
}
