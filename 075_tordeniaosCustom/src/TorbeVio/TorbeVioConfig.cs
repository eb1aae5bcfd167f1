using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// TorbeVio platform settings (appSettings under "TorbeVio.", the prefix 112's TorbeVio settings take; the code names
    /// none of the keys). Strings are empty when missing; the register timeout is 10000 ms when missing or not a number.
    /// </summary>
    public class TorbeVioConfig
    {
        /// <summary>
        /// 设备注册地址
        /// </summary>
        public static string Address
        {
            get { return Config.Get("TorbeVio.address") ?? ""; }
        }

        /// <summary>
        /// 厂商识别码
        /// </summary>
        public static string VendorCode
        {
            get { return Config.Get("TorbeVio.vendorCode") ?? ""; }
        }

        /// <summary>
        /// 设备型号
        /// </summary>
        public static string ModelCode
        {
            get { return Config.Get("TorbeVio.modelCode") ?? ""; }
        }

        /// <summary>
        /// 设备型号ID (十六进制)，消息主题的一段
        /// </summary>
        public static string HexModelID
        {
            get { return Config.Get("TorbeVio.hexModelID") ?? ""; }
        }

        /// <summary>
        /// 设备注册超时，毫秒
        /// </summary>
        public static int RegisterDeviceTimeout
        {
            get
            {
                int timeout;
                if (int.TryParse(Config.Get("TorbeVio.registerDevice.timeout"), out timeout))
                {
                    return timeout;
                }
                return 10000;
            }
        }
    }
}
