/*
 * Query condition that extends WorkStationBase with a start-date range given by two bounds. Both
 * bounds are non-nullable DateTime, so an unset bound is serialized as DateTime.MinValue rather
 * than left out.
 */
using System.Runtime.Serialization;
using System;

namespace tordenia.os.Park.WorkStation
{
    [DataContract]
    public class WorkStationConditionModel : WorkStationBase
    {
        private DateTime _startDateStart;
        private DateTime _startDateEnd;

        [DataMember]
        public DateTime StartDateStart
        {
            get { return _startDateStart; }
            set { _startDateStart = value; }
        }

        [DataMember]
        public DateTime StartDateEnd
        {
            get { return _startDateEnd; }
            set { _startDateEnd = value; }
        }
    }
}
