/*
 * Reads the CaldaFen settings from Config, returning an empty string whenever Config.Get throws,
 * and converts millisecond Unix timestamps to local time.
 */
using tordenia.os.Util;
using System;
using System.Web;

namespace tordenia.os.Custom.CaldaFen
{
    public class CaldaFenConfig
    {
        //接口响应状态枚举
        public const string SUCESS = "CODE_SUCCESS"; //成功
        public const string FAIL = "CODE_FAILURE"; //失败
        public const string PLATFORM_NO = "Caldafen";
        public static string ServerUrl
        {
            get { try { return Config.Get("caldafen.serverUrl"); } catch { return ""; } }
        }

        public static string HttpSecret
        {
            get { try { return Config.Get("caldafen.secret"); } catch { return ""; } }
        }

        public static string Serial
        {
            get { try { return Config.Get("caldafen.serial"); } catch { return ""; } }
        }

        /// <summary>
        /// Secret and HttpSecret read the same key, "caldafen.secret".
        /// </summary>
        public static string Secret
        {
            get { try { return Config.Get("caldafen.secret"); } catch { return ""; } }
        }

        /// <summary>
        /// 将时间戳转换为时间格式
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime GetTime(string timeStamp)
        {
            // The epoch is shifted to local time first, so the result is a local time, not UTC.
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The timestamp is read as milliseconds, at 10,000 ticks each, so "1500" adds
            // 15,000,000 ticks, which is 1.5 seconds. A null or non-numeric string makes
            // long.Parse throw.
            long lTime = long.Parse(timeStamp) * 10000L;
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime targetDt = dt.Add(toNow);
            return targetDt;
        }
    }
}
