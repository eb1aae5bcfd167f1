/*
 * Serialized device record deriving from ResultData, with BDID, device type, number, name and area
 * ID as plain get/set properties over private fields and no validation.
 */
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    [DataContract]
    public partial class ShakeDeviceModel : ResultData
    {
        /// <summary>
        /// Backing fields; strings start null and ints start at 0 until assigned.
        /// </summary>
        private string _bdid;
        private ShakeDeviceType _deviceType;
        private int _deviceNo;
        private string _deviceName;
        private int _areaId;
        [DataMember]
        public string BDID
        {
            get { return _bdid; }
            set { _bdid = value; }
        }
        [DataMember]
        public ShakeDeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        [DataMember]
        public int DeviceNo
        {
            get { return _deviceNo; }
            set { _deviceNo = value; }
        }
        [DataMember]
        public string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        /// <summary>
        /// AreaID is a bare int; nothing here ties it to an area name or checks that the area
        /// exists.
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return _areaId; }
            set { _areaId = value; }
        }
    }
}
