/*
 * Static configuration for the parking upload service: each getter reads its key from Config on
 * every access and falls back to a built-in default when the key is missing or empty. Numeric
 * settings are parsed with int.Parse, and a parse failure is swallowed so the default survives.
 * Several results are multiplied into milliseconds before returning. Nothing is cached, so a
 * changed configuration value is seen on the next read.
 */
using System.Web;
using System.Data.Common;

using Newtonsoft.Json;
using tordenia.os.Util;
using System.Security.Cryptography;

namespace tordenia.os.Custom.Nbcg
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class NbcgConfig
    {
        /// <summary>
        /// 上传车辆进出地址
        /// </summary>
        public static string UploadParkInOutAddress
        {
            get
            {
                string urlAddress = Config.Get("nbcg.upload.parkInOut.address");
                if (string.IsNullOrEmpty(urlAddress))
                {
                    // The default upload, picture, time and heartbeat endpoints share one host and
                    // path prefix and differ only in the final path segment.
                    urlAddress = "http://203.0.113.10:8086/parkpot-service/parkpot/uploadBusiness/";
                }

                return urlAddress;
            }
        }

        /// <summary>
        /// 上传车辆进出间隔时间
        /// </summary>
        public static int UploadParkInOutInterval
        {
            get
            {
                int interval = 10;

                try
                {
                    // Config.Get is called twice, once for the emptiness test and once to parse.
                    // Non-numeric text makes int.Parse throw, and the empty catch keeps the
                    // default 10. This value is returned as configured, with no unit conversion,
                    // unlike the timeouts below.
                    if (!string.IsNullOrEmpty(Config.Get("nbcg.upload.parkInOut.interval")))
                    {
                        interval = int.Parse(Config.Get("nbcg.upload.parkInOut.interval"));
                    }
                }
                catch { }

                return interval;
            }
        }

        /// <summary>
        /// 上传车辆进出超时时间
        /// </summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                int timeOut = 10000;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nbcg.upload.parkInOut.timeout")))
                    {
                        // The configured number is multiplied by 1000, so a setting of 15 yields
                        // 15000, the same scale as the 10000 default.
                        timeOut = int.Parse(Config.Get("nbcg.upload.parkInOut.timeout"))*1000;
                    }
                }
                catch { }

                return timeOut;
            }
        }

        /// <summary>
        /// 上传图片超时时间
        /// </summary>
        public static int UploadParkInOutPic
        {
            get
            {
                int timeOut = 10000;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nbcg.upload.parkInOutPic.timeout")))
                    {
                        // Same pattern as the upload timeout, but under its own key for picture
                        // uploads; both default to 10000.
                        timeOut = int.Parse(Config.Get("nbcg.upload.parkInOutPic.timeout")) * 1000;
                    }
                }
                catch { }

                return timeOut;
            }
        }

        /// <summary>
        /// 平台账户名
        /// </summary>
        public static string PortName
        {
            get
            {
                string portname = Config.Get("system.appKey");
                if (string.IsNullOrEmpty(portname))
                {
                    portname = "YOUR_APP_KEY";
                }

                return portname;
            }
        }

        /// <summary>
        /// 平台账户密码
        /// </summary>
        public static string PortPWD
        {
            get
            {
                string portpwd = Config.Get("system.appSecret");
                if (string.IsNullOrEmpty(portpwd))
                {
                    portpwd = "YOUR_APP_SECRET";
                }

                // Whether configured or defaulted, the secret is passed through
                // SecurityUtil.MD5Encrypt32, and only that result is returned.
                return SecurityUtil.MD5Encrypt32(portpwd);
            }
        }

        /// <summary>
        /// 平台车场ID(临时)
        /// </summary>
        public static string ParkPotID
        {
            get
            {
                string parkid = Config.Get("system.parkID");
                if (string.IsNullOrEmpty(parkid))
                {
                    parkid = "330000000001";
                }

                return parkid;
            }
        }

        /// <summary>
        /// 上传图片地址
        /// </summary>
        public static string UploadBusinessImg
        {
            get
            {
                string urlAddress = Config.Get("nbcg.upload.uploadBusinessImg.address");
                if (string.IsNullOrEmpty(urlAddress))
                {
                    urlAddress = "http://203.0.113.10:8086/parkpot-service/parkpot/uploadBusinessImg/";
                }

                return urlAddress;
            }
        }

        /// <summary>
        /// 同步服务器时间地址
        /// </summary>
        public static string TimeURL
        {
            get
            {
                string urlAddress = Config.Get("nbcg.upload.time.address");
                if (string.IsNullOrEmpty(urlAddress))
                {
                    urlAddress = "http://203.0.113.10:8086/parkpot-service/parkpot/time/";
                }

                return urlAddress;
            }
        }

        /// <summary>
        /// 服务器时间间隔
        /// </summary>
        public static int TimeInterval
        {
            get
            {
                int interval = 1;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nbcg.upload.time.interval")))
                    {
                        interval = int.Parse(Config.Get("nbcg.upload.time.interval"));
                    }
                }
                catch { }

                // The multiplier is applied outside the try, so the default 1 gives 1 × 1000 × 60
                // × 60 = 3,600,000, one hour in milliseconds. Any value above 596 exceeds the int
                // range and wraps in the default unchecked context.
                return interval * 1000 * 60 * 60;
            }
        }

        /// <summary>
        /// 心跳地址
        /// </summary>
        public static string HeartThrob
        {
            get
            {
                string urlAddress = Config.Get("nbcg.upload.heartThrob.address");
                if (string.IsNullOrEmpty(urlAddress))
                {
                    urlAddress = "http://203.0.113.10:8086/parkpot-service/parkpot/heartThrob/";
                }

                return urlAddress;
            }
        }

        /// <summary>
        /// 心跳时间
        /// </summary>
        public static int HeartThrobTime
        {
            get
            {
                int interval = 10;

                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("nbcg.upload.heartThrob.interval")))
                    {
                        interval = int.Parse(Config.Get("nbcg.upload.heartThrob.interval"));
                    }
                }
                catch { }

                // The heartbeat value is multiplied by 1000 outside the try, so the default 10
                // becomes 10000.
                return interval*1000;
            }
        }
    }
}
