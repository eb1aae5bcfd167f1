/*
 * Data contracts for a Belleno device query reply and a residents delete message.
 * BellenoDeviceQueryResponse wraps an error code, an optional message and a DeviceQueryData
 * payload. Because msg and data set EmitDefaultValue = false, they are left out of serialized
 * output when null, while code is always written. DeviceQueryData holds the device's reported
 * settings, with each wire name fixed by its DataMember Name. Renaming a C# property keeps the
 * wire format unchanged, but editing a Name breaks matching with the other side.
 * BellenoResidentsDeleteIssue adds a list of tenant codes to what BellenoIssue carries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{

    /// <summary>
    /// /deviceQuery接口响应
    /// </summary>
    [DataContract]
    public class BellenoDeviceQueryResponse : ResultData
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [DataMember(Name = "code")]
        public int ErrCode { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false)]
        public DeviceQueryData Data { get; set; }
    }

    /// <summary>
    /// 响应数据
    /// </summary>
    [DataContract]
    public class DeviceQueryData
    {
        /// <summary>
        /// 当前时间
        /// </summary>
        [DataMember(Name = "currentTime")]
        public string CurrentTime { get; set; }

        /// <summary>
        /// 卡密钥
        /// </summary>
        [DataMember(Name = "cardCryptKey")]
        public string CardCryptKey { get; set; }

        /// <summary>
        /// 设备工作模式
        /// </summary>
        [DataMember(Name = "deviceWorkMode")]
        public int DeviceWorkMode { get; set; }

        /// <summary>
        /// 电池报警阈值
        /// </summary>
        [DataMember(Name = "batteryThreshold")]
        public int BatteryThreshold { get; set; }

        /// <summary>
        /// 电池充电时间
        /// </summary>
        [DataMember(Name = "batteryChargeTime")]
        public string BatteryChargeTime { get; set; }

        /// <summary>
        /// 电池充电次数
        /// </summary>
        [DataMember(Name = "batteryChargeCount")]
        public int BatteryChargeCount { get; set; }

        /// <summary>
        /// 频点
        /// </summary>
        [DataMember(Name = "frequencyPoint")]
        public int FrequencyPoint { get; set; }

        /// <summary>
        /// 无线模块版本信息
        /// </summary>
        [DataMember(Name = "wirelessFirmwareInfo")]
        public string WirelessFirmwareInfo { get; set; }

        /// <summary>
        /// 工作功率
        /// </summary>
        [DataMember(Name = "workPower")]
        public int WorkPower { get; set; }

        /// <summary>
        /// 工作唤醒周期
        /// </summary>
        [DataMember(Name = "wakeCycle")]
        public int WakeCycle { get; set; }

        /// <summary>
        /// 隐藏设备
        /// </summary>
        [DataMember(Name = "shieldTag")]
        public int ShieldTag { get; set; }

        /// <summary>
        /// 远程重启
        /// </summary>
        [DataMember(Name = "reboot")]
        public int Reboot { get; set; }

        /// <summary>
        /// 远程升级
        /// </summary>
        [DataMember(Name = "deviceVersion")]
        public string DeviceVersion { get; set; }

        /// <summary>
        /// 远程恢复出厂
        /// </summary>
        [DataMember(Name = "resetFactory")]
        public int ResetFactory { get; set; }
    }

    /// <summary>
    /// Adds the tenant codes whose residents are to be deleted on top of the members it inherits
    /// from BellenoIssue.
    /// </summary>
    [DataContract]
    public class BellenoResidentsDeleteIssue : BellenoIssue
    {
        /// <summary>
        /// Written as "tenantCodes"; unlike msg and data above, EmitDefaultValue is left at its
        /// default, so a null list is still written out as null.
        /// </summary>
        [DataMember(Name = "tenantCodes")]
        public List<string> TenantCodes { get; set; }
    }

}
