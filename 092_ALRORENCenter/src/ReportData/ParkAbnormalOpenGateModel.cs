using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 停车异常开门记录模型
    /// </summary>
    [DataContract]
    public class ParkAbnormalOpenGateModel
    {
        /// <summary>
        /// 记录序号
        /// </summary>
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo { get; set; }

        /// <summary>
        /// 出入口名称
        /// </summary>
        [DataMember(Name = "controllerName", IsRequired = true, EmitDefaultValue = true)]
        public string controllerName { get; set; }

        /// <summary>
        /// 开闸时间
        /// </summary>
        [DataMember(Name = "occurDate", IsRequired = true, EmitDefaultValue = true)]
        public string occurDate { get; set; }

        /// <summary>
        /// 异常类型编号,
        /// </summary>
        [DataMember(Name = "abnormalType", IsRequired = true, EmitDefaultValue = true)]
        public string abnormalType { get; set; }

        /// <summary>
        /// 异常类型名称
        /// </summary>
        [DataMember(Name = "abnormalName", IsRequired = true, EmitDefaultValue = true)]
        public string abnormalName { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember(Name = "operId", IsRequired = false, EmitDefaultValue = true)]
        public string operId { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        [DataMember(Name = "operName", IsRequired = false, EmitDefaultValue = true)]
        public string operName { get; set; }

        /// <summary>
        /// 控制台编号
        /// </summary>
        [DataMember(Name = "workstationNo", IsRequired = false, EmitDefaultValue = true)]
        public string workstationNo { get; set; }

        /// <summary>
        /// 控制台名称
        /// </summary>
        [DataMember(Name = "workstationName", IsRequired = false, EmitDefaultValue = true)]
        public string workstationName { get; set; }

        /// <summary>
        /// 出入标志
        /// </summary>
        [DataMember(Name = "ioFlag", IsRequired = false, EmitDefaultValue = true)]
        public string InOutFlag { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNo", IsRequired = false, EmitDefaultValue = false)]
        public string LicensePlate { get; set; }

    }
}
