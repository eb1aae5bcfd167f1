/*
 * Exposes the settings for the TORTARIX integration as static string properties, each read through
 * Config.Get on every access, with nothing cached here. Most getters wrap the lookup in a
 * try/catch and return a fixed literal if anything throws, so callers get a string back rather
 * than an exception. The park ID and park name come from shared system keys rather than
 * TORTARIX-prefixed ones. Two values are computed from the local clock rather than from config.
 * The first is the vendor ID with a timestamp appended, and the second is a formatted send time.
 * Each read can therefore return a different result.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Every member is a get-only static String property, so numeric and flag values reach callers
    /// as text and any parsing is up to them.
    /// </summary>
    public static class TORTARIXConfig
    {
        /// <summary>
        /// 是否测试环境
        /// </summary>
        public static String OBSTestRun
        {
            get
            {
                // The catch takes any Exception type, so a failure of any kind inside Config.Get
                // falls back to the literal below. The failure is not logged.
                try
                {
                    return Config.Get("TORTARIX.OBS.TestRun");
                }
                catch (Exception)
                {
                    // The value is handed back as text, so callers must compare it as a string
                    // rather than as a boolean or number.
                    return "0";
                }
            }
        }

        /// <summary>
        /// 提交地址
        /// </summary>
        public static String OBSServiceURL
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.OBS.ServiceURL");
                }
                catch (Exception)
                {
                    return "https://yourdomainname";
                }
            }
        }

        /// <summary>
        /// 密钥名
        /// </summary>
        public static String OBSAccessKeyId
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.OBS.AccessKeyId");
                }
                catch (Exception)
                {
                    return "YOUR_ACCESS_KEY_ID";
                }
            }
        }

        /// <summary>
        /// 密钥
        /// </summary>
        public static String OBSSecretAccessKey
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.OBS.SecretAccessKey");
                }
                catch (Exception)
                {
                    return "YOUR_SECRET_ACCESS_KEY";
                }
            }
        }

        /// <summary>
        /// 测试数据存储
        /// </summary>
        public static String OBSTestBucketName
        {
            get
            {
                try
                {
                    // The test and production bucket names come from two separate keys. Choosing
                    // between them is left to code that reads OBSTestRun.
                    return Config.Get("TORTARIX.OBS.Test.BucketName");
                }
                catch (Exception)
                {
                    return "szjjtccParkcs";
                }
            }
        }

        /// <summary>
        /// 生产数据存储
        /// </summary>
        public static String OBSRunBucketName
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.OBS.Run.BucketName");
                }
                catch (Exception)
                {
                    return "szjjtccParksc";
                }
            }
        }

        /// <summary>
        /// 同步图片存储
        /// </summary>
        public static String OBSParkPhotoUploadDir
        {
            get
            {
                try
                {
                    // The fallback ends in a slash. A value set in config is returned as it
                    // stands, so it is not forced to end in one.
                    return Config.Get("TORTARIX.OBS.ParkPhotoUploadDir");
                }
                catch (Exception)
                {
                    return "psnmng/";
                }
            }
        }

        public static String UserId
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.UserId");
                }
                catch (Exception)
                {
                    // UserId and CSID fall back to the same literal. With neither key set, the two
                    // properties return identical values.
                    return "YOUR_VENDOR_ID";
                }
            }
        }

        /// <summary>
        /// 通道厂商ID
        /// </summary>
        public static String CSID
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.CSID");
                }
                catch (Exception)
                {
                    return "YOUR_VENDOR_ID";
                }
            }
        }

        /// <summary>
        /// 停车场ID
        /// </summary>
        public static String TCCID
        {
            get
            {
                try
                {
                    // This reads the shared system key rather than an TORTARIX-prefixed one, so it
                    // changes along with the park ID used elsewhere in the system.
                    return Config.Get("system.parkID");
                }
                catch (Exception)
                {
                     return "60000002";
                }
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public static String TCCMC
        {
            get
            {
                try
                {
                    // Like TCCID, this reads a shared system key, so the name follows the park
                    // name set for the whole system.
                    return Config.Get("system.parkName");
                }
                catch (Exception)
                {
                    return "示例测试停车场";
                }
            }
        }

        /// <summary>
        /// 版本信息
        /// </summary>
        public static String MSGVER
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.MSGVER");
                }
                catch (Exception)
                {
                     // The version is kept as a string, so "1.4" is passed on exactly and never
                     // formatted as a number.
                     return "1.4";
                }
            }
        }

        /// <summary>
        /// 停入口车道编号
        /// </summary>
        public static String TCCJKID
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.TCCJKID");
                }
                catch (Exception)
                {
                    // Lane numbers stay as strings so their leading zeros survive. Parsing them to
                    // an integer would turn "00212121100" into 212121100.
                    return "00212121100";
                }
            }
        }

        /// <summary>
        /// 停车场出口车道编号
        /// </summary>
        public static String TCCCKID
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.TCCCKID");
                }
                catch (Exception)
                {
                    // The exit lane uses its own key, separate from the entry lane above.
                    return "00212121101";
                }
            }
        }

        /// <summary>
        /// GCJ-02(火星坐标)/BD-09(百度地图)
        /// </summary>
        public static String JWDBZ
        {
            get
            {
                try
                {
                    // The raw config value is returned with no check against the coordinate
                    // systems listed in the summary.
                    return Config.Get("TORTARIX.Park.JWDBZ");
                }
                catch (Exception)
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// 停车场经度
        /// </summary>
        public static String TCCJD
        {
            get
            {
                try
                {
                    // Longitude and latitude come back as text. A missing or failing key yields
                    // "0", which callers cannot tell apart from a real zero coordinate.
                    return Config.Get("TORTARIX.Park.TCCJD");
                }
                catch (Exception)
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// 停车场纬度
        /// </summary>
        public static String TCCWD
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.TCCWD");
                }
                catch (Exception)
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// 车场许可证号
        /// </summary>
        public static String XKZH
        {
            get
            {
                try
                {
                    return Config.Get("TORTARIX.Park.XKZH");
                }
                catch (Exception)
                {
                     return "0";
                }
            }
        }

        /// <summary>
        /// 厂商ID+车场时间戳
        /// </summary>
        public static String CSPTLS
        {
            get
            {
                try
                {
                    // CSID never throws, because its own catch returns a literal. This catch
                    // therefore only covers DateUtil.GetTimestampFromLocal. If CSID is "V1" and
                    // the helper returns the string T, the result is "V1" followed directly by T
                    // with no separator. DateTime.Now is read on each access, so two reads can
                    // differ.
                    return CSID + DateUtil.GetTimestampFromLocal(DateTime.Now);
                }
                catch (Exception)
                {
                    return "YOUR_VENDOR_ID";
                }
            }
        }

        /// <summary>
        /// 消息发送时间
        /// </summary>
        public static String QQSJ
        {
            get
            {
                try
                {
                    // Uses local time with a 24-hour clock, zero-padded fields, and a four-digit
                    // year. The format has no offset or zone marker. In .NET custom formats ":" is
                    // the culture's time separator, so its output follows the current culture.
                    return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (Exception)
                {
                    return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }

        /// <summary>
        /// 车场详细地址
        /// </summary>
        public static String XXDZ
        {
            get
            {
                try
                {
                    // Returns the configured address verbatim. No literal is supplied for this
                    // key.
                    return Config.Get("TORTARIX.Park.XXDZ");
                }
                catch (Exception)
                {
                    return Config.Get("TORTARIX.Park.XXDZ");
                }
            }
        }

        /// <summary>
        /// 0-表示空车状态,1-表示承载情况不详,2-1%-20%负载,3-21%-50%负载,4-51%-80%负载,5-大于80%负载
        /// </summary>
        public static String KRNCWS
        {
            get
            {
                try
                {
                    // Returns the configured load code as text. The getter does not check that it
                    // is one of the codes 0 to 5 listed in the summary.
                    return Config.Get("TORTARIX.Park.KRNCWS");
                }
                catch (Exception)
                {
                    return Config.Get("TORTARIX.Park.KRNCWS");
                }
            }
        }
    }
}
