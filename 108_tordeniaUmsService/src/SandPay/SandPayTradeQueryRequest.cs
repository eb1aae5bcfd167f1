/*
 * Holds the SandPay trade-query request fields: order creation time, merchant order number,
 * platform transaction number and bank order number. Each is a string serialized under the
 * snake_case name in its DataMember.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Newtonsoft.Json;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
	/// <summary>
	/// 闪付查询请求实体
	/// </summary>
	[Serializable, DataContract]
	public class SandPayTradeQueryRequest
	{
		[DataMember(Name = "order_create_time")]
		public string OrderCreateTime { get; set; }

		[DataMember(Name = "out_order_no")]
		public string OutOrderNo { get; set; }

		[DataMember(Name = "plat_trx_no")]
		public string PlatTrxNo { get; set; }

		[DataMember(Name = "bank_order_no")]
		public string BankOrderNo { get; set; }
	}
}
