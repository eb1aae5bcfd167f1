/*
 * Static read-only settings for the Kpt integration. Every property reads Config on each access,
 * so changed values take effect without restarting the process. The numeric settings fall back to
 * defaults when their key is empty or does not parse as an int.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Kpt {
    public class KptConfig {
        /// <summary>
        ///     是否启用康拍特
        /// </summary>
        public static bool EnabledKpt {
            get {
                string flag = Config.Get("kpt.enabled");
                // Only the exact string "1" enables the integration. Values such as "true", " 1"
                // or a missing key all mean disabled.
                return "1".Equals(flag);
            }
        }

        /// <summary>
        ///     应用编号
        /// </summary>
        public static string AppId {
            get { return Config.Get("kpt.appId"); }
        }

        /// <summary>
        ///     应用KEY
        /// </summary>
        public static string AppKey {
            get { return Config.Get("kpt.appKey"); }
        }

        /// <summary>
        ///     客户端编号
        /// </summary>
        public static string ClientNo {
            get { return Config.Get("kpt.clientNo"); }
        }

        /// <summary>
        ///     康拍特停车缴费记录推送地址
        /// </summary>
        public static string UploadParkChargeInfoAddress {
            get { return Config.Get("kpt.upload.parkchargeinfo.address"); }
        }

        /// <summary>
        ///     缴费记录推送间隔
        /// </summary>
        public static int UploadParkChargeInfoInterval {
            get {
                try {
                    // Config is read twice. A value like "abc" makes int.Parse throw, the empty
                    // catch swallows it, and the default of 5 is returned. A negative number still
                    // parses and is returned as-is.
                    if (!String.IsNullOrEmpty(Config.Get("kpt.upload.parkchargeinfo.interval"))) {
                        return int.Parse(Config.Get("kpt.upload.parkchargeinfo.interval"));
                    }
                } catch {
                }
                return 5;
            }
        }

        /// <summary>
        ///     接收推送缴费记录应答超时时长
        /// </summary>
        public static int UploadParkChargeInfoTimeout {
            get {
                try {
                    if (!String.IsNullOrEmpty(Config.Get("kpt.upload.parkchargeinfo.timeout"))) {
                        // The configured value is in seconds and is returned in milliseconds: "30"
                        // gives 30000. Empty or unparsable input gives 10000.
                        return int.Parse(Config.Get("kpt.upload.parkchargeinfo.timeout")) * 1000;
                    }
                } catch {
                }
                return 10 * 1000;
            }
        }
    }
}
