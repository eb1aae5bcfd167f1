/*
 * Holds one park-device request, serialized under lowercase member names such as areaCode and
 * deviceId. The constructor fills the area code and park name from AlriRexConfig, sets the park
 * type to an empty string, and takes the sign from AlriRexUtil.GetSign. The caller must assign the
 * device fields afterwards. GetSign is called with no arguments before any device field is set, so
 * this object's device values are not passed to it.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using System.Text;


namespace tordenia.os.Custom.AlriRex
{
    [DataContract]
    public class ParkDevicesRequest
    {
        /// <summary>
        /// Backing fields. The five device fields and State stay null until the caller assigns
        /// them, because the constructor sets only area code, park name, park type and sign.
        /// </summary>
        string _AreaCode;
        string _ParkType;
        string _ParkName;
        string _DeviceName;
        string _DeviceLocation;
        string _DeviceId;
        /// <summary>
        /// Kept as a string even though it holds a count of entrances, so the caller must format
        /// the number as text.
        /// </summary>
        string _DeviceNum;
        string _State;
        string _Sign;

        /// <summary>
        /// 路段编号
        /// </summary>
        [DataMember(Name = "areaCode")]
        public string AreaCode
        {
            get { return _AreaCode; }
            set { _AreaCode = value; }
        }
        /// <summary>
        /// 车场类型
        /// </summary>
        [DataMember(Name = "parkType")]
        public string ParkType
        {
            get { return _ParkType; }
            set { _ParkType = value; }
        }
        /// <summary>
        /// 车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get { return _ParkName; }
            set { _ParkName = value; }
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember(Name = "deviceName")]
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; }
        }
        /// <summary>
        /// 设备位置描述
        /// </summary>
        [DataMember(Name = "deviceLocation")]
        public string DeviceLocation
        {
            get { return _DeviceLocation; }
            set { _DeviceLocation = value; }
        }
        /// <summary>
        /// 设备id
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
        /// <summary>
        /// 出入口数量
        /// </summary>
        [DataMember(Name = "deviceNum")]
        public string DeviceNum
        {
            get { return _DeviceNum; }
            set { _DeviceNum = value; }
        }
        /// <summary>
        /// 设备状态
        /// </summary>
        [DataMember(Name = "state")]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }

        public ParkDevicesRequest()
        {
            // The area code is copied once at construction, so a later change to AlriRexConfig
            // does not reach objects that already exist.
            this.AreaCode = AlriRexConfig.AreaCode;
            // The stored value is the park name already URL-encoded from its GB2312 bytes.
            // Assigning ParkName later bypasses this encoding and stores the raw text.
            this.ParkName = HttpHelper.UrlEncode(AlriRexConfig.ParkName, Encoding.GetEncoding("GB2312"));
            // Set to an empty string rather than null, so the member always carries a string
            // value.
            this.ParkType = "";
            // The sign is computed here, once. Changing any property afterwards does not recompute
            // it.
            this.Sign = AlriRexUtil.GetSign();
        }

    }

}
