/*
 * Supplies settings for the remote parking service from configuration. String getters return the
 * configured value, or a built-in fallback when it is null or empty. The two interval getters
 * parse an int and fall back to 10 on any failure. ReqUuid produces a new identifier on each read.
 * SUCCESS and FAIL are integer status codes.
 */
using tordenia.os.Util;
using System;
using System.Web;
using System.Web.Services;

namespace tordenia.os.Custom.Obsadex
{
    public class ObsadexConfig
    {
        public const int SUCCESS = 200;
        public const int FAIL = -1;

        public static string ServerAddress
        {
            get
            {
                // Config.Get is called twice, once for the check and once for the value, so the
                // setting is read again on each access.
                if (!string.IsNullOrEmpty(Config.Get("Obsadex.Server.Url")))
                {
                    return Config.Get("Obsadex.Server.Url");
                }
                return "https://dxapi.parking.example/";
            }
        }

        /// <summary>
        /// 接收文件的路径
        /// </summary>
        public static string FileServerAddress
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Obsadex.FileUpload.Url")))
                {
                    return Config.Get("Obsadex.FileUpload.Url");
                }
                return "http://203.0.113.10:8083/API-RESOURCE/resource/upload/uploadFiles";
            }
        }

        public static string AppKey
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Obsadex.AppKey")))
                {
                    return Config.Get("Obsadex.AppKey");
                }
                // AppKey, AppSecret and AppUuid fall back to an empty string, so an unset value is
                // not reported here.
                return "";
            }
        }

        public static string AppSecret
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Obsadex.AppSecret")))
                {
                    return Config.Get("Obsadex.AppSecret");
                }
                return "";
            }
        }

        public static string AppUuid
        {
            get
            {
                if (!string.IsNullOrEmpty(Config.Get("Obsadex.AppUuid")))
                {
                    return Config.Get("Obsadex.AppUuid");
                }
                return "";
            }
        }

        public static string ReqUuid
        {
            get
            {
                // Each read generates a new GUID, so a caller that needs the same request ID twice
                // must keep the first value.
                return Guid.NewGuid().ToString();
            }
        }

        public static int UploadParkdataInterval
        {
            get
            {
                try
                {
                    // int.Parse throws on null, non-numeric text or numbers outside Int32, and all
                    // of these return 10; an explicit 0 or a negative number is returned
                    // unchanged.
                    return int.Parse(Config.Get("Obsadex.UploadParkdata.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }

        public static int UploadFilesInterval
        {
            get
            {
                try
                {
                    return int.Parse(Config.Get("Obsadex.UploadFiles.Interval"));
                }
                catch (Exception)
                {
                    return 10;
                }
            }
        }
    }
}
