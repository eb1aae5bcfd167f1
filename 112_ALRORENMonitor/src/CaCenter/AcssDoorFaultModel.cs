/*
 * Carries one door-lock fault event: device and controller numbers, a name, a time string, a
 * 1-based door number and a fault flag. Every member is marked IsRequired with EmitDefaultValue
 * true, so serializing always writes all six keys, even when a string is null or an int is zero,
 * and deserializing fails if any key is absent.
 */
using System.Runtime.Serialization;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// Only members marked DataMember are serialized, and each uses the lowercase key given in Name
    /// rather than the backing field name.
    /// </summary>
    [DataContract]
    public class AcssDoorFaultModel
    {
        private string _deviceID;
        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember(Name = "deviceID", IsRequired = true, EmitDefaultValue = true)]
        public string deviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        private string _controllerNo;

        /// <summary>
        /// 控制器编号
        /// </summary> 
        [DataMember(Name = "controllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string controllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }

        private string _fullName;

        [DataMember(Name = "fullName", IsRequired = true, EmitDefaultValue = true)]
        public string fullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        /// <summary>
        /// The time is kept as plain text, so no date format is checked here and whatever string
        /// the sender sets is passed through.
        /// </summary>
        private string _time;
        [DataMember(Name = "time", IsRequired = true, EmitDefaultValue = true)]
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// An unset value serializes as 0, which lies outside the 1-based door numbering.
        /// </summary>
        private int _doorno;
        /// <summary>
        /// 门号（从1开始）
        /// </summary> 
        [DataMember(Name = "doorno", IsRequired = true, EmitDefaultValue = true)]
        public int doorno
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        /// <summary>
        /// An int left at its default of 0 reads as a lock fault alarm, not as a cleared alarm.
        /// </summary>
        private int _doorFault;

        /// <summary>
        /// 0表示门锁故障报警，1门锁报警消除
        /// </summary>
        [DataMember(Name = "doorFault", IsRequired = true, EmitDefaultValue = true)]
        public int doorFault
        {
            get { return _doorFault; }
            set { _doorFault = value; }
        }
    }
}
