/*
 * Defines two serializable data contracts for parking payment records: one for a temporary-stay
 * charge settled at exit, and one for a monthly or stored-value card deduction. The Name in each
 * DataMember attribute fixes the wire key. Renaming a C# property leaves the payload unchanged,
 * but editing a Name changes it. Every member sets EmitDefaultValue to true, so zeros, empty
 * strings and nulls are all written out. Only the first class has a constructor that seeds
 * defaults, so every string in the second class starts as null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
	/// <summary>
	/// 临停缴费
	/// </summary>
	[DataContract]
    [Serializable]
    public class DataTemporaryCharge
    {
		/// <summary>
		/// 构造
		/// </summary>
		public DataTemporaryCharge()
		{
			// These defaults apply only to instances built with new, since a serializer that skips
			// constructors (as DataContractSerializer does) leaves missing keys at null or 0. The
			// id-like strings start as the text "0" rather than empty. inTime, outTime,
			// paymentTime and stayMinutes are not set here, so a fresh instance writes them as
			// null and 0.
			this.imageUrl="0";
			this.inRecordId="0";
			this.operatorId="0";
			this.operatorAccount="";
			this.outRecordId="0";
			// A value of 0 means the car has not been released, so a record left at this default
			// tells the backend to raise the barrier itself. Set it to 1 only when the exit
			// attendant has already let the car through.
			this.outed=0;
			// Channel 0 is cash in the listed codes, so a record whose channel is never set reads
			// as a cash payment.
			this.paymentChannel=0;
			this.paymentErrorDesc="";
			// State 1 means payment failed. A record released as an exception (channel 5) should
			// carry 0 instead, and nothing in this class ties the two fields together, so callers
			// must set both.
			this.paymentState=1;
			this.plateImageUrl="";
			this.plateNumber="";
			// Amounts are in fen (hundredths of a yuan). The rule receipts = receivable −
			// reduction is not computed anywhere in this class. For example, 1000 receivable with
			// 300 reduction must be stored as receipts 700 by the caller.
			this.receiptsAmount=0;
			this.receivablAmount=0;
			this.recordId="0";
			this.reductionAmount=0;
			this.reductionDesc="";
			this.remark="";
		}
		/// <summary>
		/// 出场流水ID
		/// 出场流水。全局唯一，此流水号将用于后续车辆记录查询、支付请求、开闸请求等操作，务必保证存储到数据库持久化，可以使用UUID等随机生成的唯一字符串。
		///除了属性 recordId 外，其他出入场记录中属性都是与该记录相关的入场信息。
		/// </summary>
		[DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
		public string recordId { get; set; }
		/// <summary>
		/// 车牌号
		/// 未识别车辆应填“临AXXXXX”，第一位常数临，第二位常数A（11个停车场可能存在重号，为了唯一性增加此前缀），第三位到第七位流水号，自由增长，禁止零开头，且不能与临停缴费收据流水号重复。
		/// </summary>
		[DataMember(Name = "plateNumber", IsRequired = true, EmitDefaultValue = true)]
		public string plateNumber { get; set; }
		/// <summary>
		/// 入场流水ID
		/// 入场流水
		/// </summary>
		[DataMember(Name = "inRecordId", IsRequired = true, EmitDefaultValue = true)]
		public string inRecordId { get; set; }
		/// <summary>
		/// 出场流水ID
		/// 出场流水
		/// </summary>
		[DataMember(Name = "outRecordId", IsRequired = true, EmitDefaultValue = true)]
		public string outRecordId { get; set; }
		/// <summary>
		/// 入场时间
		/// </summary>
		[DataMember(Name = "inTime", IsRequired = true, EmitDefaultValue = true)]
		public string inTime { get; set; }
		/// <summary>
		/// 出场时间
		/// </summary>
		[DataMember(Name = "outTime", IsRequired = true, EmitDefaultValue = true)]
		public string outTime { get; set; }
		/// <summary>
		/// 应收费用
		/// 实收费用=应收费用-减免费用
		/// 后台服务器可从实时查询（6.3.8）接口获得
		/// 单位：分
		/// </summary>
		[DataMember(Name = "receivablAmount", IsRequired = true, EmitDefaultValue = true)]
		public int receivablAmount { get; set; }
		/// <summary>
		/// 实收费用 在线缴费时移动端显示
		/// 单位：分
		/// </summary>
		[DataMember(Name = "receiptsAmount", IsRequired = true, EmitDefaultValue = true)]
		public int receiptsAmount { get; set; }
		/// <summary>
		/// 优惠金额
		/// 减免费用（优惠卷等手动优惠）
		/// 单位：分
		/// </summary>
		[DataMember(Name = "reductionAmount", IsRequired = true, EmitDefaultValue = true)]
		public int reductionAmount { get; set; }
		/// <summary>
		///优惠明细，具体优惠列表
		///将各个优惠展开，然后逗号分割，例如:9折优惠：500,时长优惠：300
		///后台服务器可从实时查询（6.3.8）接口获得
		/// </summary>
		[DataMember(Name = "reductionDesc", IsRequired = false, EmitDefaultValue = true)]
		public string reductionDesc { get; set; }

		/// <summary>
		/// 支付时间
		/// 支付（缴费）成功的时间
		/// </summary>
		[DataMember(Name = "paymentTime", IsRequired = true, EmitDefaultValue = true)]
		public string paymentTime { get; set; }
		/// <summary>
		/// 支付渠道
		/// 0：现金、1：建行龙支付、2：停了么、3：钱包、4：会员卡、5：异常放行、6：支付宝扫码、7：微信APPID支付、8：微信扫码、9：银联扫码
		/// 客户端仅需要定义为手动支付、还是自动支付、微信支付、支付宝或没有选择应显示为未知
		/// </summary>
		[DataMember(Name = "paymentChannel", IsRequired = true, EmitDefaultValue = true)]
		public int paymentChannel { get; set; }

		/// <summary>
		/// 支付状态
		///0：支付成功，1：支付失败，2：待支付，临停缴费默认为1 异常放行时应为0 支付成功
		/// </summary>
		[DataMember(Name = "paymentState", IsRequired = false, EmitDefaultValue = true)]
		public int paymentState { get; set; }
		/// <summary>
		/// 支付描述
		/// 失败原因等，未发生支付时默认为空
		/// </summary>
		[DataMember(Name = "paymentErrorDesc", IsRequired = false, EmitDefaultValue = true)]
		public string paymentErrorDesc { get; set; }

		/// <summary>
		/// 操作员ID
		/// </summary>
		[DataMember(Name = "operatorId", IsRequired = true, EmitDefaultValue = true)]
		public string operatorId { get; set; }
		/// <summary>
		/// 操作员账号
		/// </summary>
		[DataMember(Name = "operatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string operatorAccount { get; set; }

		/// <summary>
		/// 放行标识
		///0：未放行，后台需要发起道闸抬闸；1：异常放行，出口收费员放行，后台不需要发起道闸抬闸；
		/// </summary>
		[DataMember(Name = "outed", IsRequired = true, EmitDefaultValue = true)]
		public int outed { get; set; }
        /// <summary>
        /// 出口车辆图片地址全路径
        /// 详见page 20
        /// </summary>
        [DataMember(Name = "imageUrl", IsRequired = false, EmitDefaultValue = true)]
        public string imageUrl { get; set; }
        /// <summary>
        /// 出口车牌图片URL地址全路径
        /// 详见page 20
        /// </summary>
        [DataMember(Name = "plateImageUrl", IsRequired = false, EmitDefaultValue = true)]
        public string plateImageUrl { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
		[DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
		public string remark { get; set; }
		/// <summary>
		/// 停车时长
		/// 后台服务器可从实时查询（6.3.8）接口的parkTime属性获得
		/// 单位：分钟
		/// </summary>
		[DataMember(Name = "stayMinutes", IsRequired = false, EmitDefaultValue = true)]
		public int stayMinutes { get; set; }
    }
	/// <summary>
	/// 月卡/储值卡扣费
	/// 月卡、储蓄卡在场外进行扣费缴费，缴费成功后下发后台数据，属性字段详见表56月缴费、扣费，字段使用确定无异议
	/// </summary>
	[DataContract]
    [Serializable]
    public class DataTenantChargeDetail
    {
		/// <summary>
		/// 车牌号
		/// 多牌情况到后台分析，比如虚拟牌，未识别车等
		/// </summary>
		[DataMember(Name = "plateNumber", IsRequired = true, EmitDefaultValue = true)]
		public string plateNumber { get; set; }
		/// <summary>
		/// 进场流水号
		/// </summary>
		[DataMember(Name = "lotNumber", IsRequired = true, EmitDefaultValue = true)]
		public string lotNumber { get; set; }
		/// <summary>
		/// 备注信息：
		/// 月缴费记录：具体月份，如2018-01
		/// 储值卡记录：时长天数
		/// </summary>
		[DataMember(Name = "remark", IsRequired = true, EmitDefaultValue = true)]
		public string remark { get; set; }
	}
}
