/*
 * Reads the MELBERIX upload settings through Config on each property access. When a key is empty
 * or unparsable, it falls back to defaults: an empty address, a 2-second retry interval and a
 * 10000 ms timeout.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.MELBERIX
{
    public class MELBERIXConfig
    {
        /// <summary>
        /// 上传车辆进出记录的服务地址
        /// </summary>
        public static string UploadParkInOutAddress
        {
            get
            {
                string address = Config.Get("melberix.upload.parkInOut.address");
                if (string.IsNullOrEmpty(address))
                {
                    address = "";
                }
                return address;
            }
        }

        /// <summary>
        /// 上传车辆进出记录的重试间隔(秒)
        /// </summary>
        public static int UploadParkInOutInterval
        {
            get
            {
                int interval = 2;
                try
                {
                    // A value that int.Parse rejects is swallowed by the empty catch, so the
                    // default of 2 stays.
                    if(!string.IsNullOrEmpty(Config.Get("melberix.upload.parkInOut.interval")))
                        interval = int.Parse(Config.Get("melberix.upload.parkInOut.interval"));
                }
                catch
                { }
                return interval;
            }
        }

        /// <summary>
        /// 上传车辆进出记录的超时时间(毫秒)
        /// </summary>
        public static int UploadParkInOutTimeout
        {
            get
            {
                int timeout = 10000;
                try
                {
                    if(!string.IsNullOrEmpty(Config.Get("melberix.upload.parkInOut.timeout")))
                        timeout = int.Parse(Config.Get("melberix.upload.parkInOut.timeout"))*1000;
                }
                catch
                { }
                return timeout;
            }
        }
    }
}
