/*
 * Wraps the device list from a snapshot query under the key "deviceList".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Snap
{
    /// <summary>
    /// 查询设备列表返回数字结构
    /// </summary>
    [Serializable]
    [DataContract]
    public class SnapGetDeviceListResult
    {
        /// <summary>
        /// Stays null when the key is absent.
        /// </summary>
        [DataMember(Name = "deviceList")]
        public List<SnapDeviceInfo> deviceList { get; set; }
    }
}
