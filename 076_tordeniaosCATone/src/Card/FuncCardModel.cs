using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Card {
	/// <summary>
	/// 卡类型信息
	/// </summary>
	[DataContract]
	public class CardTypeInfo : ResultData {
		/// <summary>
		/// 卡类型
		/// </summary>
		[DataMember]
		public ParkCardType CardType { get; set; }

		/// <summary>
		/// 卡类型名称
		/// </summary>
		[DataMember]
		public string CardTypeName { get; set; }

		/// <summary>
		/// 卡类型描述
		/// </summary>
		[DataMember]
		public string CardTypeDesc { get; set; }
	}

	/// <summary>
	/// 增减卡功能【卡信息及用户的绑定信息】
	/// </summary>
	[DataContract]
	public class CardBindModel : CardTypeInfo {
		/// <summary>
		/// 增值服务地区设置
		/// </summary>
		[DataMember]
		public int AreaId { get; set; }

		/// <summary>
		/// 变更卡券内码
		/// </summary>
		[DataMember]
		public string CardNo { get; set; }

		/// <summary>
		/// 增减卡类型
		/// </summary>
		[DataMember]
		public CatCardFuncType CardFuncType { get; set; }

		/// <summary>
		/// 机动车牌照（**部分数据在获取会员账号的机动车辆列表中已经实现，可以自己去找，也可以应客户要求添加到CardBanlModel中）
		/// </summary>
		[DataMember]
		public string LicensePlate { get; set; }

		/// <summary>
		/// 关联会员Id
		/// </summary>
		[DataMember]
		public int UserId { get; set; }

		/// <summary>
		/// 办卡/充值时间
		/// </summary>
		[DataMember]
		public DateTime CreateDate { get; set; }

		/// <summary>
		/// 卡更新时间
		/// </summary>
		[DataMember]
		public DateTime UpdateDate { get; set; }



		#region 扩展


		/// <summary>
		/// 代理卡授权类型
		/// </summary>
		[DataMember]
		public CardAuthType AuthType { get; set; }

		/// <summary>
		/// 代理卡授权的关联手机号码
		/// </summary>
		[DataMember]
		public string AuthMobile { get; set; }

		/// <summary>
		/// 代理卡授权的登录密码
		/// </summary>
		[DataMember]
		public string AuthPassword { get; set; }

		#endregion
	}
}
