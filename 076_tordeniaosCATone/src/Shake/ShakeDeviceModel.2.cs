using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Shake
{
    [DataContract]
    /// <summary>
    /// 摇摇车对目数据结构
    /// </summary>
    public class ShakeDeviceModel : ResultData
    {
        private string _BDID;
        /// <summary>
        /// 绑定ID
        /// </summary>
        [DataMember]
        public string BDID
        {
            get { return _BDID; }
            set { _BDID = value; }
        }

        private ShakeDeviceType _DeviceType;
        /// <summary>
        /// 目标设备类型
        /// </summary>
        [DataMember]
        public ShakeDeviceType DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        private int _DeviceNo;
        /// <summary>
        /// 目标设备号
        /// </summary>
        [DataMember]
        public int DeviceNo
        {
            get { return _DeviceNo; }
            set { _DeviceNo = value; }
        }

        private string _DeviceName;
        /// <summary>
        /// 目标设备名称
        /// </summary>
        [DataMember]
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; }
        }

        private int _AreaID;
        /// <summary>
        /// 目标设备所在区域ID
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }
    }
}
