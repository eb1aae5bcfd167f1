/*
 * Reads two upload settings from Config on every access, falling back to defaults when a key is
 * missing or empty, and ignoring values that fail to parse.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.VELROTIX
{
    public class VelrotixConfig
    {
        /// <summary>
        /// 上传过车记录的周期(秒)。
        /// </summary>
        public static int UploadInOutRecordInterval
        {
            get
            {
                // Default of 5 seconds, used when the key is empty or its value is not an integer.
                int iUploadInOutRecordInterval = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("velrotix.upload.inOutRecord.interval")))
                    {
                        iUploadInOutRecordInterval = int.Parse(Config.Get("velrotix.upload.inOutRecord.interval"));
                    }
                }
                catch
                {
                   // 配置出错。
                }
                return iUploadInOutRecordInterval;
            }
        }

        /// <summary>
        /// 向平台上传过车记录超时(秒)
        /// </summary>
        public static int UploadInOutRecordTimeout
        {
            get
            {
                // The default is 10; the value read from config is in seconds.
                int iUploadInOutRecordTimeout = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("velrotix.upload.inOutRecord.timeout")))
                    {
                        iUploadInOutRecordTimeout = int.Parse(Config.Get("velrotix.upload.inOutRecord.timeout"));
                    }
                }
                catch
                {
                   // 配置出错。
                }
                // Returned in milliseconds, not seconds: the default 10 becomes 10000, and a
                // configured 30 becomes 30000.
                return iUploadInOutRecordTimeout*1000;
            }
        }
    }
}
