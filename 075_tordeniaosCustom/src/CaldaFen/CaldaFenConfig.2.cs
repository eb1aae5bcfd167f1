using System;
using tordenia.os.Util;
namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// The getters return "" when a key is missing and never throw.
    /// </summary>
    public class CaldaFenConfig
    {
        #region  parame

        public static string ServerUrl
        {
            get
            {
                try
                {
                    return Config.Get("caldafen.serverUrl");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// HttpSecret and Secret read the same key, "caldafen.secret", so they always return the same
        /// value.
        /// </summary>
        public static string HttpSecret
        {
            get
            {
                try
                {
                    return Config.Get("caldafen.secret");
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string Serial
        {
            get
            {
                try
                {
                    return Config.Get("caldafen.serial");
                }
                catch
                {
                    return "";
                }
            }
        }
        public static string Secret
        {
            get
            {
                try
                {
                    return Config.Get("caldafen.secret");
                }
                catch
                {
                    return "";
                }
            }
        }
        public const string SUCESS = "CODE_SUCCESS";
        public const string FAIL = "CODE_FAILURE";
        public const string PLATFORM_NO = "Caldafen";
        #endregion
        /// <summary>
        /// Converts a millisecond Unix timestamp to local time. The factor 10000 turns ms into 100
        /// ns ticks. Example: "1000" is 1 s after the local-time epoch. long.Parse throws on empty
        /// or non-numeric input.
        /// </summary>
        public static DateTime GetTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp) * 10000L;
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
    }
}
