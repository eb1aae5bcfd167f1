/*
 * Reads Brirafen user-sync settings from Config by key and parses each one on every access; any
 * exception from lookup or parsing falls back to a fixed default instead of propagating.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Brirafen
{
    public class BrirafenConfig
    {
        /// <summary>
        /// 推送数据上传时间
        /// </summary>
        public static int UploadTime
        {
            get { try { return int.Parse(Config.Get("Brirafen.UserinfoSync.Time")); } catch { return 1; } }
        }

        /// <summary>
        /// 推送数据打开
        /// </summary>
        public static int Opendata
        {
            get { try { return int.Parse(Config.Get("Brirafen.UserinfoSync.Opendata")); } catch { return 1; } }
        }

        /// <summary>
        /// 自动同步用户间隔时间(秒)，默认60秒
        /// </summary>
        public static int UserinfoSyncInterval
        {
            get { try { return int.Parse(Config.Get("Brirafen.UserinfoSync.interval")); } catch { return 60; } }
        }
        /// <summary>
        /// 自动同步用户等待时间(秒)，默认10秒
        /// </summary>
        public static int UserinfoSyncTimeout
        {
            // Converts configured seconds to milliseconds, so a setting of 5 yields 5000; on
            // failure it returns 10000, which is already in milliseconds.
            get { try { return int.Parse(Config.Get("Brirafen.UserinfoSync.timeout")) * 1000; } catch { return 10000; } }
        }

    }
}
