/*
 * Exposes the Dorretra connection, login and request-code settings as static members. Each
 * property reads Config again on every access, so a changed setting takes effect on the next read.
 * The server ip and port properties fall back to defaults when the value is empty. The login
 * properties fall back only when Config.Get throws. Api joins ip and port into a single "ip:port"
 * string.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// Settings for the Dorretra upload, read from Config on every access, so a changed setting
    /// applies without a restart.
    /// </summary>
    public class DalladexConfig
    {
        /// <summary>
        /// websever地址
        /// </summary>
        public static string Api { get { return ip +":"+ port;} }

        /// <summary>
        /// Returns an empty string when nothing is configured. With neither ip nor port set, Api
        /// therefore yields ":6021".
        /// </summary>
        public static string ip
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("config.server.ip")))
                {
                    string ip = Config.Get("config.server.ip");
                    return ip;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Defaults to 6021 only when the setting is empty. A non-numeric value makes
        /// Convert.ToInt32 throw, and nothing here catches that, so the exception also reaches any
        /// caller of Api.
        /// </summary>
        public static int port
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("config.server.port")))
                {
                    return Convert.ToInt32(Config.Get("config.server.port"));
                }
                else
                {
                    return 6021;
                }
            }

        }

        public static string sendcarinfosuffix
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Dorretra.sendcarrecordinfo.suffix")))
                {
                    string suffix = Config.Get("Dorretra.sendcarrecordinfo.suffix");
                    return suffix;
                }
                else
                {
                    return "";
                }
            }

        }

        /// <summary>
        /// Unlike ip and port, an empty or missing value is returned unchanged here. The built-in
        /// address is used only if Config.Get raises an exception. The other login properties below
        /// follow the same pattern with an empty-string fallback.
        /// </summary>
        public static string LoginAddr
        {
            get
            {
                try
                {
                    string mac = Config.Get("Dorretra.upload.login.addr");

                    return mac;
                }
                catch
                {
                    return "http://203.0.113.10:52127/api/TokenAuth/Authenticate";
                }
            }
        }

        public static string LoginClientID
        {
            get
            {
                try
                {
                    string mac = Config.Get("Dorretra.upload.login.ClientID");

                    return mac;
                }
                catch
                {
                    return ""; // 客户端标识
                }
            }
        }

        public static string LoginClientSecretKey
        {
            get
            {
                try
                {
                    string mac = Config.Get("Dorretra.upload.login.ClientSecretKey");

                    return mac;
                }
                catch
                {
                    return ""; // 客户端标识密钥
                }
            }
        }

        public static string LoginSYPTuserName
        {
            get
            {
                try
                {
                    string mac = Config.Get("Dorretra.LoginSYPTuserName");

                    return mac;
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string LoginSYPTpassWord
        {
            get
            {
                try
                {
                    string mac = Config.Get("Dorretra.LoginSYPTpassWord");

                    return mac;
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 车辆进出场图片上传入参
        /// </summary>
        public static string Pic_Code = "1011";  

         /// <summary>
        /// 车辆缓存缴费入参
        /// </summary>
        public static string Cli_Code = "1004"; 
 
        /// <summary>
        /// 车辆出场控制入参 
        /// </summary>
        public static string Con_Code = "1009";

    }
    
    
}
