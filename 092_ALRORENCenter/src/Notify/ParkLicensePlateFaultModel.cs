using System.Runtime.Serialization;

namespace ALROREN.Center.Notify {
    /// <summary>
    /// 牌识通讯故障推送
    /// </summary>
    [DataContract]
    public class ParkLicensePlateFaultModel {
        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID { get; set; }

        /// <summary>
        /// 闸口的编号
        /// </summary>
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo { get; set; }

        /// <summary>
        /// 闸口全名（系统方称为出入口名称)）
        /// </summary>
        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName { get; set; }

        /// <summary>
        /// 出口/入口标记 ,1:表示入口,2:表示出口
        /// </summary>
        [DataMember(Name = "ioFlag", IsRequired = true, EmitDefaultValue = true)]
        public int ioFlag { get; set; }

        /// <summary>
        /// 推送时间
        /// </summary>
        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time { get; set; }

        /// <summary>
        /// 是否闸口锈死
        /// </summary>
        [DataMember(Name = "gateFault", IsRequired = true, EmitDefaultValue = true)]
        public int gateFault { get; set; }

        /// <summary>
        /// 车牌识别仪状态
        /// </summary>
        [DataMember(Name = "LicensePlateReaderState", IsRequired = true, EmitDefaultValue = true)]
        public int? LicensePlateReaderState { get; set; }

    }
}
