using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// 抬杆补款api，额外增减参数
    /// </summary>
    [DataContract]
    public class EltelixConfirmDeparturePayInfoRequest : Zenrerio.ZenrerioRequest
    {
        /// <summary>
		/// 数据
		/// </summary>
		[DataMember]
        public EltelixConfirmDeparturePayInfoData data { get; set; }
    }

    /// <summary>
    /// 抬杆补款data数据
    /// </summary>
    public class EltelixConfirmDeparturePayInfoData
    {
        /// <summary>
        /// 成功标识
        /// </summary>
        [DataMember]
        public bool success { get; set; }

        /// <summary>
        /// 请求Id
        /// </summary>
        [DataMember]
        public long requestId { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        [DataMember]
        public EltelixConfirmDeparturePayInfo @params { get; set; }
    }

    /// <summary>
    /// 抬杆补款支付参数
    /// </summary>
    [DataContract]
    public class EltelixConfirmDeparturePayInfo:Zenrerio.ZenrerioCarInfoBase
    {
        /// <summary>
		/// 无感支付标识
		/// </summary>
		[DataMember]
        public int noSense { get; set; }

        /// <summary>
        /// 返回车辆可补款金额上限   单位:元
        /// </summary>
        [DataMember]
        public int moneyLimit { get; set; }

        /// <summary>
        /// 预先付款金额    单位:元
        /// </summary>
        [DataMember]
        public int advancePay { get; set; }
    }
}
