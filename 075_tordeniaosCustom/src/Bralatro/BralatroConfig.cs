/*
 * Exposes read-only static settings for the Bralatro integration. Identity values pass straight
 * through from the shared Config. Numeric values are parsed from their config keys on every
 * access, with nothing cached. Timeouts are configured in seconds and returned in milliseconds,
 * falling back to 10000 when the key is empty or unparseable. Intervals are returned as configured
 * and fall back to 5. The park-in interval and the check-record hour and minute fall back to 0
 * instead.
 */
using tordenia.os.Util;
using System.Threading;

namespace tordenia.os.Custom.Bralatro
{
    public class BralatroConfig
    {
        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string Address
        {
            get
            {
                // The address, park name, app key, secret and password come from dedicated Config
                // properties and are returned without validation.
                return Config.ServerAddress;

            }
        }
        /// <summary>
        /// 停车场编码
        /// </summary>
        public static string ParkCode
        {
            get
            {
                // Only the park code is read through the generic key lookup, so whatever
                // Config.Get yields for a missing key is passed through unchanged.
                return Config.Get("system.parkID");
            }
        }
        /// <summary>
        /// 停车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                return Config.ParkName;
            }
        }
        /// <summary>
        /// 分配的AppKey
        /// </summary>
        public static string AppKey
        {
            get
            {
                return Config.AppKey;
            }
        }
        /// <summary>
        /// The secret is paired with AppKey and returned exactly as Config holds it.
        /// </summary>
        public static string AppSecret
        {
            get
            {
                return Config.AppSecret;
            }
        }
        /// <summary>
        /// 分配的接入密码
        /// </summary>
        public static string Password
        {
            get
            {
                return Config.Password;
            }
        }
        /// <summary>
        /// 核对车位记录时
        /// </summary>
        public static int CheckRecordHour
        {
            get
            {
                // Zero is the fallback hour when the key is missing, empty or not an integer.
                int hour = 0;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.CheckRecord.Hour")))
                    {
                        // int.Parse rejects text such as "7.5" or "abc" with an exception that the
                        // empty catch swallows, leaving 0. Out-of-range values such as "25" or
                        // "-1" are returned unchanged.
                        hour = int.Parse(Config.Get("Bralatro.CheckRecord.Hour"));
                    }
                }
                catch
                {

                }


                return hour;
            }
        }
        /// <summary>
        /// 核对车位记录分
        /// </summary>
        public static int CheckRecordMinute
        {
            get
            {
                // This follows the same rule as the hour: it falls back to 0, and a value such as
                // "90" is not limited to 0–59.
                int Minute = 0;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.CheckRecord.Minute")))
                    {
                        Minute = int.Parse(Config.Get("Bralatro.CheckRecord.Minute"));
                    }
                }
                catch
                {

                }


                return Minute;
            }
        }
        /// <summary>
        /// 进场上传
        /// </summary>
        public static int UploadParkInTimeout
        {
            get
            {
                try
                {
                    // Config.Get is called twice, once for the emptiness check and once for
                    // parsing, so the lookup runs twice per access.
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadParkIn.Timeout")))
                    {
                        // The setting is in seconds: "15" gives 15000 milliseconds.
                        return int.Parse(Config.Get("Bralatro.UploadParkIn.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                // The 10000 ms fallback covers an empty key and parse failures such as "ten" or
                // "1.5".
                return 10000;
            }
        }
        /// <summary>
        /// 上传车位状态的接口的超时时间(毫秒)
        /// </summary>
        public static int UploadParkingStateTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadParkingState.Timeout")))
                    {
                        // This uses the same seconds-to-milliseconds rule as the park-in timeout,
                        // so "30" yields 30000.
                        return int.Parse(Config.Get("Bralatro.UploadParkingState.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                // Every timeout getter repeats this pattern with its own key and the same 10000
                // fallback.
                return 10000;
            }
        }
        /// <summary>
        /// 上传拍照超时时间
        /// </summary>
        public static int UploadPhotoTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadPhoto.Timeout")))
                    {
                        // Photo uploads share the seconds-based setting and the 10000 ms fallback.
                        return int.Parse(Config.Get("Bralatro.UploadPhoto.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 出场计费
        /// </summary>
        public static int GetDeparturePayInfoTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.GetDeparturePayInfo.Timeout")))
                    {
                        // The departure fee lookup uses the same scaling, so "5" gives 5000 ms.
                        return int.Parse(Config.Get("Bralatro.GetDeparturePayInfo.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 告知平台停车支付
        /// </summary>
        public static int ApplyPaymentTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.ApplyPayment.Timeout")))
                    {
                        // The payment notification timeout also defaults to 10 seconds when unset.
                        return int.Parse(Config.Get("Bralatro.ApplyPayment.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 告知平台身份核对车位
        /// </summary>
        public static int UploadCheckRecordTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadCheckRecord.Timeout")))
                    {
                        // A configured "0" yields 0 ms; no minimum is enforced.
                        return int.Parse(Config.Get("Bralatro.UploadCheckRecord.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 下载订单列表接口
        /// </summary>
        public static int DownRecordOrderListTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.DownRecordOrderList.Timeout")))
                    {
                        // The order list download follows the same conversion and fallback.
                        return int.Parse(Config.Get("Bralatro.DownRecordOrderList.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 告知平台退款状态记录接口
        /// </summary>
        public static int UploadRefundRecordTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadRefundRecord.Timeout")))
                    {
                        // The refund record upload follows the same conversion and fallback.
                        return int.Parse(Config.Get("Bralatro.UploadRefundRecord.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 设备心跳
        /// </summary>
        public static int UploadHeartbeatTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadHeartbeat.Timeout")))
                    {
                        // The heartbeat timeout also multiplies the configured seconds by 1000.
                        return int.Parse(Config.Get("Bralatro.UploadHeartbeat.Timeout")) * 1000;
                    }
                }
                catch
                {

                }
                return 10000;
            }
        }
        /// <summary>
        /// 进场上传时间间隔
        /// </summary>
        public static int UploadParkInInterval
        {
            get
            {
                // Unlike the other intervals, this one falls back to 0 rather than 5.
                int interval = 0;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadParkIn.Interval")))
                    {
                        // Intervals are returned unscaled, unlike the timeouts, so "3" stays 3.
                        interval = int.Parse(Config.Get("Bralatro.UploadParkIn.Interval"));
                    }
                }
                catch
                {

                }


                return interval;
            }
        }
        /// <summary>
        /// 车位状态上传时间间隔
        /// </summary>
        public static int UploadParkingStateInterval
        {
            get
            {
                // The interval falls back to 5 when the key is missing or invalid.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadParkingState.Interval")))
                    {
                        // A parsed "0" or negative number replaces the default with no range
                        // check.
                        interval = int.Parse(Config.Get("Bralatro.UploadParkingState.Interval"));
                    }
                }
                catch
                {

                }


                return interval;
            }
        }
        /// <summary>
        /// 上传拍照
        /// </summary>
        public static int UploadPhotoInterval
        {
            get
            {
                // The photo interval falls back to 5 under the same rule.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadPhoto.Interval")))
                    {
                        interval = int.Parse(Config.Get("Bralatro.UploadPhoto.Interval"));
                    }
                }
                catch
                {

                }


                return interval;
            }
        }
        /// <summary>
        /// 告知平台计费信息存储标识
        /// </summary>
        public static int UploadChargeRecordInterval
        {
            get
            {
                // The charge record interval falls back to 5 under the same rule.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadChargeRecord.Interval")))
                    {
                        interval = int.Parse(Config.Get("Bralatro.UploadChargeRecord.Interval"));
                    }
                }
                catch
                {

                }


                return interval;
            }
        }
        /// <summary>
        /// 告知平台身份核对车位
        /// </summary>
        public static int UploadCheckRecordInterval
        {
            get
            {
                // The check-record interval falls back to 5 under the same rule.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadCheckRecord.Interval")))
                    {
                        interval = int.Parse(Config.Get("Bralatro.UploadCheckRecord.Interval"));
                    }
                }
                catch
                {

                }


                return interval;
            }
        }
        /// <summary>
        /// 设备心跳
        /// </summary>
        public static int UploadHeartbeatInterval
        {
            get
            {
                // The heartbeat interval falls back to 5 under the same rule.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Bralatro.UploadHeartbeat.Interval")))
                    {
                        interval = int.Parse(Config.Get("Bralatro.UploadHeartbeat.Interval"));
                    }
                }
                catch
                {

                }
                // On failure the catch leaves the default of 5 in place.
                return interval;
            }
        }
    }
}
