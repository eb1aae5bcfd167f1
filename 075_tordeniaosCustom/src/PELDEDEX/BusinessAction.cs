/*
 * Holds the business action code used for parking information reports.
 */
namespace tordenia.os.Custom.PELDEDEX
{
    public class BusinessAction
    {
        /// <summary>
        /// 停车场信息上报
        /// </summary>
        public const string UploadParkInfo = "report.parking.info";
    }
}
