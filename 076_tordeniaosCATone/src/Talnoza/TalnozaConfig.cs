/*
 * Exposes settings for the third-party platform. Each value is read from Config on every access,
 * and a built-in default is used whenever the lookup or the parsing throws.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.CATone.Talnoza
{
    /// <summary>
    /// 第三方平台配置
    /// </summary>
    public class TalnozaConfig
    {
        /// <summary>
        /// 第三方平台WebService地址
        /// </summary>
        public static string Url
        {
            get
            {
                try
                {
                    // If Config.Get throws, the fixed default address below is returned instead.
                    return Config.Get("Talnoza.Server.Url");
                }
                catch
                {
                    return "http://203.0.113.10:8010/Portal/Webservices/QTWebService.asmx";
                }
            }
        }

        /// <summary>
        /// 获取流水通知结果超时配置
        /// </summary>
        public static int GetFkResultTimeout
        {
            get
            {
                try
                {
                    // The configured number is multiplied by 1000, so "15" gives 15000. A missing
                    // or non-numeric value makes Parse throw, and 10000 is returned.
                    return Int32.Parse(Config.Get("Talnoza.GetFkResult.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 单笔提交过车记录超时配置
        /// </summary>
        public static int UploadCarInTimeout
        {
            get
            {
                try
                {
                    // Same conversion as GetFkResultTimeout, read from its own key with the same
                    // default of 10000.
                    return Int32.Parse(Config.Get("Talnoza.FktObPM.TimeOut")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
    }
}
