/*
 * Supplies Qzzhafpt upload settings. The server address and app credentials come from the general
 * Config properties, not from Qzzhafpt keys. Timeouts, intervals and the region code are read from
 * Qzzhafpt keys each time a property is read. Timeouts are parsed as seconds and returned in
 * milliseconds, falling back to 10000 when a setting is missing or invalid.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Qzzhafpt {
    public class QzzhafptConfig {
        //服务器地址
        public static string Address {
            get {
                return Config.ServerAddress;
            }
        }
        //AppKey
        public static string AppID {
            get {
                return Config.AppKey;
            }
        }
        //AppSecret
        public static string AppSecret {
            get {
                return Config.AppSecret;
            }
        }
        //终端设备心跳的上传超时时间，单位：秒
        public static int AddCarDeviceTimeout {
            get {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Qzzhafpt.AddCarDevice.Timeout")))
                    {
                        // A setting of "20" returns 20000. Non-numeric text makes int.Parse throw,
                        // and the empty catch returns the default.
                        return int.Parse(Config.Get("Qzzhafpt.AddCarDevice.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }
        //停车收费明细数据的上传超时时间，单位：秒
        public static int AddCarLogTimeout {
            get {
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Qzzhafpt.AddCarLog.Timeout")))
                    {
                        return int.Parse(Config.Get("Qzzhafpt.AddCarLog.Timeout")) * 1000;
                    }
                }
                catch { }
                return 10 * 1000;
            }
        }
        //心跳的上传频率，单位：秒
        public static int AddCarDeviceInterval {
            get {
                // Unlike AddCarLogInterval, whose default is 5, this interval defaults to 0 when
                // the key is missing, empty or unparsable.
                int interval = 0;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Qzzhafpt.AddCarDevice.Interval")))
                    {
                        interval = int.Parse(Config.Get("Qzzhafpt.AddCarDevice.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }
        //停车收费明细数据的上传频率，单位：秒
        public static int AddCarLogInterval {
            get {
                // The default is 5; a valid setting such as "15" replaces it and is returned
                // unscaled.
                int interval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("Qzzhafpt.AddCarLog.Interval")))
                    {
                        interval = int.Parse(Config.Get("Qzzhafpt.AddCarLog.Interval"));
                    }
                }
                catch { }
                return interval;
            }
        }
        /// <summary>
        /// 省-市-县行政区划编码列表, 部署地的行政区划编码可不上传
        /// </summary>
        public static string AddrCode {
            get {
                // An empty or missing setting is replaced by a fixed built-in code; any non-empty
                // value is returned as configured.
                string addrCode = Config.Get("Qzzhafpt.AddrCode");
                if (string.IsNullOrEmpty(addrCode))
                {
                    addrCode = "AB696F3C-BE5F-A3BC-E054-022128574717";
                }
                return addrCode;
            }
        }
    }
}
