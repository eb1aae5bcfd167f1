/*
 * Supplies the ad provider's service addresses and timeout from configuration, each with a
 * built-in fallback. It also signs request data: Sign appends the key to the URL-parameter form of
 * a JSON object and returns the upper-cased MD5 hash of that text.
 */
using tordenia.os.Util;
using System;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Ad
{
    /// <summary>
    /// Settings and request signing for the Ralvifen ad provider; the addresses and timeout are read
    /// from configuration on every access.
    /// </summary>
    public class RalvifenAdUtil
    {
        /// <summary>
        /// 获取安泊广告运营商的接口服务地址
        /// </summary>
        public static string InterfaceAddress { 
            get
            {
                string interfaceAddress = Config.Get("Ralvifen.interface.address");
                // A missing or empty setting falls back to the built-in default address.
                if (String.IsNullOrEmpty(interfaceAddress))
                {
                    interfaceAddress = "http://adm.anbokeji.net/ads";
                }
                return interfaceAddress;
            }
        }

        /// <summary>
        /// 获取安泊广告运营商的js服务地址
        /// </summary>
        public static string JsAddress
        {
            get
            {
                string jsAddress = Config.Get("Ralvifen.js.address");
                // Uses the same fallback rule as InterfaceAddress.
                if (String.IsNullOrEmpty(jsAddress))
                {
                    jsAddress = "http://adm.anbokeji.net/adv/index.js";
                }
                return jsAddress;
            }
        }

        /// <summary>
        /// InitParkInfo最长等待接收超时时间
        /// </summary>
        public static int InitParkInfoTimeout
        {
            get
            {
                // The setting is in seconds and defaults to 10 when it is missing or not a number.
                // The value is returned in milliseconds: a setting of "15" yields 15000, and no
                // setting yields 10000.
                int initParkInfoTimeout = 10;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Ralvifen.InitParkInfo.timeout")))
                    {
                        initParkInfoTimeout = Int32.Parse(Config.Get("Ralvifen.InitParkInfo.timeout"));
                    }
                }
                catch
                { 
                    
                }
                return initParkInfoTimeout * 1000;
            }
        }

        /// <summary>
        /// 数据签名生成函数
        /// </summary>
        /// <param name="data">参与签名的数据</param>
        /// <param name="key">密钥</param>
        /// <returns>数据的签名结果</returns>
        public static string Sign(JObject data, string key)
        {
            // A null or empty key throws here instead of producing a signature.
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("密钥为空");
            }

            // The signed text is the parameter string followed by "&key=" and the key. For
            // example, "a=1&b=2" and key K give "a=1&b=2&key=K". The receiving side must build
            // exactly the same text for the signatures to match.
            string strValue = String.Format("{0}&key={1}", ObjectFactory.ConvertToUrlParams(data), key);
            return SecurityUtil.Md5Hash(strValue).ToUpper();
        }
    }
}
