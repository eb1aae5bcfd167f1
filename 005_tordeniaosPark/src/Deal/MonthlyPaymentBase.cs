using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 功能描述：月缴基类
    /// </summary>
    [DataContract]
    public class MonthlyPaymentBase
    {
        /// <summary>
        /// 流水号
        /// </summary>
		[DataMember]
        public long SeqNo { get; set; }

		/// <summary>
        /// 终端编号
        /// </summary>
		[DataMember]
        public string WorkStationNo { get; set; }

		/// <summary>
        /// 操作员ID
        /// </summary>
		[DataMember]
        public int OperID { get; set; }

		/// <summary>
        /// 操作员编号
        /// </summary>
		[DataMember]
        public string OperNo { get; set; }

		/// <summary>
        /// 操作员姓名
        /// </summary>
		[DataMember]
        public string OperName { get; set; }

		/// <summary>
        /// 缴费人ID
        /// </summary>
		[DataMember]
        public int PayerID { get; set; }

		/// <summary>
        /// 缴费人姓名
        /// </summary>
		[DataMember]
        public string PayerName { get; set; }

		/// <summary>
        /// 卡号
        /// </summary>
		[DataMember]
        public string CardNo { get; set; }

		/// <summary>
        /// 车牌
        /// </summary>
		[DataMember]
        public string LicensePlate { get; set; }

		/// <summary>
        /// 同行车牌
        /// </summary>
		[DataMember]
        public string[] LicensePlates { get; set; }

		/// <summary>
        /// 月缴类型ID
        /// </summary>
		[DataMember]
        public int ChargeTypeID { get; set; }

		/// <summary>
        /// 1 自动 2 按区域 3 按车牌 7 按卡
        /// </summary>
		[DataMember]
        public int PayType { get; set; }

		/// <summary>
        /// 102:收银(现金)；104:收银(微信)；105:收银(支付宝)
        /// </summary>
		[DataMember]
        public int PaymentType { get; set; }

		/// <summary>
        /// 支付账号
        /// </summary>
		[DataMember]
        public string PayAccount { get; set; }
    }

    /// <summary>
    /// 功能描述：月缴费记录查询条件
    /// </summary>
    [DataContract]
    public class MonthlyPaymentConditionModel : MonthlyPaymentBase
    {
        /// <summary>
        /// 同步时间
        /// </summary>
		[DataMember]
        public DateTime SyncTime { get; set; }

        /// <summary>
        /// 开始缴费日期
        /// </summary>
		[DataMember]
        public DateTime PayDateStart { get; set; }
        /// <summary>
        /// 结束缴费日期
        /// </summary>
		[DataMember]
        public DateTime PayDateEnd { get; set; }

        /// <summary>
        /// 开始当前到期日
        /// </summary>
		[DataMember]
        public DateTime CurExpiryStart { get; set; }
        /// <summary>
        /// 结束当前到期日
        /// </summary>
		[DataMember]
        public DateTime CurExpiryEnd { get; set; }

        /// <summary>
        /// 开始之前到期日
        /// </summary>
		[DataMember]
        public DateTime PreExpiryStart { get; set; }
        /// <summary>
        /// 结束之前到期日
        /// </summary>
		[DataMember]
        public DateTime PreExpiryEnd { get; set; }

        /// <summary>
        /// 缴费车主编号
        /// </summary>
        public string PayerPerNo { get; set; }

        /// <summary>
        /// 卡编号
        /// </summary>
        public string CardCode { get; set; }

        /// <summary>
        /// 最多返回数量
        /// </summary>
		[DataMember]
        public int? TopCount { get; set; }

        /// <summary>
        /// 最近天数
        /// </summary>
		[DataMember]
        public int? LastDays { get; set; }

        /// <summary>
        /// 上传状态
        /// </summary>
		[DataMember]
        public int? UploadStatus { get; set; }
    }
}
