using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
	/// <summary>
	/// 杉德 - 预下单 - 请求数据
	/// </summary>
	[Serializable]
	[DataContract]
	public class SandPayC2BRequest
	{
		#region Properties

		/// <summary>
		/// 终端设备IP（IPv4）
		/// </summary>
		[DataMember(Name = "create_ip")]
		public string CreateIp { get; set; }

		/// <summary>
		/// 下单时间
		/// </summary>
		[DataMember(Name = "create_time")]
		public string CreateTime { get; set; }

		/// <summary>
		/// 订单失效时间
		/// </summary>
		[DataMember(Name = "expire_time")]
		public string ExpireTime { get; set; }

		/// <summary>
		/// 枚举：取值为WEIXIN、ALIPAY。
		/// </summary>
		[DataMember(Name = "bank_way")]
		public string BankWay { get; set; }

		/// <summary>
		/// 消费业务限制类型, 枚举值：ALL_CARD(无限制) 
		///					  NO_CREDIT(不支持信用卡) 
		///					  NO_DEBIT(不支持借记卡)
		/// </summary>
		[DataMember(Name = "pay_way")]
		public string PayWay { get; set; }

		/// <summary>
		/// 金额（以分为单位）
		/// </summary>
		[DataMember(Name = "total_amount")]
		public double TotalAmount { get; set; }

		/// <summary>
		/// 商户订单流水号
		/// </summary>
		[DataMember(Name = "out_order_no")]
		public string OutOrderNo { get; set; }

		/// <summary>
		/// 商品描述
		/// </summary>
		[DataMember(Name = "body")]
		public string Body { get; set; }

		/// <summary>
		/// 门店编号
		/// </summary>
		[DataMember(Name = "store_id")]
		public string StoreId { get; set; }

		/// <summary>
		/// 终端编号
		/// </summary>
		[DataMember(Name = "terminal_id")]
		public string TerminalId { get; set; }

		/// <summary>
		/// 操作员编号
		/// </summary>
		[DataMember(Name = "operator_id")]
		public string OperatorId { get; set; }

		/// <summary>
		/// 通知地址 【后台地址】
		/// </summary>
		[DataMember(Name = "notify_url")]
		public string NotifyUrl { get; set; }

		/// <summary>
		/// 限定支付方式 枚举值：  
		///					  no_credit（不可使用信用卡支付）
		/// </summary>
		[DataMember(Name = "limit_pay")]
		public string LimitPay { get; set; }

		/// <summary>
		/// 商户自定义域
		/// </summary>
		[DataMember(Name = "req_reserved")]
		public string ReqReserved { get; set; }

		#endregion

	}
}
