/*
 * Heartbeat body for the Teltara upload. The constructor presets status to online and actionTime
 * to the current local time in milliseconds, while the device list stays null until the caller
 * fills it.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Teltara
{
    [DataContract]
    public class TeltaraHeartBeatRequest
    {
        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "actionTime")]
        public long ActionTime { get; set; }

        [DataMember(Name = "deviceStatusList")]
        public List<ParkDevice> DeviceStatusList { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors when reading, so these defaults apply
        /// only to objects created in code.
        /// </summary>
        public TeltaraHeartBeatRequest()
        {
            Status = "online";
            ActionTime = DateUtil.GetTimestampMs(DateTime.Now);
        }
    }

    [DataContract]
    public class ParkDevice
    {
        [DataMember(Name = "deviceName")]
        public string DeviceName { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }
    }
}
