/*
 * Data contract for an exit notification that carries the park code, plate number and out time,
 * all kept as plain strings with no parsing or validation.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.IXVALIA
{
    /// <summary>
    /// 车辆出场通知
    /// The JSON names keep the PascalCase keys the notifier sends.
    /// </summary>
    [DataContract]
    public class ExitInfoNotifyModel
    {
        private string parkCode;
        private string plateNo;
        private string outTime;

        /// <summary>
        /// The explicit names fix the keys, so renaming a property does not change the wire format.
        /// </summary>
        [DataMember(Name = "ParkCode")]
        public string ParkCode
        {
            get { return parkCode; }
            set { parkCode = value; }
        }

        [DataMember(Name = "PlateNo")]
        public string PlateNo
        {
            get { return plateNo; }
            set { plateNo = value; }
        }

        [DataMember(Name = "OutTime")]
        public string OutTime
        {
            get { return outTime; }
            set { outTime = value; }
        }
    }
}
