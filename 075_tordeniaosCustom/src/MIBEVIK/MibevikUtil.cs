/*
 * Collects the helpers shared by the MIBEVIK integration: a static app user cache that is filled
 * on demand, thin lookups that resolve car, controller and device services from ObjectFactory, and
 * two ways of posting to remote servers. The cache getter raises AppListCacheUpdated whenever it
 * is read while empty, handing subscribers the live dictionary to fill. CreatePostHttpResponse
 * makes sure a MibevikRequest carries a token before it is serialized and posted, while
 * GetPostHttpResponse signs a raw JSON body through the API gateway HttpUtil. MibevikConfig turns
 * configuration keys into URLs, intervals, timeouts and credentials, each with a fallback when the
 * key is missing or unreadable.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.IO;

using tordenia.os.Util;
using System.Net;
using tordenia.os.Park.Controller;
using log4net;
using tordenia.os.Park.Car;
using tordenia.os.Pub.Device;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using tordenia.os.Custom.aliyun_api_gateway_sdk.Util;
using Newtonsoft.Json;
using tordenia.os.Custom.Valnoto;
namespace tordenia.os.Custom.MIBEVIK
{
    [DataContract]
    public class MibevikUtil
    {
        #region 事件

        /// <summary>
        /// Raised only by the AppList getter, with a null sender; anything a handler adds to the
        /// args' AppList lands in _appList itself, because the args hold that same dictionary
        /// instance.
        /// </summary>
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        /// <summary>
        /// App列表
        /// </summary>
        private static Dictionary<string, AppUserInfo> _appList = new Dictionary<string, AppUserInfo>();
       
        public static Dictionary<string, AppUserInfo> AppList
        {
            get
            {
                // The event fires on every read while the cache is empty and has subscribers, so a
                // handler that loads nothing makes it fire again on the next read; once a handler
                // adds entries in place, this same read returns them.
                if (_appList.Count == 0 && AppListCacheUpdated != null)
                {
                    AppListCacheUpdated(null, new AppListCacheUpdateEventArgs(_appList));
                }
                return _appList;
            }
            set
            {
                // Assigning null empties the current dictionary instead of storing null, so the
                // getter never returns null; anyone still holding that instance sees it cleared
                // too.
                if (value == null)
                {
                    _appList.Clear();
                }
                else
                {
                    // A non-null value replaces the instance outright, so references taken before
                    // the assignment keep pointing at the old dictionary.
                    _appList = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Resolves CarService from ObjectFactory on each call and returns its exit detail lookup
        /// for the plate; the lookups below follow the same resolve-and-delegate pattern, with no
        /// caching or error handling of their own.
        /// </summary>
        public static CarOutDetailModel GetCarInDetailModel(string carNumber)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            CarOutDetailModel carInDetailModel = carService.GetCarOutDetailByLicensePlate(carNumber);
            return carInDetailModel;
        }

        /// <summary>
        /// 获取进场车道编号
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetInControllerNo(string carNumber)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            string ctrSeqNo = carService.GetInControllerNo(carNumber);
            return ctrSeqNo;
        }

        public static string GetControllerNoName(string controllerNo)
        {
            ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
            string name = controllerService.GetFullName(controllerNo);
            return name;
        }

        public static string GetPlateColor(string carNumber)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            string plateColor = carService.GetPlateColor(carNumber);
            return plateColor;
        }

        public static string GetDiscount(string carNumber)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            return carService.GetDiscount(carNumber);
        }

        public static ControllerModel GetControllerModel(string controllerNo)
        {
            ControllerService controllerService = ObjectFactory.GetService<ControllerService>();
            ControllerModel controllerModel = controllerService.GetControllerByNo(controllerNo);
            return controllerModel;
        }
        public static DeviceModel GetDeviceModel(int deviceId)
        {
            DeviceService deviceService = ObjectFactory.GetService<DeviceService>();
            DeviceModel deviceModel = deviceService.GetDeviceByID(deviceId);
            return deviceModel;
        }

        /// <summary>
        /// Removes spaces, hyphens and colons, e.g. "12-34 56:78" becomes "12345678"; a null time
        /// throws NullReferenceException.
        /// </summary>
        public static string CreateTimestamp(string time)
        {
            return time.Replace(" ", "").Replace("-","").Replace(":","");
        }

        public static HttpWebResponse CreatePostHttpResponse(string pno, string secret, string posturl, MibevikRequest request, int timeout = 10000, string msg = "")
        {
            // A token already set on the request is used as is; only an empty one triggers a fetch
            // for pno from MibevikTokenManager.
            if (string.IsNullOrEmpty(request.Token))
            {
                MibevikTokenRespone mibevikTokenRespone = MibevikTokenManager.GetManager().GetAccessToken(pno);
                // A missing token response and a non-SUCCESS result code both log msg, the URL and
                // pno, then throw, so nothing is posted without a token.
                if (mibevikTokenRespone == null)
                {
                    Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, pno));
                    throw new Exception("无法获取token");
                }
                if (mibevikTokenRespone.ResultCode != MibevikConfig.SUCCESS)
                {
                    Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, pno));
                    throw new Exception("无法获取token: "+ mibevikTokenRespone.Message);
                }
                // Stored on the request before serialization so the token travels in the JSON
                // body; the caller's request object keeps it afterwards.
                request.Token = mibevikTokenRespone.Token;
            }

            // Serialized with ObjectFactory's formatter rather than ConvertToString, then logged
            // in full and posted as application/json with the given timeout.
            string requestText = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("{0}：{1}\r\n{2}", msg, posturl, requestText));
            return HttpHelper.CreatePostHttpResponse(posturl, requestText, timeout, "application/json");
        }

        public static string  ConvertToString(MibevikRequest request)
        {
            //重新序列化，以免将值为NULL的项也一并序列化
            var jsonSetting = new JsonSerializerSettings();
            jsonSetting.NullValueHandling = NullValueHandling.Ignore;
            // Output is a single line with no indentation.
            return JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.None, jsonSetting);
        }

        /// <summary>
        /// Same signing flow as the Valnoto helper; the timeout argument is likewise ignored in favour
        /// of 30000 ms.
        /// </summary>
        public static string GetPostHttpResponse(string postHost, string postPath, string postData, int timeout = 10000)
        {
            // App key and secret come from the shared system settings, not from MibevikConfig, so
            // this helper and the Valnoto one sign with the same credentials.
            string appKey = Config.Get("system.appKey");
            string appSecret = Config.Get("system.appSecret");

            Dictionary<string, string> headers = new Dictionary<string, string>();
            Dictionary<string, string> querys = new Dictionary<string, string>();
            Dictionary<string, string> bodys = new Dictionary<string, string>();
            List<string> signHeaderPrefixList = new List<string>();

            headers.Add("Content-Type", "application/json; charset=utf-8");
            headers.Add("Accept", "application/json; charset=utf-8");
            // Content-MD5 is the Base64 MD5 of the UTF-8 bytes of postData, so the body sent must
            // be exactly this string for the digest to match.
            headers.Add("Content-MD5", MessageDigestUtil.Base64AndMD5(Encoding.UTF8.GetBytes(postData)));
            // The whole JSON text is passed as a single body entry under an empty key.
            bodys.Add("", postData);
            // X-Ca-Timestamp is the only entry in the header prefix list handed to
            // HttpUtil.HttpPost together with the app key and secret.
            signHeaderPrefixList.Add("X-Ca-Timestamp");

            // The using block disposes the response after the body has been read; status, method
            // and headers go to the console, not to the log.
            using (var response = HttpUtil.HttpPost(postHost, postPath, appKey, appSecret, 30000, headers, querys, bodys, signHeaderPrefixList))
            {
                Console.WriteLine(response.StatusCode);
                Console.WriteLine(response.Method);
                Console.WriteLine(response.Headers);
                var st = response.GetResponseStream();
                StreamReader sr = new StreamReader(st, Encoding.GetEncoding("utf-8"));
                return sr.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// App列配置
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// App列表
        /// </summary>
        private Dictionary<string, AppUserInfo> _appList;

        /// <summary>
        /// App列表
        /// </summary>
        public Dictionary<string, AppUserInfo> AppList
        {
            get { return _appList; }
            private set { _appList = value; }
        }

        /// <summary>
        /// Keeps the reference it is given rather than a copy, which is what lets handlers of
        /// AppListCacheUpdated fill MibevikUtil's cache.
        /// </summary>
        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserInfo> appList)
        {
            this.AppList = appList;
        }
    }

    public class MibevikConfig
    {
        /// <summary>
        /// Compared against the ResultCode of token responses in CreatePostHttpResponse; any other
        /// code counts as failure there.
        /// </summary>
        public const int SUCCESS = 0;
        public const int FAILED = 1;

        /// <summary>
        /// 推送车场空车位数据URL地址
        /// </summary>
        public static string UploadHostAddress
        {
            get
            {
                // The check reads "mibevik.server" but the value returned is "Mibevik.server"; the two
                // key spellings differ only in case.
                if(!string.IsNullOrEmpty(Config.Get("mibevik.server")))
                {
                    return Config.Get("Mibevik.server");
                }
                return "http://203.0.113.14:20003/ParkingSys/";
                
            }
        }

        /// <summary>
        /// 推送车场空车位数据定时间隔（秒）
        /// </summary>
        public static int UploadParkSpaceInterval
        {
            get
            {
                // Int32.Parse throws on a missing, empty or non-numeric value, and every such case
                // falls back to 5 seconds; unlike the timeouts below, the value is not multiplied.
                try
                {
                    return Int32.Parse(Config.Get("Mibevik.upload.parkSpacr.interval"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }

        /// <summary>
        /// 推送车场入场记录定时间隔（秒）
        /// </summary>
        public static int UploadParkingEnterInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("Mibevik.upload.parkIn.interval"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }

        /// <summary>
        /// 推送车场出场记录定时间隔（秒）
        /// </summary>
        public static int UploadParkingLeaveInterval
        {
            get
            {
                try
                {
                    return Int32.Parse(Config.Get("Mibevik.upload.parkOut.interval"));
                }
                catch (Exception)
                {
                    return 5;
                }
            }
        }

        public static string ParkId
        {
            get
            {
                // Returns whatever Config.Get yields, which can be null or empty; the empty-string
                // fallback applies only when the lookup throws.
                try
                {
                    return Config.Get("system.parkID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string ParkName
        {
            get
            {
                try
                {
                    return Config.Get("system.parkName");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 初始化连接超时
        /// </summary>
        public static int LoadTimeout
        {
            get
            {
                // The setting is read in seconds and multiplied by 1000, e.g. "15" gives 15000; an
                // empty or unparsable value falls back to 10000. The three upload timeouts below
                // follow the same pattern.
                try {
                    if (!String.IsNullOrEmpty(Config.Get("Mibevik.Load.timeout"))) {
                        return Convert.ToInt32(Config.Get("Mibevik.Load.timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        /// <summary>
        /// 推送车辆入场数据连接超时
        /// </summary>
        public static int UploadParkInTimeout
        {
            get
            {
                try {
                    if (!String.IsNullOrEmpty(Config.Get("Mibevik.upload.parkIn.timeout"))) {
                        return Convert.ToInt32(Config.Get("Mibevik.upload.parkIn.timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        /// <summary>
        /// 推送车辆出场数据连接超时
        /// </summary>
        public static int UploadParkOutTimeout
        {
            get
            {
                try {
                    if (!string.IsNullOrEmpty(Config.Get("Mibevik.upload.parkOut.timeout")))
                    {
                        return Convert.ToInt32(Config.Get("Mibevik.upload.parkOut.timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        /// <summary>
        /// 推送车场空位数据连接超时
        /// </summary>
        public static int UploadParkSpaceTimeout
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Mibevik.upload.parkSpace.timeout")))
                    {
                        return Convert.ToInt32(Config.Get("Mibevik.upload.parkSpace.timeout")) * 1000;
                    }
                }
                catch { }
                return 10000;
            }
        }

        public static string Secret
        {
            get
            {
                // A configured value wins; an empty setting or a failing lookup returns the fixed
                // default string, and Pno below behaves the same way.
                try {
                    if (!String.IsNullOrEmpty(Config.Get("Mibevik.secret"))) {
                        return Config.Get("Mibevik.secret");
                    }
                }
                catch { }
                return "YOUR_MIBEVIK_SECRET";
            }
        }

        public static string Pno
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("Mibevik.pno")))
                    {
                        return Config.Get("Mibevik.pno");
                    }
                }
                catch { }
                return "YOUR_MIBEVIK_PNO";
            }
        }
    }
}
