using System.Runtime.Serialization;

namespace tordenia.os.Park.Payment
{
    /// <summary>
	/// 缴费申请模型
	/// </summary>
    [DataContract]
    public class ApplyPaymentModel
    {
        /// <summary>
        /// 自动序号
        /// </summary>
        [DataMember]
        public long AutoId { get; set; }

        /// <summary>
        /// 车辆进出场记录序号
        /// </summary>
        [DataMember]
        public long CardInOutID { get; set; }

        /// <summary>
        /// 停车详单表自动序号
        /// </summary>
        [DataMember]
        public long ParkInOutDataDetailAutoId { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember]
        public string PlateNo { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public string PlateColor { get; set; }

        /// <summary>
        /// IC卡内部序列号
        /// </summary>
        [DataMember]
        public string Uid { get; set; }

        /// <summary>
        /// 车辆到达时间
        /// </summary>
        [DataMember]
        public string ArriveTime { get; set; }

        /// <summary>
        /// 计算停车时间截至时间
        /// </summary>
        [DataMember]
        public string EndTime { get; set; }

        /// <summary>
        /// 交易单据号
        /// </summary>
        [DataMember]
        public string BillID { get; set; }

        /// <summary>
        /// 账单时间
        /// </summary>
        [DataMember]
        public string BillTime { get; set; }

        /// <summary>
        /// 预交费金额
        /// </summary>
        [DataMember]
        public int ShouldPay { get; set; }

        /// <summary>
        /// 已成功的缴费次数
        /// </summary>
        [DataMember]
        public int PayStatus { get; set; }

        /// <summary>
        /// 预计存车时长
        /// </summary>
        [DataMember]
        public int CarStock { get; set; }
    }
}
