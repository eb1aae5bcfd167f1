/*
 * Supplies the addresses and request timeouts for the Zy park-info push and the plate-based ad
 * lookup. Each value is read from Config on every get. A built-in default is used when a key is
 * missing or empty, or, for timeouts, when the value is not an integer.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Ad
{
    public class ZyAdUtil
    {
        /// <summary>
        /// 推送停车场信息地址
        /// </summary>
        public static string InitParkInfoAddress
        {
            get
            {
                // An empty or missing setting falls back to the built-in address; nothing is
                // cached here, so each get reads Config again.
                string address = Config.Get("Zy.InitParkInfo.Address");
                if (string.IsNullOrEmpty(address))
                {
                    address = "https://api.zysdsk.cn/open/tr_user/carPark";
                }
                return address;
            }
        }

        /// <summary>
        /// 获取指定车牌号的广告信息地址
        /// </summary>
        public static string GetAdInfoAddress
        {
            get
            {
                string address = Config.Get("Zy.GetAdInfo.Address");
                if (string.IsNullOrEmpty(address))
                {
                    address = "https://api.zysdsk.cn/open/tr_user/positions";
                }
                return address;
            }
        }

        /// <summary>
        /// 推送停车场信息超时时长(单位：毫秒)
        /// </summary>
        public static int InitParkInfoTimeout
        {
            get
            {
                // The setting is in seconds with a default of 10, and the result is in
                // milliseconds: "6" yields 6000, while a value int.Parse rejects is swallowed and
                // leaves 10000.
                int t = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Zy.InitParkInfo.Timeout")))
                    {
                        t = int.Parse(Config.Get("Zy.InitParkInfo.Timeout"));
                    }

                }
                catch
                {
                }
                return t * 1000;
            }
        }

        /// <summary>
        /// 获取指定车牌号的广告超时时长(单位：毫秒)
        /// </summary>
        public static int GetAdInfoTimeout
        {
            get
            {
                // Same seconds-to-milliseconds rule with a default of 4, so a missing key gives
                // 4000 ms.
                int t = 4;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Zy.GetAdInfo.Timeout")))
                    {
                        t = int.Parse(Config.Get("Zy.GetAdInfo.Timeout"));
                    }
                }
                catch
                {
                }
                return t * 1000;
            }
        }
    }
}
