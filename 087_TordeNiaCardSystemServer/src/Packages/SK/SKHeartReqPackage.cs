/*
 * Holds the heartbeat a device sends, which SKLocalPack.UnPack builds when cmd is 0. It carries
 * the device clock as text, the time since the last beat, door state, firmware version and serial
 * number. SKHeartResPackage is the matching answer type with the same cmd.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科心跳请求
    /// </summary>
    public class SKHeartReqPackage : SKReqPackage
    {
        public SKHeartReqPackage()
            : base()
        {
            this.Command = 0;
            ReqRes = 0;
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "心跳";
        }

        /// <summary>
        ///  上传当前时间
        /// </summary>
        [DataMember(Name = "time")]
        public string Time { get; set; }

        /// <summary>
        /// 上次心跳到现在的时间间隔
        /// </summary>
        [DataMember(Name = "heart_timer")]
        public int HeartTimer { get; set; }

        /// <summary>
        /// 门状态
        /// </summary>
        [DataMember(Name = "door_status")]
        public int DoorStatus { get; set; }

        /// <summary>
        /// 固件版本
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// 设备SN
        /// </summary>
        [DataMember(Name = "device_sn")]
        public override string DeviceSN
        {
            get
            {
                return base.DeviceSN;
            }
            set
            {
                // The override only gives DeviceSN the device_sn member name. Assignment still
                // runs the base setter, so serial "A1" also sets Topic to "/sendCmd/A1".
                base.DeviceSN = value;
            }
        }
    }
}
