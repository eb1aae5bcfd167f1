using System;
using tordenia.os.Util;
using Config = tordenia.os.Util.Config;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// SUCCESS and FAIL are strings, so they match only string status values, unlike the integer
    /// codes in ObsadexConfig.
    /// </summary>
    public class ValvotorConfig
    {
        /// <summary>
        /// 请求成功
        /// </summary>
        public const string SUCCESS = "200";
        /// <summary>
        /// 请求失败
        /// </summary>
        public const string FAIL = "0";

        /// <summary>
        /// API接口地址
        /// </summary>
        public static String ServerAddress
        {  
            get
            {
                // A null or empty setting falls back to the default address, which is the same
                // default as in ObsadexConfig.
                if (string.IsNullOrEmpty(Config.Get("Valvotor.Server.Url")))
                { 
                    return "https://dxapi.parking-platform.example/";
                }
                else
                {
                    return Config.Get("Valvotor.Server.Url");
                } 
            }
        }

        ///<summary>
        /// 接入系统编码，停车场接入系统编码。
        ///</summary>
        public static String SysServiceCode
        {
            get
            {
                // Identity and key settings return an empty string when unset, never null, so
                // downstream code cannot tell unset from blank.
                if (string.IsNullOrEmpty(Config.Get("Valvotor.SysServiceCode")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.SysServiceCode");
                }
            }
        }

        /// <summary>
        /// 停车场系统内编号，停车场的唯一标识 (32位)
        /// </summary>
        public static String SysParkingCode
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingCode")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.SysParkingCode");
                }
            }
        }

        ///<summary>
        /// 停车场系统内名称
        ///</summary>
        public static String SysParkingName
        {
            get
            {
                // Name and address are returned unchanged, with no trimming.
                if (string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingName")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.SysParkingName");
                }
            }
        }

        ///<summary>
        /// 停车场系统内入口编码
        ///</summary>
        public static String SysParkingInCode
        {
            get
            {
                // Entrance and exit codes are independent settings; each is empty when unset.
                if (string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingInCode")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.SysParkingInCode");
                }
            }
        }

        ///<summary>
        /// 停车场系统内出口编码
        ///</summary>
        public static String SysParkingOutCode
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingOutCode")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.SysParkingOutCode");
                }
            }
        }

        ///<summary>
        /// 停车场详细地址
        ///</summary>
        public static String ParkingAddress
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Valvotor.ParkingAddress")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.ParkingAddress");
                }
            }
        }

        /// <summary>
        /// 供应商公钥
        /// </summary>
        public static String VendorPublicKey
        {
            get
            {
                // Key text is returned exactly as stored; no trimming or format check is done.
                if (string.IsNullOrEmpty(Config.Get("Valvotor.VendorPublicKey")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.VendorPublicKey");
                }
            }
        }

        /// <summary>
        /// 供应商私钥
        /// </summary>
        public static String VendorPrivateKey
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Valvotor.VendorPrivateKey")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.VendorPrivateKey");
                }
            }
        }

        /// <summary>
        /// 平台端公钥
        /// </summary>
        public static String PlatformPublicKey
        {
            get
            {
                // Platform keys follow the same empty-when-unset rule as the vendor keys.
                if (string.IsNullOrEmpty(Config.Get("Valvotor.PlatformPublicKey")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.PlatformPublicKey");
                }
            }
        }

        /// <summary>
        /// 平台端私钥
        /// </summary>
        public static String PlatformPrivateKey
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Valvotor.PlatformPrivateKey")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Valvotor.PlatformPrivateKey");
                }
            }
        }

        /// <summary>
        /// 停车场基本信息同步时间间隔（单位：天）
        /// </summary>
        public static int ParkingInfoUploadInterval
        {
            get
            {
                try
                {
                    // int.Parse fails on an absent, empty, non-numeric or overflowing value, and
                    // each such case gives 10.
                    return int.Parse(Config.Get("Valvotor.ParkingInfoUpload.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 停车场基本信息同步超时时间（单位：秒）
        /// </summary>
        public static int ParkingInfoUploadTimeOut
        {
            get
            {
                try
                {
                    // The same fallback of 10 is used for timeouts, though these are in seconds
                    // while the intervals are in days.
                    return int.Parse(Config.Get("Valvotor.ParkingInfoUpload.TimeOut"));
                }
                catch (Exception e)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 车辆入场信息同步时间间隔（单位：天）
        /// </summary>
        public static int CarInUploadInterval
        {
            get
            {
                try
                {
                    // Zero or a negative number parses and is returned unchanged; only parse
                    // failures give 10.
                    return int.Parse(Config.Get("Valvotor.CarInUpload.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 车辆入场信息同步超时时间（单位：秒）
        /// </summary>
        public static int CarInUploadTimeOut
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule as the other timeouts.
                    return int.Parse(Config.Get("Valvotor.CarInUpload.TimeOut"));
                }
                catch (Exception e)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 车辆出场信息同步时间间隔（单位：天）
        /// </summary>
        public static int CarOutUploadInterval
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule; a fractional value such as 1.5 fails to parse and
                    // gives 10.
                    return int.Parse(Config.Get("Valvotor.CarOutUpload.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 车辆出场信息同步超时时间（单位：秒）
        /// </summary>
        public static int CarOutUploadTimeOut
        {
            get
            {
                try
                {
                    // A timeout of 10 is used whenever the value cannot be parsed.
                    return int.Parse(Config.Get("Valvotor.CarOutUpload.TimeOut"));
                }
                catch (Exception e)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 停车订单支付信息同步时间间隔（单位：天）
        /// </summary>
        public static int PayOrderInfoUploadInterval
        {
            get
            {
                try
                {
                    // The key is Valvotor.PayOrderInfo.Interval, without the Upload segment used by
                    // the park and car settings.
                    return int.Parse(Config.Get("Valvotor.PayOrderInfo.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 停车订单支付信息同步超时时间（单位：秒）
        /// </summary>
        public static int PayOrderInfoUploadTimeOut
        {
            get
            {
                try
                {
                    // The key is Valvotor.PayOrderInfo.TimeOut; same parse-or-10 rule.
                    return int.Parse(Config.Get("Valvotor.PayOrderInfo.TimeOut"));
                }
                catch (Exception e)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 异常停车订单信息同步时间间隔（单位：天）
        /// </summary>
        public static int AbnormalOrderUploadInterval
        {
            get
            {
                try
                {
                    // The key is Valvotor.AbnormalOrder.Interval, again without Upload; a parse
                    // failure gives 10.
                    return int.Parse(Config.Get("Valvotor.AbnormalOrder.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 异常停车订单信息同步超时时间（单位：秒）
        /// </summary>
        public static int AbnormalOrderUploadTimeOut
        {
            get
            {
                try
                {
                    // Same parse-or-10 rule as AbnormalOrderUploadInterval.
                    return int.Parse(Config.Get("Valvotor.AbnormalOrder.TimeOut"));
                }
                catch (Exception e)
                {
                    return 10;
                }
            }
        }
    }
}
