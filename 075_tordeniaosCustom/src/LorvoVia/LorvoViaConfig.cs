/*
 * Supplies the settings for the LorvoVia integration, reading each one through Util.Config.Get on
 * every access with nothing cached. Every getter catches any exception from the read or from
 * int.Parse and returns a fixed default instead, so callers never see a configuration error.
 * Interval getters return the configured number unchanged. Four of the timeout getters multiply it
 * by 1000, but UploadFileTimeout does not. GetGuidByNo is a separate helper that overlays one
 * string onto the start of another.
 */
namespace tordenia.os.Custom.LorvoVia
{
    public class LorvoViaConfig
    {
        public static string ParklotCode
        {
            get
            {
                try
                {
                    // Whatever Get returns, including an empty string, is passed through; only an
                    // exception selects the fallback below. The other string getters behave the
                    // same way.
                    return Util.Config.Get("LorvoVia.parklotsCode");
                }
                catch
                {
                    return "300041";
                }
            }
        }

        public static string RegionName
        {
            get
            {
                try
                {
                    return Util.Config.Get("LorvoVia.regionname");
                }
                catch
                {
                    return "示例站地下停车场";
                }
            }
        }

        public static string Url
        {
            get
            {
                try
                {
                    return Util.Config.Get("LorvoVia.Server");
                }
                catch
                {
                    return "http://parking.example/dclot-threepre-srv/";
                }
            }
        }

        public static string FileUrl
        {
            get
            {
                try
                {
                    return Util.Config.Get("LorvoVia.uploadfile.server");
                    
                }
                catch
                {
                    return "http://parking.example/file-srv";
                }
            }
        }

        /// <summary>
        /// A static field rather than a constant, holding 0; LorvoViaResponse documents Code 0 as
        /// success.
        /// </summary>
        public static int STATUS_SUCCESS = 0;

        /// <summary>
        /// 上传车场数据间隔（单位：秒）
        /// </summary>
        public static int UploadParkLotInterval
        {
            get
            {
                try
                {
                    // int.Parse throws on a non-numeric, empty or out-of-range value, so for
                    // example "abc" or "" ends in the catch and yields 10.
                    return int.Parse(Util.Config.Get("LorvoVia.upload.parklot.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 上传车场通道数据间隔（单位：秒）
        /// </summary>
        public static int UploadParkLotLaneInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.parklotlane.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 上传车牌入场数据间隔（单位：秒）
        /// </summary>
        public static int UploadCarInInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.carIn.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 上传车牌出场数据间隔（单位：秒）
        /// </summary>
        public static int UploadCarOutInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.carOut.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }


        /// <summary>
        /// 上传文件数据间隔（单位：秒）
        /// </summary>
        public static int UploadFileInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.file.interval"));
                }
                catch
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// 上传车场数据超时（单位：秒）
        /// </summary>
        public static int UploadParkLotTimeout
        {
            get
            {
                try
                {
                    // Converts the configured seconds to milliseconds, so "30" gives 30000; the
                    // fallback 10000 is the same conversion applied to 10.
                    return int.Parse(Util.Config.Get("LorvoVia.upload.parklot.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传车场通道数据超时（单位：秒）
        /// </summary>
        public static int UploadParkLotLaneTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.parklotlane.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传车牌入场数据超时（单位：秒）
        /// </summary>
        public static int UploadCarInTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.carIn.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传车牌出场数据超时（单位：秒）
        /// </summary>
        public static int UploadCarOutTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("LorvoVia.upload.carOut.timeout")) * 1000;
                }
                catch
                {
                    return 10000;
                }
            }
        }

        /// <summary>
        /// 上传文件数据超时（单位：秒）
        /// </summary>
        public static int UploadFileTimeout
        {
            get
            {
                try
                {
                    // Unlike the other timeouts, there is no multiplication here: "30" returns 30
                    // and the fallback is 10.
                    return int.Parse(Util.Config.Get("LorvoVia.upload.file.timeout"));
                }
                catch
                {
                    return 10;
                }
            }
        }


        /// <summary>
        /// 通过停车场ID与停车场内的卡号、ID等拼接成guid格式
        /// </summary>
        /// <param name="parkid">卡号、ID等</param>
        /// <param name="no">停车场ID</param>
        /// <returns></returns>
        public static string GetGuidByNo(string parkid, string no)
        {
            // Returns string.Empty when either argument is null or empty; this check runs before
            // any Length access. When no is at least as long as parkid, no is returned unchanged
            // and parkid is ignored.
            if (string.IsNullOrEmpty(parkid) || string.IsNullOrEmpty(no))
                return string.Empty;
            else if (no.Length >= parkid.Length)
                return no;
            else
            {
                // In the remaining case no replaces the first no.Length characters of parkid, so
                // the result has parkid's length.
                int length = no.Length;
                // Example: parkid "ABCDEFGH" and no "12" give "12" + "CDEFGH" = "12CDEFGH".
                string guid = no + parkid.Substring(length);

                return guid;
            }
        }
    }
}
