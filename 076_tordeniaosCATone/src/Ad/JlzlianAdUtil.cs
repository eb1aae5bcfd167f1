/*
 * Supplies the Jlzlian ad service settings from Config. Each property reads its key on every
 * access and falls back to a built-in value when the key is missing or empty.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Ad
{
    public class JlzlianAdUtil
    {
        public static string GetAdInfoAddress
        {
            get
            {
                // A missing or empty setting falls back to the built-in address.
                string address = Config.Get("Jlzlian.GetAdInfo.Address");
                if (string.IsNullOrEmpty(address))
                {
                    address = "https://gw.jlzlian.com/api/advGet/";
                }
                return address;
            }
        }

        public static int GetAdInfoTimeout
        {
            get
            {
                // The setting is in seconds and the result is in milliseconds: the default 4 gives
                // 4000, and a setting of "10" gives 10000.
                int timeout = 4;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Jlzlian.GetAdInfo.Timeout")))
                    {
                        timeout = int.Parse(Config.Get("Jlzlian.GetAdInfo.Timeout"));
                    }
                }
                catch { }
                return timeout * 1000;
            }
        }
        #region 广告位ID
        /// <summary>
        /// 登陆页：banner广告
        /// </summary>
        public static string LpBannerAdPositionID
        {
            // As with the other position IDs below, an empty or missing config key falls back to
            // the built-in ID in the code.
            get
            {
                string id = Config.Get("Jlzlian.LpBannerAd.PositionID");
                if (string.IsNullOrEmpty(id))
                {
                    id = "YOUR_LP_BANNER_POSITION_ID"; //线上环境
                }
                return id;
            }
        }
        /// <summary>
        /// 登陆页：弹窗广告
        /// </summary>
        public static string LpPopupAdPositionID
        {
            // Reads its own key and falls back in the same way as the banner ID above.
            get
            {
                string id = Config.Get("Jlzlian.LpPopupAd.PositionID");
                if (string.IsNullOrEmpty(id))
                {
                    id = "YOUR_LP_POPUP_POSITION_ID"; //线上环境
                }
                return id;
            }
        }
        /// <summary>
        /// 下单页：banner广告(智能下单页面banner广告)
        /// </summary>
        public static string OrderBannerAdPositionID
        {
            // The same lookup pattern is used for the order-page banner position.
            get
            {
                string id = Config.Get("Jlzlian.OrderBannerAd.PositionID");
                if (string.IsNullOrEmpty(id))
                {
                    id = "YOUR_ORDER_BANNER_POSITION_ID"; //线上环境
                }
                return id;
            }
        }
        /// <summary>
        /// 下单页：弹窗广告(智能下单页面弹窗广告)
        /// </summary>
        public static string OrderPopupAdPositionID
        {
            // The same lookup pattern is used for the order-page popup position.
            get
            {
                string id = Config.Get("Jlzlian.OrderPopupAd.PositionID");
                if (string.IsNullOrEmpty(id))
                {
                    id = "YOUR_ORDER_POPUP_POSITION_ID"; //线上环境
                }
                return id;
            }
        }
        #endregion
    }
}
