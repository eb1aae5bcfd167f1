/*
 * Data contract for one face comparison record in the report upload; each DataMember name sets the
 * camel-case key written for its property.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// All five members are marked required and emit their value even when null, so a
    /// DataContractSerializer reading this type fails when any key is absent, and a null is still
    /// written out.
    /// </summary>
    [DataContract]
    public class FaceComparisonRecordModel
    {
        /// <summary>
        /// 出入口控制器设备编号(必填)
        /// </summary>
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string ControllerNo { get; set; }
        /// <summary>
        /// 出入口控制器设备编号名称(必填)
        /// </summary>
        [DataMember(Name = "controllerName", IsRequired = true, EmitDefaultValue = true)]
        public string ControllerName { get; set; }
        /// <summary>
        /// 人员姓名
        /// </summary>
        [DataMember(Name = "userName", IsRequired = true, EmitDefaultValue = true)]
        public string UserName { get; set; }
        /// <summary>
        /// 原始比对图片Base64格式
        /// </summary>
        [DataMember(Name = "compareImg", IsRequired = true, EmitDefaultValue = true)]
        public string CompareImg { get; set; }
        /// <summary>
        /// 出入口人员比对时间。比对校验的时间点，格式：yyyyMMdd HH:mm:ss.SSS
        /// </summary>
        [DataMember(Name = "compareDateTime", IsRequired = true, EmitDefaultValue = true)]
        public string CompareDateTime { get; set; }
    }
}
