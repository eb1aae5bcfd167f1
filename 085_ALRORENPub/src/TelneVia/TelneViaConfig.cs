/*
 * Reads two timeout settings for the TelneVia service calls, given in seconds in configuration and
 * returned in milliseconds. If a key is missing or its value will not parse as an integer, the
 * property falls back to 10 seconds.
 */
using tordenia.os.Util;

namespace ALROREN.Pub.TelneVia
{
    public class TelneViaConfig
    {
        /// <summary>
        /// 从二代表服务网关查询包月卡剩余时间配置 超时时间
        /// </summary>
        public static int GetCardParktimeDataTimeout
        {
            get
            {
                try
                {
                    // "5" gives 5000 ms; any exception from the read or the parse returns 10000
                    // instead.
                    return int.Parse(Config.Get("telnevia.getCardParktime.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 二代表停放接口调用超时时间
        /// </summary>
        public static int ParkTimeout
        {
            get
            {
                try
                {
                    // Same conversion and fallback as GetCardParktimeDataTimeout, read from the
                    // park timeout key.
                    return int.Parse(Config.Get("telnevia.park.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }
    }
}
