/*
 * Every member is a string, times and IDs included, so no conversion or validation happens here.
 */
namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 场内车被删除信息(与 045 的 PELVOTO.WebUI.Report.InData.ParkingDeleteInfo 同形，供中心推送)
    /// </summary>
    public class ParkingDeleteInfo
    {
        /// <summary>
        /// The member names stand as written. The shape must stay aligned with the class named in
        /// the summary.
        /// </summary>
        public string cardInID { get; set; }
        public string inLicensePlate { get; set; }
        public string inDateTime { get; set; }
        public string photo_In { get; set; }
        public string controllerNo { get; set; }
        public string deleteTime { get; set; }
        public string deleteOperator { get; set; }
    }
}
