/*
 * Reads settings for a hospital payment integration from Config on every property access, with
 * nothing cached, so a changed setting takes effect on the next read. Each getter replaces a
 * missing or empty value with a default. For the timeout, an unparsable value also falls back to
 * the default.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Selrovik
{
    public class SelrovikConfig
    {
        #region 医院配置
        /// <summary>
        /// 医院平台IP地址
        /// </summary>
        public static string SelrovikIp
        {
            get
            {
                // A missing or empty setting falls back to the fixed default address below.
                string ip = Config.Get("Selrovik.IP");
                if (string.IsNullOrEmpty(ip))
                {
                    ip = "http://192.168.1.1";
                }
                return ip;
            }
        }

        /// <summary>
        /// 接入秘钥，由医院提供
        /// </summary>
        public static string AccessKey
        {
            get
            {
                string accessKey = Config.Get("Selrovik.upload.AccessKey");

                // A missing key yields an empty string rather than null, so callers can use the
                // value without a null check.
                if (string.IsNullOrEmpty(accessKey))
                {
                    accessKey = "";
                }
                return accessKey;
            }
        }

        /// <summary>
        /// 没有抵扣金额时，默认返回的缴费成功的字段
        /// </summary>
        public static string AtmCode
        {
            get
            {
                string atm_code = Config.Get("Selrovik.upload.AtmCode");

                if (string.IsNullOrEmpty(atm_code))
                {
                    atm_code = "";
                }
                return atm_code;
            }
        }

        public static string HisMeassage
        {
            get
            {
                // When unset, the payment description falls back to the fixed text below.
                string hisMeassage = Config.Get("Selrovik.upload.HisMeassage");
                if (string.IsNullOrEmpty(hisMeassage))
                {
                    hisMeassage = "停车缴费";
                }
                return hisMeassage;
            }
        }

        /// <summary>
        /// 超时时间 （单位：毫秒）
        /// </summary>
        public static int Timeout
        {
            get
            {
                int timeOut = 0;
                // This reads the nbcg parkInOut timeout key, not an Selrovik one, so both
                // integrations share that setting.
                if (!string.IsNullOrEmpty(Config.Get("nbcg.upload.parkInOut.timeout")))
                {
                    int.TryParse(Config.Get("nbcg.upload.parkInOut.timeout"), out timeOut);
                }
                // A value that fails to parse leaves timeOut at 0, and a configured 0 looks the
                // same as unset; both become 10000 ms. For example, "5000" gives 5000 and "abc"
                // gives 10000. A negative number is not caught and is returned as is.
                if (timeOut == 0)
                {
                    timeOut = 10000;
                }
                return timeOut;
            }
        }

        #endregion
    }
}
