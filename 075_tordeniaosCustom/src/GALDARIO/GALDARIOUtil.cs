/*
 * Static helpers for a parking integration. Most methods get a service from ObjectFactory on each
 * call, pass it a plate number, user number, controller number or device id, and return the
 * service's answer unchanged. Other methods build signing values: a timestamp string from a
 * formatted time, three MD5 digests that differ in text encoding and output form, and a digest
 * over sorted key/value pairs. GetPostHttpResponse sends a JSON body through HttpUtil.HttpPost
 * with app credentials from configuration and returns the response text. Event arguments carrying
 * an application-user dictionary are defined alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Security.Cryptography;
using tordenia.os.Pub.Device;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Car;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using tordenia.os.Custom.aliyun_api_gateway_sdk.Util;
using System.Net;
using System.IO;

namespace tordenia.os.Custom.GALDARIO
{
    [DataContract]
    public class GaldarioUtil
    {
        /// <summary>
        /// 通过车牌获取用户名
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetUserNo(string carNumber)
        {
            // The service is looked up on every call, here and in each lookup helper below, so
            // none of them keeps state between calls.
            UserService userService = tordenia.os.Util.ObjectFactory.GetService<UserService>();
            string userNo = userService.GetUserNoByCarNumber(carNumber);
            return userNo;
        }

        /// <summary>
        /// 是否预约车辆
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string IsBookingCar(string carNumber)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            return carService.IsBookingCar(carNumber);
        }

        /// <summary>
        /// 获取入场流水
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static CarOutDetailModel GetCarInDetailModel(string carNumber)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            // 获取车辆进场记录
            CarOutDetailModel model = carService.GetCarOutDetailByLicensePlate(carNumber);
            return model;
        }

        /// <summary>
        /// 获取用戶信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public static UserModel GetUser(string userNo)
        {
            UserService userService = tordenia.os.Util.ObjectFactory.GetService<UserService>();
            UserModel model = userService.GetUser(userNo);
            return model;
        }

        /// <summary>
        /// 获取车牌颜色
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetCarColor(string carNumber)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            string color = carService.GetPlateColor(carNumber);
            return color;
        }

        /// <summary>
        /// 获取进场岗亭编号
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetInControllerNo(string carNumber)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            string inControllerNo = carService.GetInControllerNo(carNumber);
            return inControllerNo;
        }

        /// <summary>
        /// 获取车类型
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetCarType(string carNumber)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            return carService.GetCarType(carNumber);
        }

        /// <summary>
        /// 根据车牌获取离场位置（内场离场书记那编号，外场离场返回设备id）
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetOutControllerNo(string carNumber, string type)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            // The type argument is passed through unchanged, so CarService decides what the
            // returned value identifies.
            string outControllerNo = carService.GetOutControllerNo(carNumber, type);
            return outControllerNo;
        }

        /// <summary>
        /// 根据岗亭编号通宝 岗亭信息
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public static ControllerModel GetControllerModel(string controllerNo)
        {
            ControllerService service = tordenia.os.Util.ObjectFactory.GetService<ControllerService>();
            ControllerModel cModel = service.GetControllerByNo(controllerNo);
            return cModel;
        }

        /// <summary>
        /// 根据车牌获取外场入口快照
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetPhotoIn(string carNumber)
        {
            CarService carService = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            string url = carService.GetPhotoIn(carNumber);
            return url;
        }

        /// <summary>
        /// 根据设备ID获取设备信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public static DeviceModel GetDeviceModel(int deviceId)
        {
            DeviceService service = tordenia.os.Util.ObjectFactory.GetService<DeviceService>();
            // Takes a numeric device id, unlike the string keys used by the car and controller
            // lookups.
            DeviceModel deviceModel = service.GetDeviceByID(deviceId);
            return deviceModel;
        }

        /// <summary>
        /// 生成时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string CreateTimestamp(string time)
        {
            // Removes every space, hyphen and colon, so a time in the form "yyyy-MM-dd HH:mm:ss"
            // becomes the 14-digit "yyyyMMddHHmmss"; other separators such as '/' or '.' stay, and
            // a null time throws NullReferenceException.
            return time.Replace(" ", "").Replace("-", "").Replace(":", "");
        }

        /// <summary>
        /// 加密算法
        /// </summary>
        /// <param name="convertString"></param>
        /// <returns></returns>
        public static string GetStrMd5_32D(string convertString)
        {
            MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
            // BitConverter.ToString gives uppercase hex pairs joined by hyphens, such as
            // "0A-1B-..."; dropping the hyphens leaves 32 uppercase hex characters. Input bytes
            // come from Encoding.Default, so non-ASCII text hashes according to that encoding.
            string result = BitConverter.ToString(mD5CryptoServiceProvider.ComputeHash(Encoding.Default.GetBytes(convertString)));
            result = result.Replace("-", "");
            return result;
        }

        /// <summary>
        /// 加密算法
        /// </summary>
        /// <param name="inDict"></param>
        /// <param name="timeStamp"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static string GetStrMd5_32D(IDictionary<string, string> inDict, string timeStamp, string secret)
        {
            string[] keyArray = inDict.Keys.ToArray<string>();
            // Ordinal comparison sorts by character code, so uppercase comes before lowercase:
            // "Zone" sorts ahead of "area".
            Array.Sort(keyArray, new Comparison<string>(string.CompareOrdinal));

            StringBuilder builder = new StringBuilder();
            foreach (string key in keyArray)
            {
                string value = inDict[key];
                // Appends "key=value&" for each key and keeps the trailing '&', so
                // {"b":"2","a":"1"} becomes "a=1&b=2&"; a null value adds nothing after '=',
                // giving "k=&".
                builder.Append(key + "=").Append(value + "&");
            }

            // The hashed text is the secret, then the timestamp, then the sorted pairs; changing
            // this order changes the digest.
            string outMd5 = SecurityUtil.MD5Encrypt32(secret + timeStamp + builder);

            return outMd5;
        }

        // C#实现MD5摘要(Unicode编码，小写十六进制)
        public static string GetMD5(string myString)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // Encoding.Unicode is UTF-16 little-endian, so this digest differs from GetStrMd5_32D
            // for the same text, not only in letter case.
            byte[] fromData = System.Text.Encoding.Unicode.GetBytes(myString);
            byte[] targetData = md5.ComputeHash(fromData);
            string byte2String = null;

            for (int i = 0; i < targetData.Length; i++)
            {
                // Each of the 16 digest bytes becomes two lowercase hex characters, giving 32 in
                // total; the null start disappears because concatenating null with a string yields
                // the string.
                byte2String += targetData[i].ToString("x2");
            }

            return byte2String;
        }

        /// <summary>
        /// 纯MD5摘要，按默认编码返回原始字节
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string MD5Encrypt(string strText)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] buffer = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(strText));
            // Returns the 16 digest bytes decoded as text with Encoding.Default, not as hex, so
            // the result cannot be compared with the hex outputs above.
            return System.Text.Encoding.Default.GetString(buffer);
        }

        /// <summary>
        /// 发送Post请求
        /// </summary>
        /// <param name="postHost"></param>
        /// <param name="postPath"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string GetPostHttpResponse(string postHost, string postPath, string postData, int timeout = 10000)
        {
            // The app key and secret are read from configuration on every call and handed to
            // HttpUtil.HttpPost along with the headers built below.
            string appKey = Config.Get("system.appKey");
            string appSecret = Config.Get("system.appSecret");

            // headers
            Dictionary<string, string> headers = new Dictionary<string, string>();
            Dictionary<string, string> querys = new Dictionary<string, string>();
            Dictionary<string, string> bodys = new Dictionary<string, string>();
            List<string> signHeaderPrefixList = new List<string>();

            headers.Add("Content-Type", "application/json; charset=utf-8");
            headers.Add("Accept", "application/json; charset=utf-8");
            // Content-MD5 is computed over the UTF-8 bytes of postData, the same text sent as the
            // body, so the body must not change after this line.
            headers.Add("Content-MD5", MessageDigestUtil.Base64AndMD5(Encoding.UTF8.GetBytes(postData)));

            // The whole JSON body is the only entry in bodys, stored under an empty key; querys
            // stays empty.
            bodys.Add("", postData);
            signHeaderPrefixList.Add("X-Ca-Timestamp");

            // The using block disposes the response once its body has been read; status, method
            // and headers are written to the console first.
            using (HttpWebResponse httpResponse = HttpUtil.HttpPost(postHost, postPath, appKey, appSecret, 30 * 1000, headers, querys, bodys, signHeaderPrefixList))
            {
                Console.WriteLine(httpResponse.StatusCode);
                Console.WriteLine(httpResponse.Method);
                Console.WriteLine(httpResponse.Headers);
                Stream st = httpResponse.GetResponseStream();
                // The body is decoded as UTF-8 whatever charset the server declares.
                StreamReader reader = new StreamReader(st, Encoding.GetEncoding("utf-8"));
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// The setter is private, so only the constructor sets the dictionary; it stores the caller's
    /// reference, so later changes to that dictionary are visible through AppList.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        private Dictionary<string, AppUserInfo> _AppList;

        public Dictionary<string, AppUserInfo> AppList
        {
            get { return _AppList; }
            private set { _AppList = value; }
        }

        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserInfo> appList)
        {
            this.AppList = appList;
        }
    }
}
