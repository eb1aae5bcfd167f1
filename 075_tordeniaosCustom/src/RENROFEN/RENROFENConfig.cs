/*
 * Holds the settings for the RENROFEN platform uploads: constant API paths and result codes,
 * getters that read configuration keys and fall back to defaults, and process-wide static values
 * for partner, park and key that stay null until assigned.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.RENROFEN
{
    public class RENROFENConfig
    {
        #region 接口地址
        /// <summary>
        /// 临停车入场
        /// </summary>
        public const string ApiCheckin = "/v2/platform/checkin.api";
        /// <summary>
        /// 临停车出场
        /// </summary>
        public const string ApiCheckout = "/v2/platform/checkout.api";
        /// <summary>
        /// 临停车缴费
        /// </summary>
        public const string ApiOrderPay = "/v2/platform/orderPay.api";
        #endregion
        #region 签名参数
        /// <summary>
        /// Read on each access; any failure reading or parsing the value, including a missing or
        /// non-numeric key, gives 60.
        /// </summary>
        public static int UploadCarInfoInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("renrofen.upload.parks.interval"));
                }
                catch
                {
                    return 60;
                }
            }
        }
        #endregion
        #region 返回API代码
        /// <summary>
        /// 成功
        /// </summary>
        public const string RCodeSuc = "SUCCESS";
        /// <summary>
        /// 失败
        /// </summary>
        public const string RCodeFAIL = "FAIL";
        #endregion
        public static string ApiAddress
        {
            get
            {
                try
                {
                    // Any exception from Config.Get gives an empty address instead.
                    return Config.Get("renrofen.askparking.api.address");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 一次同步记录数
        /// </summary>
        public static int SyncMaxData
        {
            get
            {
                try
                {
                    // Batch size per sync, read on each access; a failure to read or parse gives
                    // 10.
                    return int.Parse(Config.Get("renrofen.sync.parks.maxData"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        public const int CalcType = -100;
        /// <summary>
        /// Static and shared by the whole process; every caller sees the last value assigned, and
        /// null before the first.
        /// </summary>
        private static string _PartnerId;
        public static string PartnerId
        {
            get { return _PartnerId; }
            set { _PartnerId = value; }
        }
        private static string _ParkId;
        public static string ParkId
        {
            get { return _ParkId; }
            set { _ParkId = value; }
        }
        private static string _ServiceKey;
        public static string ServiceKey
        {
            get { return _ServiceKey; }
            set { _ServiceKey = value; }
        }
    }
}
