/*
 * Returns the ixridex.request.timeout setting, given in seconds, as milliseconds, or 10000 when
 * the setting is missing or not an integer.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixridex
{
    public class IxridexConfig
    {
        /// <summary>
        /// 获取http请求的超时时间，单位毫秒
        /// </summary>
        public static int GetRequestTimeout
        {
            get
            {
                try
                {
                    int time_o = int.Parse(Config.Get("ixridex.request.timeout"));
                    // For example, 15 becomes 15000.
                    return time_o * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }



    }
}
