/*
 * Data contract for an entry or exit image record, serialized with lowercase member names; every
 * member except plateImage is marked required. Null values are still emitted because
 * EmitDefaultValue is true.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 出入口图片模型
    /// </summary>
    [DataContract]
    public class ParkInOutImageModel
    {
        /// <summary>
        /// Identifier of the record the images belong to; it is required and is emitted even when
        /// null.
        /// </summary>
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        /// <summary>
        /// 卡片Id
        /// </summary>
        [DataMember(Name = "cardInId", IsRequired = true, EmitDefaultValue = true)]
        public string cardInId { get; set; }

        /// <summary>
        /// 发生日期
        /// </summary>
        [DataMember(Name = "occurDate", IsRequired = true, EmitDefaultValue = true)]
        public string occurDate { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo", IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }

        /// <summary>
        /// 事件图片-Base64
        /// </summary>
        [DataMember(Name = "eventImage", IsRequired = true, EmitDefaultValue = true)]
        public string eventImage { get; set; }

        /// <summary>
        /// 事件类型(1:入口,2:出口)
        /// </summary>
        [DataMember(Name = "eventType", IsRequired = true, EmitDefaultValue = true)]
        public string eventType { get; set; }

        /// <summary>
        /// 车牌图片-Base64
        /// </summary>
        [DataMember(Name = "plateImage", IsRequired = false, EmitDefaultValue = true)]
        public string plateImage { get; set; }
    }
}
