using System.Runtime.Serialization;

namespace tordenia.os.Custom.IXVALIA
{
    /// <summary>
    /// 车辆入场通知模型
    /// </summary>
    [DataContract]
    public class EnterInfoNotifyModel
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "ParkCode")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "PlateNo")]
        public string PlateNo { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "InTime")]
        public string InTime { get; set; }
    }
}
