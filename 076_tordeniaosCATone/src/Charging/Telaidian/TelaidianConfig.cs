/*
 * Exposes the charging service address and two request timeouts as static properties. The timeouts
 * are read from configuration on every access, so a changed setting takes effect on the next read.
 */
using System;
using System.Threading;
using System.Security.Cryptography;
using tordenia.os.Util;
using System.Data.SqlClient;
using tordenia.os.CATone.Car;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 充电微服务配置
    /// </summary>
    public class TelaidianConfig
    {
        /// <summary>
        /// 微服务地址
        /// </summary>
        public static string Address { get { return ChargingConfig.TelaidianServerAddress; } }
        /// <summary>
        /// 获取推送临时订单请求超时时间S
        /// </summary>
        public static int PushParkOutTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Telaidian.PushParkOut.Timeout")))
                    {
                        // The setting is in seconds and is returned in milliseconds, so "15" gives
                        // 15000.
                        return int.Parse(Config.Get("Telaidian.PushParkOut.Timeout")) * 1000;
                    }

                }
                catch
                {
                }
                // Falls back to 10000 ms (10 s) when the setting is empty or when int.Parse throws
                // on it.
                return 10000;
            }
        }
        /// <summary>
        /// 获取TOKEN超时时间
        /// </summary>
        public static int GetTokenTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Telaidian.GetToken.Timeout")))
                    {
                        // Uses the same seconds-to-milliseconds conversion and the same 10000 ms
                        // fallback as PushParkOutTimeout.
                        return int.Parse(Config.Get("Telaidian.GetToken.Timeout")) * 1000;
                    }
                }
                catch
                {
                }
                return 10000;
            }
        }
    }
}
