using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.InOut
{
    /// <summary>
    /// 场内车辆调整
    /// </summary>
    [DataContract]
    public class InParkingAdjustInfo
    {
        /// <summary>
        /// 入场设备编号
        /// </summary>
        [DataMember(Name = "mchId")]
        public string mchId { get; set; }
        /// <summary>
        /// 原识别车牌
        /// </summary>
        [DataMember(Name = "recognizeCarLicense")]
        public string RecognizeCarLicense { get; set; }
        /// <summary>
        /// 实际车牌
        /// </summary>
        [DataMember(Name = "carLicense")]
        public string CarLicense { get; set; }
        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "inTime")]
        public int InTime { get; set; }
        /// <summary>
        /// 车辆品牌
        /// </summary>
        [DataMember(Name = "carBrand")]
        public string CarBrand { get; set; }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "carColor")]
        public string CarColor { get; set; }
        /// <summary>
        /// 车辆大小
        /// </summary>
        [DataMember(Name = "carSize")]
        public int CarSize { get; set; }
    }
}
