using System;
using tordenia.os.Park;
using tordenia.os.Util;
using Config = tordenia.os.Util.Config;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// Each property calls Config.Get on every read, so no values are held in this class.
    /// </summary>
    public class ObsadexConfig
    {
        /// <summary>
        /// 请求成功
        /// </summary>
        public const int SUCCESS = 200;
        /// <summary>
        /// 请求失败
        /// </summary>
        public const int FAIL = -1;

        /// <summary>
        /// API接口地址
        /// </summary>
        public static String ServerAddress
        {  
            get
            {
                // An absent or empty Obsadex.Server.Url falls back to the default address.
                if (string.IsNullOrEmpty(Config.Get("Obsadex.Server.Url")))
                { 
                    return "https://dxapi.parking-platform.example/";
                }
                else
                {
                    return Config.Get("Obsadex.Server.Url");
                } 
            }
        }

        public static String FileServerAddress
        {

            get
            {
                if (string.IsNullOrEmpty(Config.Get("Obsadex.FileUpload.Url")))
                {
                    return "http://203.0.113.10:8083/API-RESOURCE/resource/upload/uploadFiles";
                }
                else
                {
                    return Config.Get("Obsadex.FileUpload.Url");
                }
            }
        }
        /// <summary>
        /// 秘钥ID
        /// </summary>
        public static String AppKey
        {
            get
            {
                // An unset key gives an empty string rather than null.
                if (string.IsNullOrEmpty(Config.Get("Obsadex.AppKey")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Obsadex.AppKey");
                }
            }
        }

        /// <summary>
        /// 安全密钥
        /// </summary>
        public static String AppSecret
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Obsadex.AppSecret")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Obsadex.AppSecret");
                }
            }
        }

        public static String AppUuid
        {
            get
            {
                if (string.IsNullOrEmpty(Config.Get("Obsadex.AppUuid")))
                {
                    return "";
                }
                else
                {
                    return Config.Get("Obsadex.AppUuid");
                }
            }
        }

        public static String ReqUuid
        {
            get
            {
                // A new GUID on every read; read it once per request so the logged and the sent
                // value match.
                return System.Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// 定时上送车场数据时间隔（单位：秒）
        /// </summary>
        public static int UploadParkdataInterval {
            get { 
                try
                {
                    // int.Parse throws on an absent, empty, non-numeric or out-of-range value, and
                    // all of those fall back to 10 seconds. Zero and negative values parse and are
                    // returned as is.
                    return int.Parse(Config.Get("Obsadex.UploadParkdata.Interval"));
                }
                catch (Exception e)
                { 
                    return 10; 
                } 
            }
        } 

        /// <summary>
        /// 定时上传文件时间间隔（单位：秒）
        /// </summary>
        public static int UploadFilesInterval
        {
            get
            {
                try
                {
                    // Same fallback as UploadParkdataInterval: any parse failure gives 10.
                    return int.Parse(Config.Get("Obsadex.UploadFiles.Interval"));
                }
                catch (Exception e)
                {
                    return 10;
                }
            }
        }
    }
}
