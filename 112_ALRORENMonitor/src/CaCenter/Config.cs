/*
 * Static accessors over the appSettings section, read through ConfigurationManager. Debug, system
 * status and the two QR code validity times are parsed once and cached in nullable static fields.
 * Every other setting is read again on each access. A missing key reaches bool.Parse or int.Parse
 * as null, and any parse failure falls back to a fixed default. ParkID and MerchantID are plain
 * settable statics that never read the configuration.
 */
using System;
using System.Text;
using System.Configuration;
using ALROREN.Monitor.Models;
using ALROREN.Monitor.CaCenter;

namespace ALROREN.Monitor.CaCenter
{
    public class Config
    {
        /// <summary>
        /// A null field means the setting has not been read yet; once set, the getter never reads
        /// the configuration again for that value.
        /// </summary>
        private static bool? _isDebug = null;
        private static int? _systemStatus = null;
        private static int? _validTime4DynamicInQrcode = null;
        private static int? _validTime4DynamicOutQrcode = null;

        /// <summary>
        /// Returns null when the key is not present in appSettings.
        /// </summary>
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// A call with no extra arguments passes an empty array rather than null, so the value
        /// still goes through string.Format, and a missing key then throws instead of returning
        /// null.
        /// </summary>
        public static string Get(string key,params object[] parameters)
        {
            return (parameters == null) ? ConfigurationManager.AppSettings[key] : string.Format(ConfigurationManager.AppSettings[key], parameters);
        }

        public static bool IsDebug
        {
            get
            {
                if (!_isDebug.HasValue)
                {
                    // bool.Parse accepts only "true" or "false" in any case; a missing or other
                    // value caches false, and that is kept until the process restarts.
                    string s = Get("debug");
                    try
                    {
                        _isDebug = bool.Parse(s);
                    }
                    catch
                    {
                        _isDebug = false;
                    }
                }
                return _isDebug.Value;
            }
        }

        /// <summary>
        /// Not cached: each access reads and parses the setting again, with false for a missing or
        /// invalid value.
        /// </summary>
        public static bool SingleApp
        {
            get
            {
                bool result = false;
                string s = Get("system.singleApp");
                try
                {
                    result = bool.Parse(s);
                }
                catch
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        ///     系统当前环境
        /// </summary>
        public static int SystemStatus
        {
            get {
                if (!_systemStatus.HasValue) {
                    // A missing or non-integer value caches 0 permanently.
                    string s = Get("system.status");
                    try {
                        _systemStatus = int.Parse(s);
                    } catch {
                        _systemStatus = 0; //0 生产 1开发
                    }
                }
                return _systemStatus.Value;
            }
        }

        /// <summary>
        ///     语言标识
        /// </summary>
        public static int LangID
        {
            get
            {
                // Fixed at 1 whatever the configuration says.
                return 1;//0 繁体 1 中文 2 英文
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public static string ParkName
        {
            get
            {
                return Get("system.parkName");
            }
        }

        /// <summary>
        ///     系统标识,不能重复
        /// </summary>
        public static string SystemID
        {
            // Read on every access and null when the key is missing.
            get { return Get("system.id"); }
        }

        /// <summary>
        ///     停车场标识
        /// </summary>
        public static string ParkID { get; set; }

        /// <summary>
        ///     商家号
        /// </summary>
        public static string MerchantID { get; set; }


        /// <summary>
        ///     应用标识
        /// </summary>
        public static string AppKey
        {
            get
            {
                return Config.Get("system.appKey");
            }
        }
        /// <summary>
        ///     应用密钥
        /// </summary>
        public static string AppSecret
        {
            get
            {
                return Config.Get("system.appSecret");
            }
        }

        /// <summary>
        ///     终端消费号
        /// </summary>
        public static string ConsumerNo
        {
            get
            {
                return Config.Get("system.consumerNo");
            }
        }

        /// <summary>
        ///     默认编码
        /// </summary>
        public static System.Text.Encoding DefaultEncoding
        {
            get
            {
                return System.Text.Encoding.UTF8;
            }
        }

        /// <summary>
        /// 登录最大失败次数
        /// </summary>
        public static int MaxLoginFailNum
        {
            get
            {
                try
                {
                    // Parsed on every access; a missing or non-integer value yields 3.
                    return int.Parse(Get("login.fail.maxNum"));
                }
                catch (Exception)
                {
                    return 3;
                }
            }
        }

        /// <summary>
        /// 检查PC状态是否更新了 间隔时间
        /// </summary>
        public static int CheckPCStatusUpdateInterval
        {
            get
            {
                try
                {
                    // Parsed on every access; a missing or non-integer value yields 1.
                    return int.Parse(Get("pc.statusUpdate.check.interval"));
                }
                catch
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 添加或修改系统用户时是否验证邮箱 或 发送邮件信息 
        /// </summary>
        public static bool ValidateUserEmail
        {
            get
            {
                try
                {
                    // Any value other than "true" or "false", including a missing key, yields
                    // false.
                    return bool.Parse(Get("user.validateEmail"));
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 进场二维码有效时长
        /// </summary>
        public static int ValidTime4DynamicInQrcode
        {
            get
            {
                // Lazily cached with a default of 3. Once the setter has run, the configured value
                // is never read: after setting 5, the getter returns 5 even if the config holds
                // 10.
                if (!_validTime4DynamicInQrcode.HasValue)
                {
                    string s = Get("ValidTime4DynamicInQrcode");
                    try
                    {
                        _validTime4DynamicInQrcode = int.Parse(s);
                    }
                    catch
                    {
                        _validTime4DynamicInQrcode = 3;
                    }
                }
                return _validTime4DynamicInQrcode.Value;
            }
            set 
            {
                _validTime4DynamicInQrcode = value;
            }
        }

        /// <summary>
        /// 出场二维码有效时长
        /// </summary>
        public static int ValidTime4DynamicOutQrcode
        {
            get
            {
                if (!_validTime4DynamicOutQrcode.HasValue)
                {
                    // Same caching as the entry time: default 3, and a set value replaces the
                    // configured one for the life of the process.
                    string s = Get("ValidTime4DynamicOutQrcode");
                    try
                    {
                        _validTime4DynamicOutQrcode = int.Parse(s);
                    }
                    catch
                    {
                        _validTime4DynamicOutQrcode = 3;
                    }
                }
                return _validTime4DynamicOutQrcode.Value;
            }
            set
            {
                _validTime4DynamicOutQrcode = value;
            }
        }

        public static string GetServerPort
        {
            get
            {
                // Returned as the raw string, with no parsing, and null when the key is missing.
                return Get("center.server.port");
            }
        }
    }
}
