/*
 * Provides the Hznpsc reporting address and per-request timeouts as static getters over
 * Config.Get. The address comes raw from a key without the Hznpsc prefix. Each timeout reads its
 * setting in seconds and multiplies it by 1000. It returns 10000 ms when the setting is null,
 * empty or fails to parse, because the empty catch drops through to the default.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Hznpsc
{
    /// <summary>
    /// 杭州临平配置
    /// </summary>
    public class HznpscConfig
    {
        /// <summary>
        /// 地址
        /// </summary>
        public static string Address
        {
            get {
                // No default or trimming is applied, so a missing key gives callers whatever
                // Config.Get returns.
                return Config.Get("ReportParkServerUri");
            }
        }

        /// <summary>
        /// 停车场心跳请求超时时间
        /// </summary>
        public static int PushHeartbeatTimeout
        {
            get
            {
                try
                {
                    // The key is read twice, once for the emptiness check and once for parsing.
                    if (!string.IsNullOrEmpty(Config.Get("Hznpsc.PushHeartbeat.Timeout")))
                    {
                        // "20" returns 20000; "20.5" throws FormatException inside the try, and
                        // the getter returns 10000.
                        return Int32.Parse(Config.Get("Hznpsc.PushHeartbeat.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        /// <summary>
        /// 停车场入场请求超时时间
        /// </summary>
        public static int PushParkInTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Hznpsc.PushParkIn.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Hznpsc.PushParkIn.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        /// <summary>
        /// 停车场出场请求超时时间
        /// </summary>
        public static int PushParkOutTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Hznpsc.PushParkOut.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Hznpsc.PushParkOut.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        /// <summary>
        /// 停车场出入场图片上传请求超时时间
        /// </summary>
        public static int PushParkInOutImageTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Hznpsc.PushParkInOutImage.Timeout")))
                    {
                        return Int32.Parse(Config.Get("Hznpsc.PushParkInOutImage.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }
    }
}
