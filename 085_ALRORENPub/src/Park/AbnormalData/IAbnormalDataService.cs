// Written for the build: the abnormal gate-opening records as the centre's abnormal-opening report job calls them.
using System;
using System.Collections.Generic;

namespace ALROREN.Park.AbnormalData
{
    /// <summary>
    /// Declares the read-and-mark pair for abnormal openings: the list call takes an
    /// AbnormalDataConditionModel, and the update then marks one AutoId.
    /// </summary>
    public interface IAbnormalDataService
    {
        List<AbnormalDataModel> GetAbnormalDataList(AbnormalDataConditionModel condition);
        int UpdateAbnormalDataUploadStatus(long autoId, int status);
    }

    public class AbnormalDataConditionModel
    {
        /// <summary>
        /// Null leaves upload status unfiltered; 0 also matches rows whose status is NULL.
        /// </summary>
        public int? UploadStatus { get; set; }
        /// <summary>
        /// Null means no row cap.
        /// </summary>
        public int? TopCount { get; set; }
        /// <summary>
        /// Width of the date window, which SinceDays turns into the earliest time returned.
        /// </summary>
        public int LastDays { get; set; }
    }

    public class AbnormalDataModel
    {
        public long AutoId { get; set; }
        public DateTime OccurDateTime { get; set; }
        public string AbnormalType { get; set; }
        public string AbnormalTypeName { get; set; }
        public string ControllerNo { get; set; }
        public string ControllerName { get; set; }
        public string WorkStationNo { get; set; }
        public int OperID { get; set; }
        public string OperName { get; set; }
        public int InOutFlag { get; set; }
        public string LicensePlate { get; set; }
    }
}
