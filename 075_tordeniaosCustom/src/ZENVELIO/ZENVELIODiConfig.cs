/*
 * Static settings for pushing vehicle info to displays. Each read parses the config again, and a
 * fallback is used when reading or parsing fails.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// 车辆信息同步到显示屏配置
    /// </summary>
    public class ZENVELIODiConfig
    {
        /// <summary>
        /// 上传时间间隔
        /// </summary>
        public static int UploadCarInfoInterval
        {
            get
            {
                try
                {
                    // The interval is returned unscaled, exactly as stored.
                    return int.Parse(Config.Get("zenvelio.upload.parks.interval"));
                }
                catch
                {
                    return 60;
                }
            }
        }

        /// <summary>
        /// 上传超时时间
        /// </summary>
        public static int UploadCarInfoTimeout
		{
			get
			{
				try
				{
					// The timeout is stored in seconds and scaled by 1000, e.g. 15 becomes 15000.
					// The fallback of 10000 matches a stored value of 10.
					return int.Parse(Config.Get("zenvelio.upload.parks.timeout")) * 1000;
				}
				catch
				{
					return 10000;
				}
			}
		}
    }
}
