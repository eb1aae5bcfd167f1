/*
 * Builds a Belleno device status report. The constructor fixes the message type at 3 and takes the
 * product code for the inherited ProductCode. The caller then fills the online state and firmware
 * version, which serialize under "deviceStatus" and "deviceVersion".
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{
    [DataContract]
    public class BellenoDeviceStatus : BellenoRequest
    {
        private int m_type;
        private string m_deviceStatus;
        private string m_deviceVersion;
        /// <summary>
        /// 3 /设备状态
        /// </summary>
        [DataMember(Name = "type")]
        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// 设备工作状态 (0 不在线1在线)
        /// </summary>
        [DataMember(Name = "deviceStatus")]
        public string DeviceStatus
        {
            get { return m_deviceStatus; }
            set { m_deviceStatus = value; }
        }
        /// <summary>
        /// 设备固件版本
        /// </summary>
        [DataMember(Name = "deviceVersion")]
        public string DeviceVersion
        {
            get { return m_deviceVersion; }
            set { m_deviceVersion = value; }
        }
        public BellenoDeviceStatus(string productCode)
            : base()
        {
            // The type is set here and not by the caller, so every new instance reports type 3
            // unless Type is reassigned afterwards.
            Type = 3;
            // ProductCode is inherited from BellenoRequest; the caller supplies it per instance.
            ProductCode = productCode;
        }
    }
}
