/*
 * Carries a parking-space occupancy report for Lordevel. The caller sets the counts as strings.
 * The report time is stamped with local time when the object is built, not when it is sent.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lordevel
{
    [DataContract]
    public class TczhtcvacancyReportRequest
    {
        /// <summary>
        /// 车位总数
        /// </summary>
        [DataMember(Name = "stallNumber")]
        public string StallNumber { get; set; }
        /// <summary>
        /// 占用数
        /// </summary>
        [DataMember(Name = "stallUsedNum")]
        public string StallUsedNum { get; set; }
        [DataMember(Name = "reportTime")]
        public string ReportTime { get; set; }

        public TczhtcvacancyReportRequest()
        {
            ReportTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
