/*
 * Reads the two real-time-space upload settings from Config on every property access. Each setting
 * falls back to a default when its key is missing or unparsable.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.EvtaLix
{
    public class EvtaLixConfig
    {
        /// <summary>
        /// A missing key also lands in the catch, via int.Parse(null) throwing, and yields 60.
        /// </summary>
        public static int UploadRealtimeCarNumInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("evtalix.upload.realtimeSpaces.interval"));
                }
                catch
                {
                    return 60;
                }
            }
        }


        ///<summary>
        ///上传实时剩余车位的请求超时时间。单位：毫秒。
        ///</summary>
        public static int UploadRealtimeCarNumTimeout
        {
            get
            {
                try
                {
                    // The configured value is in seconds and is converted to the documented
                    // milliseconds: "15" becomes 15000. A missing or bad value gives 10000.
                    return int.Parse(Config.Get("evtalix.upload.realtimeSpaces.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

    }
}
