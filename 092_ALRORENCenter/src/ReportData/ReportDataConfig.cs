/*
 * Holds the settings for reporting parking data to a remote server: the server URL and timeout
 * from appSettings, the relative path for each report type, and a shared liveness flag. The URL
 * and timeout are read from configuration on every access. When their keys are absent they fall
 * back to an empty string and 10.
 */
namespace ALROREN.Center.ReportData
{
    public class ReportDataConfig
    {

        public static string ServerUrl
        {
            get
            {

                // A key that is present with an empty value returns an empty string, the same as
                // an absent key.
                if (System.Configuration.ConfigurationManager.AppSettings["ReportParkServerUri"] == null)
                    return "";
                else                 
                  return System.Configuration.ConfigurationManager.AppSettings["ReportParkServerUri"];
                
            }
        }

        public static int Timeout
        {
            get
            {

                // A value that is present but non-numeric, an empty one included, makes int.Parse
                // throw FormatException instead of falling back to 10.
                if (System.Configuration.ConfigurationManager.AppSettings["reportData.timout"] == null)
                    return 10;
                else
                    return int.Parse(System.Configuration.ConfigurationManager.AppSettings["reportData.timout"]);

            }
        }

        #region 上报接口
        /// <summary>
        /// 停车场心跳URL
        /// </summary>
        public static string Method_ParkHeartbeat = "report/parkHeartbeat";
        /// <summary>
        /// 停车场车辆入场数据URL
        /// </summary>
        public static string Method_ParkInData = "report/parkInData";
        /// <summary>
        /// 停车场车辆出场数据URL
        /// </summary>
        public static string Method_ParkOutdata = "report/parkOutdata";
        /// <summary>
        /// 停车场进出场图片上传URL
        /// </summary>
        public static string Method_ParkInOutImage = "report/parkInOutImage";
        /// <summary>
        /// 停车场临时卡计费记录上传URL
        /// </summary>
        public static string Method_ParkTempCarCharge = "report/parkTempCarCharge";
        /// <summary>
        /// 停车场临时卡计费时间段明细（与临时卡计费记录一对多）上传URL
        /// </summary>
        public static string Method_ParkTempCarChargeRule = "report/parkTempCarChargeRule";
        /// <summary>
        /// 停车场月卡车缴费信息URL
        /// </summary>
        public static string Method_ParkMonthlyCarCharge = "report/parkMonthlyCarCharge";
        /// <summary>
        /// 停车场强行抬杆开关辆记录URL
        /// </summary>
        public static string Method_ParkAbnormalOpenGate = "report/parkAbnormalOpenGate";
        /// <summary>
        /// 停车场收费员手工开闸记录URL
        /// </summary>
        public static string Method_ParkManualOpenGate = "report/parkManualOpenGate";
        /// <summary>
        /// 停车场信息URL
        /// </summary>
        public static string Method_PushParklotInfo = "report/pushParklotInfo";
        /// <summary>
        /// 同步注销信息
        /// </summary>
        public static string Method_PushParkingDeleteInfos = "report/parkingDeleteInfos";
        #endregion


        /// <summary>
        /// Every read and write of _isAlive goes through this one lock. That keeps the flag
        /// consistent, and a value set on one thread is seen by readers on other threads.
        /// </summary>
        static object _isAliveLock = new object();
        static bool _isAlive = false;
        /// <summary>
        /// The flag starts false and changes only when some caller assigns it.
        /// </summary>
        public static bool IsAlive
        {
            get
            {
                lock (_isAliveLock)
                {
                    return _isAlive;
                }

            }
            set
            {
                lock (_isAliveLock)
                {
                    _isAlive = value;
                }

            }

        }



    }
}
