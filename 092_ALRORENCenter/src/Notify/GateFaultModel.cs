using System.Runtime.Serialization;

namespace ALROREN.Center.Notify
{
    /// <summary>
    /// 道闸故障通知模型
    /// </summary>
    [DataContract]
    public class GateFaultModel
    {
        /// <summary>
        /// 设备标识（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID { get; set; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo { get; set; }

        /// <summary>
        /// 出入口名称（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName { get; set; }

        /// <summary>
        /// 出入口类型（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "ioFlag", IsRequired = true, EmitDefaultValue = true)]
        public int ioFlag { get; set; }

        /// <summary>
        /// 检查输入的时间
        /// </summary>
        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time { get; set; }

        /// <summary>
        /// 道闸故障状态
        /// </summary>
        [DataMember(Name = "gateFault", IsRequired = true, EmitDefaultValue = true)]
        public int gateFault { get; set; }

    }

    /// <summary>
    /// 门禁门故障通知模型
    /// </summary>
    [DataContract]
    public class AcssDoorFaultModel
    {
        /// <summary>
        /// 设备标识（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID { get; set; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo { get; set; }

        /// <summary>
        /// 门禁点名称（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName { get; set; }

        /// <summary>
        /// 检查输入的时间
        /// </summary>
        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time { get; set; }

        /// <summary>
        /// 门编号
        /// </summary>
        [DataMember(Name = "doorno", IsRequired = true, EmitDefaultValue = true)]
        public int doorno { get; set; }


        /// <summary>
        /// 门的故障状态
        /// </summary>
        [DataMember(Name = "doorFault", IsRequired = true, EmitDefaultValue = true)]
        public int doorFault { get; set; }

    }


}
