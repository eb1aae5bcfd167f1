using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 包括开闸和关闸
    /// </summary>
    [DataContract]
    public class ParkManualOpenGateModel
    {
        /// <summary>
        /// 记录编号(必填)
        /// </summary>
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string RecordID { get; set; }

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
        /// 事件发生时间(必填)(格式“yyyyMMdd HH:mm:ss.SSS”)
        /// </summary>
        [DataMember(Name = "occurDate", IsRequired = true, EmitDefaultValue = true)]
        public string OccurDate { get; set; }

        /// <summary>
        /// 操作类型(必填)(开闸关闸类型0：开闸 1：关闸)
        /// </summary>
        [DataMember(Name = "operType", IsRequired = true, EmitDefaultValue = true)]
        public string OperType { get; set; }

        /// <summary>
        /// 操作人员ID(必填)(内部人员可为空)
        /// </summary>
        [DataMember(Name = "operId", IsRequired = false, EmitDefaultValue = true)]
        public string OperID { get; set; }

        /// <summary>
        /// 操作人员姓名(必填)(内部人员可为空)
        /// </summary>
        [DataMember(Name = "operName", IsRequired = false, EmitDefaultValue = true)]
        public string OperName { get; set; }

        /// <summary>
        /// 操作员工作站编号
        /// </summary>
        [DataMember(Name = "workstationNo", IsRequired = false, EmitDefaultValue = true)]
        public string WorkstationNo { get; set; }

        /// <summary>
        /// 操作员工作站名称(必填)(设备故障、检测计数等不区分工作站时，操作人、操作员工作站填写为管理人员。开闸类型为收费员开闸和管理人员开闸的情况下，需要填写)
        /// </summary>
        [DataMember(Name = "workstationName", IsRequired = false, EmitDefaultValue = true)]
        public string WorkstationName { get; set; }

        /// <summary>
        /// 出入标识(1-入,2-出,3-巡,4-查,5-研,6-其他)
        /// </summary>
        [DataMember(Name = "ioFlag", IsRequired = false, EmitDefaultValue = true)]
        public string InOutFlag { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo", IsRequired = false, EmitDefaultValue = false)]
        public string LicensePlate { get; set; }
    }
}
