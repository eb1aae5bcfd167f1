using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Abc
{
	/// <summary>
	/// A member marked IsRequired must be present when DataContractSerializer reads the message, or
	/// a SerializationException is thrown. A null required member is still written, as nil.
	/// </summary>
	[Serializable]
	[DataContract]
	public class AbcPayRequest : AbcRequest
	{
		//停车场ID号
		[DataMember(IsRequired = true)]
		public string parkId { get; set; }

        /// <summary>
        /// Amounts and times are plain strings, so nothing here enforces the formats or ranges
        /// given in the comments below.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string merchantId { get; set; }

        //车牌号
        [DataMember(IsRequired = true)]
        public string carNo { get; set; }

        //场内流水号，长度0~32
        [DataMember(IsRequired = true)]
        public string entrySeqNo { get; set; }
		

        //场外交易流水号（平台）,15位时间戳后拼接6位随机数，保证唯一
        [DataMember(IsRequired = true)]
	    public string seqNo { get; set; }

		//二维码付款类型	扫码枪	FULLCARD	微信二维码扫码付款
		//扫码枪	PARTCARD	支付宝二维码扫码付款
		//扫码枪	COUPON	优惠券抵扣	仅农行内部支持
		//扫码枪	CARDMEMBER	会员卡扣费	仅农行内部支持
		//扫码枪	CASH	现金支付	仅农行内部支持
		//扫码枪	UNIONPAY	银联卡支付	仅农行内部支持
		//自助机	FULLEXEMPTION	全额减免[金额为0]
		//自助机	PARTEXEMPTION	部分减免[金额>0]
		[DataMember(IsRequired = true)]
        public string payType { get; set; }
		

        //离场支付时间 yyyyMMddHHmmss
        [DataMember(IsRequired = true)]
        public string payTime { get; set; }

        //离场支付总金额 大于等于支付金额且大于等于0
        [DataMember(IsRequired = true)]
        public string payTotal { get; set; }

        //离场支付金额 大于等于0
        [DataMember(IsRequired = true)]
        public string payAmt { get; set; }

		//优惠金额 不参与统计  缺省值 0
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string payCoin { get; set; }

		//减免金额 不参与统计  缺省值 0
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string payFree { get; set; }

        //入场时间 yyyyMMddHHmmss
        [DataMember(IsRequired = true)]
        public string entryTime { get; set; }

        //出场时间 yyyyMMddHHmmss
        [DataMember(IsRequired = true)]
        public string exitTime { get; set; }

		//出场抓拍，url地址
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string exitPicPath { get; set; }
	}
}
