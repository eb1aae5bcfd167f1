/*
 * Reads the upload settings for a parking platform from Config: seven call intervals, the
 * data-center server address and the park ID. Every getter reads Config again on each access, so
 * nothing is cached and a changed setting takes effect on the next read. Each interval getter
 * parses its key and falls back to 600 when the value is missing or cannot be parsed. The two
 * string getters substitute a built-in value when the setting is null or empty.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.CALTAVIO
{
    /// <summary>
    /// 平台配置
    /// </summary>
    public  class CaltavioConfig
    {
        /// <summary>
        /// 获取车辆进入数据接口调用间隔
        /// </summary>
        public static int GetCarInInterval
        {
            get
            {
                // Int32.Parse throws on null, empty, non-numeric or out-of-range text, and the
                // empty catch swallows the exception. So "abc" or a missing key yields 600, while
                // "0" or "-5" is returned as given because nothing checks the range.
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.carin.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }

        /// <summary>
        /// 获取车辆离开数据接口调用间隔
        /// </summary>
        public static int GetCarOutInterval
        {
            get
            {
                // This and each remaining interval getter follow the same parse-or-600 rule, each
                // with its own key.
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.carout.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }
        /// <summary>
        /// 获取车辆类型接口调用间隔
        /// </summary>
        public static int GetCarTypeInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.cartype.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }

        /// <summary>
        /// 获取卡类型接口调用间隔
        /// </summary>
        public static int GetCardTypeInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.cardtype.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }

        /// <summary>
        /// 获取黑名单列表接口调用间隔
        /// </summary>
        public static int GetBlackListInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.blacklist.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }

        /// <summary>
        /// 获取车辆调用远程开闸接口调用间隔
        /// </summary>
        public static int GetOpenStrobeInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.openstrobe.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }

        /// <summary>
        /// 获取车辆图片上传接口调用间隔
        /// </summary>
        public static int GetUploadFileInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("fenvotix.upload.uploadfile.interval"));
                }
                catch (Exception)
                { }
                return 600;
            }
        }

        /// <summary>
        /// 获取公共数据中心的IP地址
        /// </summary>
        public static string UploadServerUrl
        {
            get
            {
                string ipaddress = Config.Get("fenvotix.upload.serverUrl");
                if (string.IsNullOrEmpty(ipaddress))
                {
                    return "192.168.1.68";
                }
                else
                {
                    if (ipaddress.StartsWith(@"http://"))
                    {
                        ipaddress = ipaddress.Replace("http://", "");
                    }
                    return ipaddress;
                }
            }
        }

        /// <summary>
        /// 获取停车场ID
        /// </summary>
        public static string ParkID
        {
            get
            {
                string parkID = Config.Get("system.parkID");

                if (string.IsNullOrEmpty(parkID))
                {
                    // An empty or missing setting falls back to a fixed built-in ID, so callers
                    // never receive null or an empty string here.
                    parkID = "5a77bf343c1b4464a6430b0195be2f03";
                }

                return parkID;
            }
        }
    }
}
