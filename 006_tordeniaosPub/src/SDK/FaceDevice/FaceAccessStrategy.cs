using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// Access strategy sent to a face terminal (AddStrategy): validity dates and, per weekday, the
    /// time ranges in which passage is allowed. Written from its callers (VideoCtrlBusiness,
    /// HaiqingFaceService); the day lists are serialized with the device's member names.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FaceAccessStrategy
    {
        [DataMember(Name = "strategyID")] public int StrategyID { get; set; }
        [DataMember(Name = "strategyName")] public string StrategyName { get; set; }
        [DataMember(Name = "startDate")] public string StartDate { get; set; }
        [DataMember(Name = "endDate")] public string EndDate { get; set; }
        [DataMember(Name = "monday")] public List<WeekTimeData> Monday { get; set; }
        [DataMember(Name = "tuesday")] public List<WeekTimeData> Tuesday { get; set; }
        [DataMember(Name = "wednesday")] public List<WeekTimeData> Wednesday { get; set; }
        [DataMember(Name = "thursday")] public List<WeekTimeData> Thursday { get; set; }
        [DataMember(Name = "friday")] public List<WeekTimeData> Friday { get; set; }
        [DataMember(Name = "saturday")] public List<WeekTimeData> Saturday { get; set; }
        [DataMember(Name = "sunday")] public List<WeekTimeData> Sunday { get; set; }
        [DataMember(Name = "holidayInfo")] public List<HolidayInfoData> HolidayInfo { get; set; }
    }

    /// <summary>One allowed time range of a day ("HH:mm:ss").</summary>
    [Serializable]
    [DataContract]
    public class WeekTimeData
    {
        [DataMember(Name = "startTime")] public string StartTime { get; set; }
        [DataMember(Name = "endTime")] public string EndTime { get; set; }
    }

    /// <summary>A holiday entry of a strategy; no caller fills one, so it carries no members.</summary>
    [Serializable]
    [DataContract]
    public class HolidayInfoData
    {
    }
}
