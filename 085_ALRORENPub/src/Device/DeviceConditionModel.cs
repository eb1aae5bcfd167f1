/*
 * Holds device search filters: a Statuses string and a start date range set by StartDateStart and
 * StartDateEnd, added to the members inherited from DeviceBase.
 */
using System;
using System.Runtime.Serialization;
namespace ALROREN.Pub.Device {
    [DataContract]
    public class DeviceConditionModel : DeviceBase {
        private string _statuses;
        /// <summary>
        /// These are not nullable, so an unset bound holds DateTime.MinValue.
        /// </summary>
        private DateTime _startDateStart;
        private DateTime _startDateEnd;
        [DataMember]
        public String Statuses {
            get { return _statuses; }
            set { _statuses = value; }
        }
        [DataMember]
        public DateTime StartDateStart {
            get { return _startDateStart; }
            set { _startDateStart = value; }
        }
        [DataMember]
        public DateTime StartDateEnd {
            get { return _startDateEnd; }
            set { _startDateEnd = value; }
        }
    }
}
