/*
 * Reads the third-party charging service settings from Config on every property access, with no
 * caching. The two address properties fall back to a built-in default address when their key is
 * missing or empty. The two timeout properties turn a setting given in seconds into milliseconds
 * and fall back to 10 seconds.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Ruyue
{
    /// <summary>
    /// 如约的配置信息
    /// </summary>
    public class RuyueConfig
    {
        /// <summary>
        /// 充电订单查询接口地址
        /// </summary>
        public static string ChargingOrderAddress
        {
            get
            {
                string address = Config.Get("Ruyue.ChargingOrder.Address");
                if (string.IsNullOrEmpty(address))
                {
                    address = "https://test.sinoexpresshk.com/api/member-service/openMember/device/queryChargingRecord"; //第三方默认的地址
                }
                return address;
            }
        }

        /// <summary>
        /// 充电订单缴费接口地址
        /// </summary>
        public static string PayOrderAddress
        {
            get
            {
                string address = Config.Get("Ruyue.PayOrder.Address");
                if (string.IsNullOrEmpty(address))
                {
                    address = "https://test.sinoexpresshk.com/api/member-service/openMember/order/pay"; //第三方默认的地址
                }
                return address;
            }
        }

        /// <summary>
        /// 充电订单接口的超时时间
        /// </summary>
        public static int ChargingOrderTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ruyue.ChargingOrder.Timeout")))
                    {
                        // Converts seconds to milliseconds, so a setting of "15" gives 15000. A
                        // non-numeric value makes int.Parse throw; the empty catch swallows that,
                        // and the 10000 default below is used.
                        return int.Parse(Config.Get("Ruyue.ChargingOrder.Timeout")) * 1000;
                    }
                }
                catch
                {
                }

                // Reached when the key is missing, empty or cannot be parsed.
                return 10000;
            }
        }

        /// <summary>
        /// 充电订单支付接口的超时时间
        /// </summary>
        public static int PayOrderTimeout
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Ruyue.PayOrder.Timeout")))
                    {
                        // Same conversion as the charging-order timeout; for example "5" gives
                        // 5000, and a value that cannot be parsed falls through to 10000.
                        return int.Parse(Config.Get("Ruyue.PayOrder.Timeout")) * 1000;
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
