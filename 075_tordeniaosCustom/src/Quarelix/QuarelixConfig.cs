/*
 * Reads the Quarelix upload settings through Config.Get on every property access. The two numeric
 * settings fall back to defaults when the key is missing, empty or not a valid integer, so a bad
 * value never throws to the caller.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Quarelix
{
    public class QuarelixConfig
    {
        #region Properties
        /// <summary>
        /// 上报出入口机对接记录的地址
        /// </summary>
        public static string UploadParkInOutAddress
        {
            get
            {
                return Config.Get("quarelix.upload.parkinout.address");
            }
        }
        /// <summary>
        /// 上报出入口机对接记录的时间间隔，单位：秒
        /// </summary>
        public static int UploadParkInOutInterval
        {
            get
            {
                try
                {
                    // The default is 5 seconds. A value such as "abc" throws inside int.Parse and
                    // is caught, so it also falls back to 5.
                    if (Config.Get("quarelix.upload.parkinout.interval") != null && Config.Get("quarelix.upload.parkinout.interval") != "")
                    {
                        return int.Parse(Config.Get("quarelix.upload.parkinout.interval"));
                    }
                    else
                    {
                        return 5;
                    }

                }
                catch
                {
                    return 5;
                }
            }
        }
        /// <summary>
        /// 上报出入口机对接记录的超时时间，单位：秒
        /// </summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                try
                {
                    // A configured "30" returns 30000. An empty, missing or unparsable value
                    // returns 10000, which is 10 seconds.
                    if (Config.Get("quarelix.upload.parkinout.timeout") != null && Config.Get("quarelix.upload.parkinout.timeout") != "")
                    {
                        // 获取配置文件中的值是以秒为单位，而该类返回的是以毫秒为单位的值
                        return int.Parse(Config.Get("quarelix.upload.parkinout.timeout")) * 1000;
                    }
                    else
                    {
                        return 10 * 1000;
                    }

                }
                catch
                {
                    return 10 * 1000;
                }
            }
        }
        #endregion
    }
}
