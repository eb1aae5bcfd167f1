/*
 * Exposes static settings for a third-party service, read from Config again on every property
 * access. Address is returned as stored. Each of the three timeouts takes a whole number of
 * seconds and turns it into milliseconds. An empty key or a value that int.Parse rejects falls
 * back to 10000 ms, because the parse exception is caught.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Third.Privoro
{
    public class PrivoroConfig
    {
        //杭州行云url
        public static string Address
        {
            get
            {
                string address = Config.Get("Privoro.Address");
                return address;
            }
        }

        //调用HZXR账户请求超时时间
        public static int QueryOrderTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Privoro.QueryOrder.Timeout")))
                    {
                        // The key is read a second time here. Seconds times 1000 gives
                        // milliseconds, so "15" becomes 15000, while "1.5" or "abc" throw in
                        // int.Parse and end at the 10000 default below.
                        return int.Parse(Config.Get("Privoro.QueryOrder.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        //调用HZXR账户请求超时时间
        public static int LoginTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Privoro.Login.Timeout")))
                    {
                        // Same rule as QueryOrderTimeout: seconds become milliseconds, and an
                        // empty or unparsable value gives 10000.
                        return int.Parse(Config.Get("Privoro.Login.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        //调用HZXR账户请求超时时间
        public static int LogoutTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Privoro.Logout.Timeout")))
                    {
                        // Same conversion and the same 10000 ms fallback, read from the logout
                        // key.
                        return int.Parse(Config.Get("Privoro.Logout.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }
    }
}
