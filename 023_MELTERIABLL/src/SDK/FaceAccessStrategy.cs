/*
 * Data-contract classes that describe a face-access strategy for serialization. A strategy has a
 * validity range, an access count limit, a list of time windows for each weekday and a list of
 * holidays with their own windows. WeekTimeData is the shared start/end time pair used by both the
 * weekday lists and the holiday periods. Member names are mapped to camelCase names, and optional
 * members are left out of the output when null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// Both attributes are present, so the class works with DataContract serializers by member name
    /// and with binary serialization of the private fields.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class FaceAccessStrategy
    {
        private int _strategyID;
        private string _strategyName;
        private string _startDate;
        private string _endDate;
        private int _accessNumLimit;
        private List<WeekTimeData> _monday;
        private List<WeekTimeData> _tuesday;
        private List<WeekTimeData> _wednesday;
        private List<WeekTimeData> _thursday;
        private List<WeekTimeData> _friday;
        private List<WeekTimeData> _saturday;
        private List<WeekTimeData> _sunday;
        private List<HolidayInfoData> _holidayInfo;

        /// <summary>
        /// StrategyID, StartDate, EndDate and AccessNumLimit have no EmitDefaultValue setting, so
        /// they are always written, even when 0 or null.
        /// </summary>
        [DataMember(Name = "strategyID")]
        public int StrategyID
        {
            get { return _strategyID; }
            set { _strategyID = value; }
        }

        /// <summary>
        /// With EmitDefaultValue = false, a null name is left out of the output entirely instead of
        /// being written as null.
        /// </summary>
        [DataMember(Name = "strategyName", EmitDefaultValue = false, IsRequired = false)]
        public string StrategyName
        {
            get { return _strategyName; }
            set { _strategyName = value; }
        }

        /// <summary>
        /// Dates are kept as plain strings, and no format is checked or enforced here.
        /// </summary>
        [DataMember(Name = "startDate")]
        public string StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        [DataMember(Name = "endDate")]
        public string EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        [DataMember(Name = "accessNumLimit")]
        public int AccessNumLimit
        {
            get { return _accessNumLimit; }
            set { _accessNumLimit = value; }
        }


        /// <summary>
        /// Each weekday holds any number of time windows. A null list is omitted from the output,
        /// while an empty list is still written.
        /// </summary>
        [DataMember(Name = "monday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Monday
        {
            get { return _monday; }
            set { _monday = value; }
        }


        [DataMember(Name = "tuesday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Tuesday
        {
            get { return _tuesday; }
            set { _tuesday = value; }
        }

        [DataMember(Name = "wednesday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Wednesday
        {
            get { return _wednesday; }
            set { _wednesday = value; }
        }


        [DataMember(Name = "thursday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Thursday
        {
            get { return _thursday; }
            set { _thursday = value; }
        }

        [DataMember(Name = "friday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Friday
        {
            get { return _friday; }
            set { _friday = value; }
        }

        [DataMember(Name = "saturday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Saturday
        {
            get { return _saturday; }
            set { _saturday = value; }
        }

        [DataMember(Name = "sunday", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> Sunday
        {
            get { return _sunday; }
            set { _sunday = value; }
        }

        /// <summary>
        /// Holidays are listed separately from the weekdays, each with its own date range and time
        /// windows.
        /// </summary>
        [DataMember(Name = "holidayInfo", EmitDefaultValue = false, IsRequired = false)]
        public List<HolidayInfoData> HolidayInfo
        {
            get { return _holidayInfo; }
            set { _holidayInfo = value; }
        }

        public FaceAccessStrategy()
        {
            // Sets the access limit explicitly to 0, the same as the int default.
            this.AccessNumLimit = 0;
        }


    }

    /// <summary>
    /// One time window as a start and end string. Both members are always written, even when null.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class WeekTimeData
    {
        private string _startTime;
        private string _endTime;

        [DataMember(Name = "startTime")]
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [DataMember(Name = "endTime")]
        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
    }

    /// <summary>
    /// A holiday date range with its own list of allowed windows. All three members are omitted
    /// from the output when null.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class HolidayInfoData
    {
        private string _holidayStartDate;
        private string _holidayEndDate;
        private List<WeekTimeData> _holidayPeriod;

        [DataMember(Name = "holidayStartDate", EmitDefaultValue = false, IsRequired = false)]
        public string HolidayStartDate
        {
            get { return _holidayStartDate; }
            set { _holidayStartDate = value; }
        }

        [DataMember(Name = "holidayEndDate", EmitDefaultValue = false, IsRequired = false)]
        public string HolidayEndDate
        {
            get { return _holidayEndDate; }
            set { _holidayEndDate = value; }
        }

        [DataMember(Name = "holidayPeriod", EmitDefaultValue = false, IsRequired = false)]
        public List<WeekTimeData> HolidayPeriod
        {
            get { return _holidayPeriod; }
            set { _holidayPeriod = value; }
        }
    }
}
