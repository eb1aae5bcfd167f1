// Written for the build: the manual gate-opening records as the centre's manual-open report job calls them.
using System;
using System.Collections.Generic;

namespace ALROREN.Park.ManualOpen
{
    /// <summary>
    /// Declares the read-and-mark pair for manual gate openings, along with the filter the read
    /// takes and the row shape it returns.
    /// </summary>
    public interface IManualOpenService
    {
        List<ManualOpenModel> GetManualOpenList(ManualOpenConditionModel condition);
        int UpdateManualOpenUploadStatus(long autoId, int status);
    }

    public class ManualOpenConditionModel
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
        /// Width of the date window, which SinceDays turns into the earliest OccurDateTime
        /// returned.
        /// </summary>
        public int LastDays { get; set; }
    }

    public class ManualOpenModel
    {
        public long AutoId { get; set; }
        public DateTime OccurDateTime { get; set; }
        public string ControllerNo { get; set; }
        public string ControllerName { get; set; }
        public string WorkStationNo { get; set; }
        public string WorkStationName { get; set; }
        public string OperType { get; set; }
        public int OperID { get; set; }
        public string OperName { get; set; }
        public int InOutFlag { get; set; }
        public string LicensePlate { get; set; }
    }
}
