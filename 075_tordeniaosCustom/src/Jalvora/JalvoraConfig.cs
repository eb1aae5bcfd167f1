/*
 * Holds the Jalvora upload endpoints, timeouts and intervals as static getters that read
 * Config.Get on each call. Most address getters substitute a built-in URL when the setting is null
 * or empty, but the device-information address has no fallback. Timeout getters start from 10
 * seconds and replace it with the parsed setting when one is present. Any parse error is
 * swallowed, and the value is then converted to milliseconds outside the try. Interval getters
 * follow the same pattern with a default of 5 and return the number unconverted.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Jalvora
{
    public class JalvoraConfig
    {
        #region 基本参数

        /// <summary>
        /// 入场数据上传接口地址
        /// </summary>
        public static string UploadParkInAddress
        {

            get {
                string value = Config.Get("jalvora.upload.parkIn.address");
                // Only null or empty text triggers the fallback; whitespace or a malformed URL is
                // returned as configured.
                if (string.IsNullOrEmpty(value))
                {
                    value = "http://manager.ctpark.cn/external/garraFen/CarInto";
                }
                return value;
            }
        }

        /// <summary>
        /// 出场数据上传接口地址
        /// </summary>
        public static string UploadParkInOutAddress
        {

            get
            {
                string value = Config.Get("jalvora.upload.parkInOut.address");
                // This uses the same null-or-empty rule as the entry address, with its own
                // built-in URL.
                if (string.IsNullOrEmpty(value))
                {
                    value = "http://manager.ctpark.cn/external/garraFen/CarOut";
                }
                return value;
            }
        }

        /// <summary>
        /// 月卡续费接口地址
        /// </summary>
        public static string UploadMCardChargeAddress
        {

            get
            {
                string value = Config.Get("jalvora.upload.mCardCharge.address");
                if (string.IsNullOrEmpty(value))
                {
                    value = "http://manager.ctpark.cn/external/garraFen/CardManage";
                }
                return value;
            }
        }

        /// <summary>
        /// 设备信息到公安部上传接口地址
        /// </summary>
        public static string UploadDeviceInfoToPRAddress
        {

            get
            {
                // There is no built-in default, so if the key is unset the caller receives
                // whatever Config.Get returned.
                return Config.Get("jalvora.upload.deviceInfoToPR.address");
            }
        }

        /// <summary>
        /// 入场数据到公安部上传接口地址
        /// </summary>
        public static string UploadParkInToPRAddress
        {

            get
            {
                string value = Config.Get("jalvora.upload.parkInToPR.address");
                if (string.IsNullOrEmpty(value))
                {
                    // This fallback is the same URL as the one in UploadMCardChargeAddress, and
                    // the parkOutToPR getter uses it too. All three therefore resolve to one
                    // endpoint unless configured.
                    value = "http://manager.ctpark.cn/external/garraFen/CardManage";
                }
                return value;
            }
        }

        /// <summary>
        /// 出场数据到公安部上传接口地址
        /// </summary>
        public static string UploadParkOutToPRAddress
        {

            get
            {
                string value = Config.Get("jalvora.upload.parkOutToPR.address");
                if (string.IsNullOrEmpty(value))
                {
                    value = "http://manager.ctpark.cn/external/garraFen/CardManage";
                }
                return value;
            }
        }

        /// <summary>
        /// 入场数据上传超时时间（单位：毫秒）
        /// </summary>
        public static int UploadParkInTimeout
        {
            get
            {
                // The default is in seconds; the multiplication at the end turns 10 into 10000.
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.parkIn.timeout")))
                    {
                        // "30" gives 30000 ms. "30s" throws FormatException, the empty catch
                        // leaves timeout at 10, and the result is 10000 ms.
                        timeout = int.Parse(Config.Get("jalvora.upload.parkIn.timeout"));
                    }
                }
                catch { }
                // No range check is applied, so a setting of 0 or a negative number comes back as
                // 0 or a negative number of milliseconds.
                return timeout * 1000;
            }
        }


        /// <summary>
        /// 出场数据上传超时时间（单位：毫秒）
        /// </summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.parkInOut.timeout")))
                    {
                        timeout = int.Parse(Config.Get("jalvora.upload.parkInOut.timeout"));
                    }
                }
                catch { }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 月卡续费上传超时时间（单位：毫秒）
        /// </summary>
        public static int UploadMCardChargeTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.mCardCharge.timeout")))
                    {
                        timeout = int.Parse(Config.Get("jalvora.upload.mCardCharge.timeout"));
                    }
                }
                catch { }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 设备信息到公安部上传超时时间（单位：毫秒）
        /// </summary>
        public static int UploadDeviceInfoToPRTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.deviceInfoToPR.timeout")))
                    {
                        // The device-information timeout follows the same rule even though its
                        // address getter has no fallback URL.
                        timeout = int.Parse(Config.Get("jalvora.upload.deviceInfoToPR.timeout"));
                    }
                }
                catch { }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 入场数据到公安部上传超时时间（单位：毫秒）
        /// </summary>
        public static int UploadParkInToPRTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.parkInToPR.timeout")))
                    {
                        timeout = int.Parse(Config.Get("jalvora.upload.parkInToPR.timeout"));
                    }
                }
                catch { }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 出场数据到公安部上传超时时间（单位：毫秒）
        /// </summary>
        public static int UploadParkOutToPRTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.parkOutToPR.timeout")))
                    {
                        timeout = int.Parse(Config.Get("jalvora.upload.parkOutToPR.timeout"));
                    }
                }
                catch { }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 设备信息到公安部上传间隔（单位：分钟）
        /// </summary>
        public static int UploadDeviceInfoToPRInterval
        {
            get
            {
                // The value is returned in the summary's unit (minutes) with no conversion, unlike
                // the timeout getters.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.deviceInfoToPR.interval")))
                    {
                        interval = int.Parse(Config.Get("jalvora.upload.deviceInfoToPR.interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 入场数据到公安部上传间隔（单位：小时）
        /// </summary>
        public static int UploadParkInToPRInterval
        {
            get
            {
                // This interval is in hours while the device interval is in minutes, yet both
                // default to 5. The unset defaults are therefore 5 hours here and 5 minutes there.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.parkInToPR.interval")))
                    {
                        // This uses the same parse-or-keep-default rule, so a failed parse leaves
                        // interval at 5.
                        interval = int.Parse(Config.Get("jalvora.upload.parkInToPR.interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        /// <summary>
        /// 出场数据到公安部上传间隔（单位：小时）
        /// </summary>
        public static int UploadParkOutToPRInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("jalvora.upload.parkOutToPR.interval")))
                    {
                        interval = int.Parse(Config.Get("jalvora.upload.parkOutToPR.interval"));
                    }
                }
                catch { }
                return interval;
            }
        }

        #endregion
    }
}
