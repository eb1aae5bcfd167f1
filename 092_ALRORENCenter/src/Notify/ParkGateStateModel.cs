using System.Runtime.Serialization;

namespace ALROREN.Center.Notify
{
    /// <summary>
    /// 停车闸机状态的通知模型
    /// </summary>
    [DataContract]
    public class ParkGateStateModel
    {
        /// <summary>
        /// 设备标识（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "deviceID")]
        public string DeviceID { get; set; }

        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember(Name = "controllerNo")]
        public string ControllerNo { get; set; }

        /// <summary>
        /// 出入口名称（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// 出入口类型（与Water.NotifyDeviceState相同）
        /// </summary>
        [DataMember(Name = "inOut")]
        public string InOut { get; set; }

        /// <summary>
        /// 检查输入的时间
        /// </summary>
        [DataMember(Name = "time")]
        public string Time { get; set; }

        /// <summary>
        /// 道闸状态，通过道闸的方式，每次有车辆，通知一次
        /// </summary>
        [DataMember(Name = "gateLimitState")]
        public string GateLimitState { get; set; }

        /// <summary>
        /// 地感状态，通过地感的方式，每次有车辆，通知一次
        /// </summary>
        [DataMember(Name = "coilGateState")]
        public string CoilGateState { get; set; }
    }
}
