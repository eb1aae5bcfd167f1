/*
 * Holds connection, parking-lot identity and key settings for a remote parking platform, plus
 * intervals and timeouts for five upload kinds: parking info, car in, car out, pay orders and
 * abnormal orders. String getters return the configured value or an empty string, except
 * ServerAddress, which falls back to a built-in address. Each int getter parses its key with
 * int.Parse and returns 10 when the key is unset, non-numeric or outside Int32 range. Each
 * Interval and TimeOut pair shares one key prefix.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// Every getter reads configuration on each access and caches nothing. SUCCESS and FAIL are
    /// strings, so compare them as strings.
    /// SUCCESS and FAIL are strings, so they match only string status values, unlike the integer
    /// codes in ObsadexConfig.
    /// </summary>
    public class ValvotorConfig
    {
        /// <summary>
        /// A status value other than "200" or "0" matches neither constant.
        /// </summary>
        public const string SUCCESS = "200";
        public const string FAIL = "0";

        public static string ServerAddress
        {
            get
            {
                // The setting is read twice per access, once for the emptiness check and once for
                // the returned value.
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.Server.Url")))
                {
                    return Config.Get("Valvotor.Server.Url");
                }
                // This is the only string getter here whose fallback is not empty.
                return "https://dxapi.parking.example/";
            }
        }

        public static string SysServiceCode
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.SysServiceCode")))
                {
                    return Config.Get("Valvotor.SysServiceCode");
                }
                return "";
            }
        }

        public static string SysParkingCode
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingCode")))
                {
                    return Config.Get("Valvotor.SysParkingCode");
                }
                return "";
            }
        }

        public static string SysParkingName
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingName")))
                {
                    return Config.Get("Valvotor.SysParkingName");
                }
                return "";
            }
        }

        /// <summary>
        /// The in and out codes are separate settings, and each defaults to empty when unset.
        /// </summary>
        public static string SysParkingInCode
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingInCode")))
                {
                    return Config.Get("Valvotor.SysParkingInCode");
                }
                return "";
            }
        }

        public static string SysParkingOutCode
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.SysParkingOutCode")))
                {
                    return Config.Get("Valvotor.SysParkingOutCode");
                }
                return "";
            }
        }

        public static string ParkingAddress
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.ParkingAddress")))
                {
                    return Config.Get("Valvotor.ParkingAddress");
                }
                return "";
            }
        }

        /// <summary>
        /// Vendor and platform each have a public and a private key setting, and all four return
        /// empty when unset, so a missing key is not reported by this class.
        /// </summary>
        public static string VendorPublicKey
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.VendorPublicKey")))
                {
                    return Config.Get("Valvotor.VendorPublicKey");
                }
                return "";
            }
        }

        public static string VendorPrivateKey
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.VendorPrivateKey")))
                {
                    return Config.Get("Valvotor.VendorPrivateKey");
                }
                return "";
            }
        }

        public static string PlatformPublicKey
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.PlatformPublicKey")))
                {
                    return Config.Get("Valvotor.PlatformPublicKey");
                }
                return "";
            }
        }

        public static string PlatformPrivateKey
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Valvotor.PlatformPrivateKey")))
                {
                    return Config.Get("Valvotor.PlatformPrivateKey");
                }
                return "";
            }
        }

        public static int ParkingInfoUploadInterval
        {
            get
            {
                try
                {
                    // int.Parse on a null value throws ArgumentNullException, which is caught like
                    // a format error, so an unset key also gives 10.
                    return int.Parse(Config.Get("Valvotor.ParkingInfoUpload.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int ParkingInfoUploadTimeOut
        {
            get
            {
                try
                {
                    // The timeout is returned as configured with no scaling, unlike
                    // ZslConfig.Timeout, which multiplies by 1000.
                    return int.Parse(Config.Get("Valvotor.ParkingInfoUpload.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int CarInUploadInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Valvotor.CarInUpload.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int CarInUploadTimeOut
        {
            get
            {
                try
                {
                    // Zero and negative numbers parse successfully and are returned unchanged;
                    // only a failed parse yields 10.
                    return int.Parse(Config.Get("Valvotor.CarInUpload.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int CarOutUploadInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Valvotor.CarOutUpload.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int CarOutUploadTimeOut
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Valvotor.CarOutUpload.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// The config key is Valvotor.PayOrderInfo.*, without "Upload", unlike the property name.
        /// </summary>
        public static int PayOrderInfoUploadInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Valvotor.PayOrderInfo.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int PayOrderInfoUploadTimeOut
        {
            get
            {
                try
                {
                    // Reads the same Valvotor.PayOrderInfo prefix as the interval above, with
                    // TimeOut as the suffix.
                    return int.Parse(Config.Get("Valvotor.PayOrderInfo.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// The config key is Valvotor.AbnormalOrder.*, without "Upload", unlike the property name.
        /// </summary>
        public static int AbnormalOrderUploadInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Valvotor.AbnormalOrder.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int AbnormalOrderUploadTimeOut
        {
            get
            {
                try
                {
                    // Reads Valvotor.AbnormalOrder.TimeOut, with the same fallback of 10 as every
                    // other int getter here.
                    return int.Parse(Config.Get("Valvotor.AbnormalOrder.TimeOut"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
    }
}
