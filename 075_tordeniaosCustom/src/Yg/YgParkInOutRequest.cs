using System.Runtime.Serialization;

namespace tordenia.os.Custom.Yg
{
    /// <summary>
    /// Entry or exit weighing record, serialized under the JSON keys given in DataMember.
    /// </summary>
    [DataContract]
    public class YgParkInOutRequest
    {
        /// <summary>
        /// 进出场状态:1 进场，2：离场
        /// </summary>
        [DataMember(Name = "jcStatus")]
        public int JCStatus { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        [DataMember(Name = "apiKeyId")]
        public virtual string ApiKeyId { get; set; }

        /// <summary>
        /// 板车牌号 440306XXXX
        /// </summary>
        [DataMember(Name = "licensePlate")]
        public virtual string LicensePlate { get; set; }

        /// <summary>
        /// 过车时间格式："yyyy-MM-dd HH:mm:ss"
        /// </summary>
        [DataMember(Name = "jcTime")]
        public virtual string JCTime { get; set; }

        /// <summary>
        /// 地磅编码
        /// </summary>
        [DataMember(Name = "jcGateCode")]
        public virtual string JCGateCode { get; set; }

        /// <summary>
        /// 地磅通道 ：1 进场称重通道 2 出场称重通道
        /// </summary>
        [DataMember(Name = "jcLaneCode")]
        public virtual string JCLaneCode { get; set; }

        /// <summary>
        /// 车前图片信息（BASE64编码）
        /// </summary>
        [DataMember(Name = "frontPhoto")]
        public virtual string FrontPhoto { get; set; }

        /// <summary>
        /// 车顶图片信息（BASE64编码）
        /// </summary>
        [DataMember(Name = "topPhoto")]
        public virtual string TopPhoto { get; set; }

        /// <summary>
        /// 车牌颜色(1:蓝牌 2:黄牌 3:白牌 4:黑牌 9:未知)
        /// </summary>
        [DataMember(Name = "PlateColor")]
        public virtual int PlateColor { get; set; }

        /// <summary>
        /// 可选参数（针对部分感应卡过车需要提供卡号）
        /// </summary>
        [DataMember(Name = "applyCode", IsRequired = false, EmitDefaultValue = false)]
        public virtual string ApplyCode { get; set; }
    }
}
