/*
 * Reads the sync task settings from Config through static properties. Every read re-queries
 * Config, except HstKey, which is cached in _hstKey after the first non-null value. Each integer
 * setting is parsed with int.Parse, and any failure, including a missing key (int.Parse(null)
 * throws), is caught and replaced by a fixed default. The sign-in hour and minute are taken from
 * one "H:M" text value, and IsEmptyCarLicense applies the configured maximum plate length.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Pub.Sync
{
    public class HstConfig
    {
        /// <summary>
        /// Key
        /// </summary>
        public static string HstKey
        {
            get
            {
                // The cache is filled only by a non-null value, so while the key is missing, each
                // read asks Config again.
                if (_hstKey == null)
                {
                    _hstKey = Config.Get("hst.key");
                }
                return _hstKey;
            }
        }
        /// <summary>
        /// 【实时】任务处理入场数据时间间隔(毫秒)
        /// </summary>
        public static int UploadParkingEnterInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.parkingEnter.interval"));
                }
                catch (Exception)
                {
                    // Falls back to 10 * 60 = 600 when the value is missing or is not a valid
                    // integer, for example "10m".
                    return 10 * 60;
                }
            }
        }

        /// <summary>
        /// 任务处理离场数据时间间隔(毫秒)
        /// </summary>
        public static int UploadParkingLeaveInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.parkingLeave.interval"));
                }
                catch (Exception)
                {
                    return 10 * 60;
                }
            }
        }

        /// <summary>
        /// 任务处理停车数据时间间隔(毫秒)
        /// </summary>
        public static int UploadParkingRecordInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.parkingRecord.interval"));
                }
                catch (Exception)
                {
                    return 10 * 60;
                }
            }
        }

        /// <summary>
        /// 任务处理充电数据时间间隔(毫秒)
        /// </summary>
        public static int UploadChargeRecordInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.chargeRecord.interval"));
                }
                catch (Exception)
                {
                    // Falls back to 1 * 60 = 60.
                    return 1 * 60;
                }
            }
        }

        /// <summary>
        /// 任务处理停车点信息时间间隔(毫秒)
        /// </summary>
        public static int UploadParkingSpotSyncInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.parkingSpotSync.interval"));
                }
                catch (Exception)
                {
                    // Falls back to 3 * 60 * 60 = 10800.
                    return 3 * 60 * 60;
                }
            }
        }
        /// <summary>
        /// 任务处理文件上传时间间隔(毫秒)
        /// </summary>
        public static int UploadChargeFileInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.chargeFile.interval"));
                }
                catch (Exception)
                {
                    return 10 * 60;
                }
            }
        }

        /// <summary>
        /// 任务处理充电系统状态时间间隔(毫秒)
        /// </summary>
        public static int UploadChargeSysStatusInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.chargeSysStatus.interval"));
                }
                catch (Exception)
                {
                    return 1 * 60;
                }
            }
        }

        /// <summary>
        /// 一次最大查询记录数
        /// </summary>
        public static int MaxUpload
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("hst.upload.max"));
                }
                catch (Exception)
                {
                    // Falls back to 200 when the value is missing or cannot be parsed.
                    return 200;
                }
            }
        }

        /// <summary>
        /// 空车牌替换值
        /// </summary>
        public static string EmptyCarLicense
        {
            get
            {
                string emptyCarLicense = Config.Get("hst.upload.carLicense.empty");
                // Only a missing key (null) gets the default; a configured empty string is
                // returned as is.
                if (emptyCarLicense == null)
                {
                    emptyCarLicense = "0000000";
                }
                return emptyCarLicense;
            }
        }

        /// <summary>
        /// 车牌号最大长度
        /// </summary>
        public static int CarLicenseMaxLength
        {
            get
            {
                try
                {
                    // Reads its own key, and falls back to 12 when that key is missing or cannot
                    // be parsed.
                    return int.Parse(Config.Get("hsthst.upload.carLicense.maxLength"));
                }
                catch (Exception)
                {
                    return 12;
                }
            }
        }

        /// <summary>
        /// 车位统计时间
        /// </summary>
        public static string ParkSignInTime
        {
            get
            {
                // Returns the raw text, or null when the key is missing; the two properties below
                // parse it.
                return Config.Get("hst.upload.parkSignIn.time");
            }
        }

        /// <summary>
        /// 车位统计时间小时
        /// </summary>
        public static int ParkSignInTimeHour
        {
            get
            {
                try
                {
                    // For example, "3:45" splits into "3" and "45", which gives hour 3. A null
                    // value throws inside the try and gives the default of 2.
                    var hm = ParkSignInTime.Split(':');
                    return int.Parse(hm[0]);
                }
                catch
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// 车位统计时间分钟
        /// </summary>
        public static int ParkSignInTimeMinute
        {
            get
            {
                try
                {
                    var hm = ParkSignInTime.Split(':');
                    // For "3:45" this gives 45. For "3" there is no second part, the index throws,
                    // and the default of 10 is used.
                    return int.Parse(hm[1]);
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 是否为异常车牌
        /// </summary>
        /// <param name="carLicense">车牌</param>
        /// <returns>true:异常 false:正常</returns>
        public static bool IsEmptyCarLicense(string carLicense)
        {
            // With the default maximum of 12, a 13-character plate counts as abnormal and a
            // 12-character one does not. Null and "" always count as abnormal. The maximum is
            // re-read from Config on each call.
            return string.IsNullOrEmpty(carLicense) || carLicense.Length > CarLicenseMaxLength;
        }

        /// <summary>
        /// Backing cache for HstKey; it stays null until Config returns a value.
        /// </summary>
        private static string _hstKey = null;
    }
}
