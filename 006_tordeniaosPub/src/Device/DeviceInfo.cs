using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Device
{
    [Serializable]
    [DataContract]
    public class DeviceInfo
    {
        /// <summary>
        /// -1 marks that no serial port is open yet.
        /// </summary>
        public DeviceInfo()
        {
            SerialHandle = -1;
        }
        /// <summary>
        /// 控制器编码
        /// </summary>
        [DataMember]
        public string ControllerNo { get; set; }

        /// <summary>
        /// 全称
        /// </summary>
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// 上一级管理机编码
        /// </summary>
        [DataMember]
        public string PControllerNo { get; set; }

        /// <summary>
        /// 上一级管理机名称
        /// </summary>
        [DataMember]
        public string PControllerName { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        [DataMember]
        public string Vendor { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// 端口号
        /// </summary>
        [DataMember]
        public int PortNo { get; set; }

        /// <summary>
        /// 登陆设备用户名
        /// </summary>
        [DataMember]
        public string LoginUserNo { get; set; }

        /// <summary>
        /// 登陆设备密码
        /// </summary>
        [DataMember]
        public string LoginPassword { get; set; }


        /// <summary>
        /// The handles start at -1 to mean not logged in and no alarm channel. They are not data
        /// members, so they are not serialized over WCF and come back as default values on the far
        /// side.
        /// </summary>
        public IntPtr LoginHandle = new IntPtr(-1);

        public IntPtr AlarmHandle = new IntPtr(-1);

        /// <summary>
        /// Runtime state only; like the handles, it is not part of the data contract.
        /// </summary>
        public bool BTransComChannel = false;

        /// <summary>
        /// 串口号
        /// </summary>
        [DataMember]
        public string SerialNo { get; set; }

        /// <summary>
        /// 串口Handle
        /// </summary>
        public int SerialHandle { get; set; }

    }
}
