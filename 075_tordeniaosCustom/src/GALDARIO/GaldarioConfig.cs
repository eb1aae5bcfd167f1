/*
 * Provides four static settings for uploading vehicle entry and exit records. Each getter reads
 * its key through Config.Get on every access and parses it as an integer. Any read or parse
 * failure is swallowed, and the getter falls back to its default. The two interval settings return
 * the parsed number as it is, with a default of 60. The two timeout settings multiply the parsed
 * number by 1000, so "15" gives 15000; their default of 10000 is already in that scaled form.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.GALDARIO
{
    public class GaldarioConfig
    {
        /// <summary>
        /// 上传车辆进场频率
        /// </summary>
        public static int UploadCarInInterval
        {
            get
            {
                int configValue = 60;
                try
                {
                    // int.Parse throws on null, empty or non-numeric text, and the empty catch
                    // turns every such case into the default of 60.
                    configValue = int.Parse(Config.Get("GALDARIO.upload.carIn.interval"));
                }
                catch { }
                return configValue;
            }
        }

        /// <summary>
        /// 上传车辆出厂频率
        /// </summary>
        public static int UploadCarOutInterval
        {
            get
            {
                int configValue = 60;
                try
                {
                    configValue = int.Parse(Config.Get("GALDARIO.upload.carOut.interval"));
                }
                catch { }
                return configValue;
            }
        }

        /// <summary>
        /// 上传车辆进场超时
        /// </summary>
        public static int UploadCarInTimeout
        {
            get
            {
                int configValue = 10000;
                try
                {
                    // The configured number is scaled by 1000, e.g. "8" becomes 8000. In the
                    // default unchecked context, a value above 2147483 wraps around instead of
                    // throwing.
                    configValue = int.Parse(Config.Get("GALDARIO.upload.carIn.timeout"))*1000;
                }
                catch { }
                return configValue;
            }
        }

        /// <summary>
        /// 上传车辆出厂超时
        /// </summary>
        public static int UploadCarOutTimeout
        {
            get
            {
                int configValue = 10000;
                try
                {
                    configValue = int.Parse(Config.Get("GALDARIO.upload.carOut.timeout")) * 1000;
                }
                catch { }
                return configValue;
            }
        }

    }
}
