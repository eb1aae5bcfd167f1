/*
 * Builds the SYVENEX connection settings from configuration. Each property is read anew on every
 * access and falls back to a literal when the lookup throws. ServerAdress joins the base address
 * with ParkId, UserName, PassWord and LocalAdressSYVENEX into one path. MsgSendId prefixes ParkId
 * to the current timestamp to label each packet sent.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 通讯配置
    /// </summary>
    public class SYVENEXConfig
    {
        #region  通过system.config文件配置

        #region 取得服务器地址及WsSocket链接地址
        /// <summary>
        /// 服务器链接地址
        /// </summary>
        public static string ServerAdress
        {
            get
            {
                try
                {
                    string ServerAdress = Config.Get("config.server.address");
                    // A null or empty primary address falls back to the WebSocket address key;
                    // only a thrown exception reaches the catch.
                    if (string.IsNullOrEmpty(ServerAdress))
                    {
                        ServerAdress = Config.Get("config.server.WebSocketAdress");
                    }
                    return string.Format(ServerAdress + "{0}/{1}/{2}/{3}", SYVENEXConfig.ParkId, SYVENEXConfig.UserName, SYVENEXConfig.PassWord, SYVENEXConfig.LocalAdressSYVENEX);
                }
                catch (Exception)
                {
                    return "ws://203.0.113.10:9080/Integration/parking/6101170001001/example_user/<SERVER_PASSWORD>/127.0.0.1";
                }
            }
        }
        #endregion

        #region 月卡信息上传间隔
        /// <summary>
        /// 月卡信息上传间隔
        /// </summary> 
        public static int UploadInfoInterval
        {
            get
            {
                try
                {
                    // Fallback 2 when the setting is missing or not an integer.
                    return int.Parse(Config.Get("SYVENEX.upload.record.interval"));
                }
                catch (Exception)
                {
                    return 2;
                }
            }
        }
        #endregion

        #region 本地IP地址IPAdress
        /// <summary>
        /// 本地IPAdress
        /// </summary>
        public static string LocalAdressSYVENEX
        {
            get
            {
                try
                {
                    return Config.Get("config.SYVENEX.LocalAdress");
                }
                catch (Exception)
                {
                    return "127.0.0.1";
                }
            }
        }
        #endregion

        #region 停车场编号parkId
        /// <summary>
        /// 停车场编号parkId
        /// </summary>
        public static string ParkId
        {
            get
            {
                try
                {
                    return Config.Get("system.parkID");
                }
                catch (Exception)
                {
                    return "6101170001001";
                }
            }
        }
        #endregion

        #region 调用WS的用户昵称UserName
        /// <summary>
        /// 调用WS的用户昵称UserName
        /// </summary>
        public static string UserName
        {
            get
            {
                try
                {
                    return Config.Get("config.XATFserver.UserName");
                }
                catch (Exception)
                {
                    return "example_user";
                }
            }
        }
        #endregion

        #region 密码PassWord
        /// <summary>
        /// 密码PassWord
        /// </summary>
        public static string PassWord
        {
            get
            {
                try
                {
                    return Config.Get("config.XATFserver.PassWord");
                }
                catch (Exception)
                {
                    return "<SERVER_PASSWORD>";
                }
            }
        }
        #endregion

        #region 每次发送包的唯一标识
        /// <summary>
        /// 每次发送包的唯一标识
        /// </summary>
        public static string MsgSendId
        {
            get
            {
                try
                {
                    // The id changes only when the timestamp does, so two reads within the same
                    // timestamp unit give equal ids. The catch branch drops the ParkId prefix.
                    return ParkId + DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                }
                catch (Exception)
                {
                    return DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();

                }
            }
        }

        #endregion


        #endregion
    }
}
