using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 闸机状态查询
    /// </summary>
    public class SKDoorStatusQueryResPackage : SKSingleResPackage
    {
        /// <summary>
        /// The same command number as the request. It carries device identity and heartbeat time as
        /// well as the door state.
        /// </summary>
        public SKDoorStatusQueryResPackage()
        {
            this.Command = 34;
        }

        public override string GetPackageName()
        {
            return "查询门状态";
        }

        /// <summary>
        /// 设备状态：0：无头 1：上行 2：下行
        /// </summary>
        [DataMember(Name = "door_status")]
        public int DoorStatus { get; set; }

        /// <summary>
        /// mqtt客户端ID
        /// </summary>
        [DataMember(Name = "client_id")]
        public string ClientID { get; set; }

        /// <summary>
        /// device ID
        /// </summary>
        [DataMember(Name = "device_mac")]
        public string DeviceMac { get; set; }

        /// <summary>
        /// the firmware version of main gate machine
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// heartbeat time
        ///时间戳格式：2015-01-01 00:00:00
        /// </summary>
        [DataMember(Name = "time")]
        public string Time { get; set; }
    }
}
