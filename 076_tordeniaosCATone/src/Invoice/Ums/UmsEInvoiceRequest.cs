/*
 * Common header for every Ums electronic invoice request, serialised under DataContract names with
 * null members left out.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.Ums
{
	/// <summary>
	/// 电子发票请求数据
	/// </summary>
    [Serializable()]
    [DataContract()]
    public class UmsEInvoiceRequest
    {
        /// <summary>
        /// 消息ID，唯一确定一次请求
        /// </summary>
        [DataMember(Name = "msgId", EmitDefaultValue = false)]
        public string MsgId { get; set; }

        /// <summary>
        /// 消息来源
        /// </summary>
        [DataMember(Name = "msgSrc", EmitDefaultValue = false)]
        public string MsgSrc { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        [DataMember(Name = "msgType", EmitDefaultValue = false)]
        public string MsgType { get; set; }

        /// <summary>
        /// 请求时间戳
        /// </summary>
        [DataMember(Name = "requestTimestamp", EmitDefaultValue = false)]
        public string RequestTimestamp { get; set; }

        /// <summary>
        /// 保留字段
        /// </summary>
        [DataMember(Name = "srcReserve", EmitDefaultValue = false)]
        public string SrcReserve { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "merchantId", EmitDefaultValue = false)]
        public string Mid { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        [DataMember(Name = "terminalId", EmitDefaultValue = false)]
        public string Tid { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "merOrderId", EmitDefaultValue = false)]
        public string BillNo { get; set; }

        /// <summary>
        /// 商户订单时间
        /// </summary>
        [DataMember(Name = "merOrderDate", EmitDefaultValue = false)]
        public string BillDate { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
		[DataMember(Name = "sign", EmitDefaultValue = false)]
		public string Sign { get; set; }

        /// <summary>
        /// Leaves every member null, so callers or subclasses set the fields themselves.
        /// </summary>
        public UmsEInvoiceRequest()
        {
        }

        /// <summary>
        /// Stores the request time through DateUtil.Format and the order date through
        /// DateUtil.ToShortText, so both travel as text in the formats those helpers produce. MsgId
        /// and Sign are not set here and stay null, which leaves them out of the serialised payload
        /// until they are assigned.
        /// </summary>
        public UmsEInvoiceRequest(string msgSrc, string msgType, DateTime requestTimestamp
            , string mid, string tid
            , string billNo, DateTime billDate)
        {
            MsgSrc = msgSrc;
            MsgType = msgType;
            RequestTimestamp = DateUtil.Format(requestTimestamp);
            Mid = mid;
            Tid = tid;
            BillNo = billNo;
            BillDate = DateUtil.ToShortText(billDate);
        }
	}
}
