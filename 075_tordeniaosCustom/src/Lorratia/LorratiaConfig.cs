/*
 * Exposes the settings for this integration as static read-only properties, and each one reads one
 * key through Config.Get on every access with nothing cached. If reading or converting a value
 * throws, the property returns a fixed fallback instead of passing the exception on. String
 * settings fall back to an empty string or "false". Integer settings go through Convert.ToInt32,
 * so a missing, non-numeric or out-of-range value gives the fallback.
 */
using System;
using tordenia.os.Util;


namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// 商业街配置类
    /// </summary>
    public partial class LorratiaConfig
    {
        #region parameters
        /// <summary>
        /// 服务器url
        /// </summary>
        public static string Server
        {
            // The bare catch swallows every exception, so a missing or unreadable server URL
            // reaches callers as an empty string and never as an error. Callers must check for
            // empty themselves.
            get
            {
                try
                {
                    return Config.Get("lorratia.serverUrl");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 出入场打开日志
        /// </summary>
        public static string CarInAndOutOpenJournalIsTrue
        {
            // The flag is returned as text and is never parsed to bool, so callers compare
            // strings. Any value other than the one they test for, including different casing,
            // works as off only if their comparison allows for it.
            get
            {
                try
                {
                    return Config.Get("lorratia.carInAndOutOpenJournal");
                }
                catch
                {
                    return "false";
                }
            }
        }

        /// <summary>
        /// 心跳打开日志
        /// </summary>
        public static string HeatBeatOpenJournalIsTrue
        {
            get
            {
                try
                {
                    return Config.Get("lorratia.heatBeatOpenJournal");
                }
                catch
                {
                    return "false";
                }
            }
        }
        /// <summary>
        /// 停车场类型
        /// 0：小区停车场
        /// 1：路边停车场
        /// 2：室外停车场
        /// 3：路内停车场
        /// 4：道路停车场
        /// 9：其他
        /// </summary>
        public static string ParkType
        {
            // The code list in the summary is not enforced here. Whatever string is configured is
            // passed through unchanged, and an empty string comes back on failure.
            get
            {
                try
                {
                    return Config.Get("lorratia.parkType");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 停车场code
        /// </summary>
        public static string ParkCode
        {
            get
            {
                try
                {
                    return Config.Get("lorratia.parkCode");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 车场本地时间
        /// </summary>
        public static string ParkClientTime
        {
            get
            {
                try
                {
                    return Config.Get("lorratia.parkClientTime");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 心跳超时时间
        /// </summary>
        public static int UploadHeartBeatTimeout
        {
            // If Config.Get returns null instead of throwing, Convert.ToInt32 of a null string
            // yields 0 rather than the fallback of 120000. This holds for every integer setting in
            // this class.
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.uploadHeartBeatTimeout"));
                }
                catch
                {
                    return 120000;
                }
            }
        }
        /// <summary>
        /// 心跳时间
        /// </summary>
        public static int UploadHeartBeatTime
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.uploadHeartBeatTime"));
                }
                catch
                {
                    return 120;
                }
            }
        }
        /// <summary>
        /// 车辆进出场超时时间
        /// </summary>
        public static int UploadCarInAndOutTimeout
        {
            // The key read here is "lorratia.uploadCripTimeout", which does not follow the
            // property name. The next setting likewise reads "uploadCripTime", so the config file
            // must use these spellings.
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.uploadCripTimeout"));
                }
                catch
                {
                    return 5000;
                }
            }
        }
        /// <summary>
        /// 车辆进出场时间
        /// </summary>
        public static int UploadCarInAndOutTime
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.uploadCripTime"));
                }
                catch
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// 失败
        /// </summary>
        public static int STATUS_FAILURE
        {
            // The three status values are themselves configurable, with fallbacks 0, 1 and 3. The
            // default constructors of LorratiaHeartBeatResponse and LorratiaCarInAndOutResponse
            // start from STATUS_FAILURE, so changing this key changes what a reply with no status
            // reads as.
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.STATUS_FAILURE"));
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 成功
        /// </summary>
        public static int STATUS_SUCCESS
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.STATUS_SUCCESS"));
                }
                catch
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// 禁止访问
        /// </summary>
        public static int STATUS_FORBIDDEN
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.STATUS_FORBIDDEN"));
                }
                catch
                {
                    return 3;
                }
            }
        }
        /// <summary>
        /// 需要重新上传当天数据
        /// </summary>
        public static int NeedsUpdateData
        {
            // The fallback of 60 is the same number that the heartbeat response constructor puts
            // into needs_update_data by default. Keep the two in step if either one changes.
            get
            {
                try
                {
                    return Convert.ToInt32(Config.Get("lorratia.needs_update_data"));
                }
                catch
                {
                    return 60;
                }
            }
        }
        /// <summary>
        /// 车位总数量/停车泊位数
        /// </summary>
        public static string ParkLotTotal
        {
            get
            {
                try
                {
                    // This key is spelled with an upper-case prefix, and the next two keys start
                    // with "Lorratia.". Whether they still match lower-case entries depends on how
                    // Config.Get compares keys, so configure them exactly as written here.
                    return Config.Get("LORRATIA.ParkTotal");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 车头照片临时存储地址
        /// </summary>
        public static string CarPathCommon
        {
            get
            {
                try
                {
                    return Config.Get("Lorratia.carpathCommon");
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 数据获取间隔时间
        /// </summary>
        public static int DataGetTime
        {
            get
            {
                // Like the other integer settings, this falls back only when reading or conversion
                // throws. A configured value of 0 or a negative value is returned as it is.
                try
                {
                    return Convert.ToInt32(Config.Get("Lorratia.dataGetTime"));
                }
                catch
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// 上传车辆进出场ALL时间
        /// </summary>
        public static int UploadCarInAndOutAllTime
        {
            get
            {
                try
                {
                    // The key "uploadCripAllTime" is read separately from "uploadCripTime", and
                    // both fall back to 1 on failure.
                    return Convert.ToInt32(Config.Get("lorratia.uploadCripAllTime"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        #endregion
    }
}
