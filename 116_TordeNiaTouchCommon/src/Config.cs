/*
 * Exposes application settings as static properties read through Get from the appSettings section
 * of the .NET configuration file. IsDebug and SystemStatus parse their setting once and cache it
 * in a nullable field, so later reads return the first result for the life of the process. The
 * other setting-backed properties read the configuration on every access. Settings that are
 * missing or fail to parse fall back to fixed defaults instead of throwing.
 */
using System;
using System.Configuration;
using System.Text;

namespace TordeNia.Touch.Common
{
    public class Config
    {
        /// <summary>
        /// Returns null when the key is absent. The parsing properties below turn that into their
        /// defaults, because Parse throws on null.
        /// </summary>
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        private static bool? _isDebug = null;
        public static bool IsDebug
        {
            get
            {
                // The cache is filled on the first read only. A value of "True" parses
                // case-insensitively to true, while "yes" or a missing key throws and caches
                // false.
                if (!_isDebug.HasValue)
                {
                    string value = Get("debug");
                    try { _isDebug = bool.Parse(value); }
                    catch { _isDebug = false; }
                }
                return _isDebug.Value;
            }
        }

        private static int? _systemStatus = null;
        public static int SystemStatus
        {
            get
            {
                if (!_systemStatus.HasValue)
                {
                    string status = Get("system.status");
                    // A setting of "abc" or a missing key makes int.Parse throw, so 0 is cached
                    // and returned from then on.
                    try { _systemStatus = int.Parse(status); }
                    catch
                    { _systemStatus = 0; }
                }

                return _systemStatus.Value;
            }
        }

        public static int LangID
        {
            get
            {
                return 1;
            }
        }

        public static string ParkName
        {
            get { return Get("system.parkName"); }
        }

        public static string SystemID
        {
            get
            {
                return Get("system.id");
            }
        }

        /// <summary>
        /// Process-wide mutable state with no configuration source; it stays null until some caller
        /// assigns it.
        /// </summary>
        public static string ParkID
        {
            get;set;
        }

        public static string MerchantID
        {
            get;set;
        }

        public static string AppKey
        {
            get
            {
                return Get("system.appKey");
            }
        }

        public static string AppSecret
        {
            get { return Get("system.appSecret"); }
        }

        public static string ConsumerNo
        {
            get {
                return Get("system.consumerNo");
            }
        }

        public static Encoding DefaultEncoding
        {
            get { return Encoding.UTF8; }
        }

        public static int MaxLoginFailNum
        {
            get {
                try
                {
                    return int.Parse(Get("login.fail.maxNum"));
                }
                catch (Exception)
                {
                    // Used when the setting is missing or is not an integer.
                    return 3;
                }
            }
        }

        public static int CheckPCStatusUpdateInterval { 
            get 
            {
                try
                {
                    return int.Parse(Get("pc.statusUpdate.check.interval"));
                }
                catch
                {
                    // Used when the setting is missing or is not an integer, as with the other
                    // numeric defaults here.
                    return 1;
                }
            }
            
        }

        public static bool ValidateUserEmail {
            get {
                try
                {
                    return bool.Parse(Get("user.validateEmail"));
                }
                catch
                {
                    return false;
                }             
            }
        }

    }
}
