/*
 * Data contract for a gate-passage notification with six properties. Each property is serialized
 * under its own name, marked required, and written even when it holds a default value. Each
 * property only reads or writes its private field, with no checks or conversions.
 */
using System.Runtime.Serialization;

namespace NORLALIX.Business.Notify
{
    /// <summary>
    /// With DataContract, only the DataMember properties are serialized; the private fields are
    /// not.
    /// </summary>
    [DataContract]
    public class GateStatusModel
    {
        private string _deviceID;
        private string _controllerNo;
        private string _fullName;
        /// <summary>
        /// The integer codes in ioFlag and gateStatus pass through unchecked, and any value is
        /// accepted.
        /// </summary>
        private int _ioFlag;
        /// <summary>
        /// The passage time is kept as a string, so its format is whatever the caller sets; nothing
        /// here parses it.
        /// </summary>
        private string _time;
        private int _gateStatus;

        /// <summary>
        /// 门禁设备ID
        /// </summary>
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }
        /// <summary>
        /// 控制器序列号
        /// </summary>
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }
        /// <summary>
        /// 门禁名称
        /// </summary>
        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }
        /// <summary>
        /// 进出标志
        /// </summary>
        [DataMember(Name = "ioFlag", IsRequired = true, EmitDefaultValue = true)]
        public int ioFlag
        {
            get { return _ioFlag; }
            set { _ioFlag = value; }
        }

        /// <summary>
        /// 通行时间
        /// </summary>
        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// 车辆通行状态
        /// </summary>
        [DataMember(Name = "gateStatus", IsRequired = true, EmitDefaultValue = true)]
        public int gateStatus
        {
            get { return _gateStatus; }
            set { _gateStatus = value; }
        }

    }
}
