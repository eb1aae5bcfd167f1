/*
 * Static helpers for the SzZhtc integration. AppList keeps a shared dictionary of app credentials
 * and asks event subscribers to fill it whenever it is empty. CreatePostHttpResponse sends an
 * authorized JSON POST with a token fetched per user. HttpPostData sends one file plus text fields
 * as multipart form data and returns the reply text. HMAC_SM3 signs text, and GetPlateColor turns
 * a colour word into a code. The remaining methods fetch car and controller records from services
 * resolved through ObjectFactory, or build an id by padding a number with a park id.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using tordenia.os.Util;

using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using System.Collections.Generic;
using System;
using System.Collections.Specialized;

using tordenia.os.Pub.Sync;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Parameters;

namespace tordenia.os.Custom.SzZhtc {
    public class SzZhtcUtil {
        /// <summary>
        /// This one instance is handed to AppListCacheUpdated handlers. Filling it in place
        /// therefore updates the cache without the setter.
        /// </summary>
        private static Dictionary<string, SzZhtcAppInfo> _appList = new Dictionary<string, SzZhtcAppInfo>();

        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;
        
        public static Dictionary<string, SzZhtcAppInfo> AppList {
            get {
                // Whenever the cache is empty and a handler is subscribed, the event fires with a
                // null sender on this read. If the handlers add nothing, it fires again on the
                // next read.
                if (_appList.Count == 0 && AppListCacheUpdated != null) {
                    AppListCacheUpdated(null, new AppListCacheUpdateEventArgs(_appList));
                }
                return _appList;   
            }
            set {
                // A null value clears the existing dictionary in place. Any other value replaces
                // the reference, and later reads then return that dictionary.
                if (value == null) {
                    _appList.Clear();
                }
                else {
                    _appList = value;
                }
            }
        }
        
        /// <summary>
        /// 身份验证请求
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string userId, string posturl, string data, int timeout = 10000, string msg = "") {

            // The token is looked up for the given userId on every call. If no token or no token
            // data comes back, msg and the URL are logged and an exception is thrown before any
            // request is sent.
            SzZhtcToken token = SzZhtcAccessTokenManager.GetManager().GetAccessToken(userId);
            if (token == null || token.Data == null || !token.Data.Any()) {
                Logger.GetRoot().Info($"{msg}：{posturl}");
                throw new Exception("无法获取token");
            }
            
            WebHeaderCollection webHeaderCollection = new WebHeaderCollection();
            // Only the first token entry is used. The "encrypted" header is always sent as "1",
            // and the body is passed on unchanged with a JSON content type.
            webHeaderCollection.Add("Authorization", token.Data[0].AccessToken);
            webHeaderCollection.Add("encrypted", "1");
            return HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/json", null, null, webHeaderCollection);
        }

        /// <summary>
        /// 发送http请求
        /// POST形式
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="timeOut">超时时间</param>
        /// <param name="fileKeyName">文件头</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="stringDict">文本参数</param>
        /// <returns></returns>
        public static string HttpPostData(string url, int timeOut, string fileKeyName, string filePath, NameValueCollection stringDict) {
            // The whole body is assembled in memory first: an opening boundary, the file part, one
            // part per text field, then the closing boundary. Only after that is the request
            // stream opened. stringDict must not be null because its keys are iterated.
            string responseContent;
            var memStream = new MemoryStream();
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            //边界符
            var boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
            //边界符
            var beginBoundary = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
            //最后的结束符
            var endBoundary = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");

            //设置属性
            webRequest.Method = "POST";
            webRequest.Timeout = timeOut;
            webRequest.ContentType = "multipart/form-data; boundary=" + boundary;

            //写入文件
            const string filePartHeader =
                "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
                "Content-Type: application/octet-stream\r\n\r\n";
            // The part name is always "file". fileKeyName becomes the filename attribute, while
            // the file content is read from filePath.
            var header = string.Format(filePartHeader, "file", fileKeyName);
            var headerbytes = Encoding.UTF8.GetBytes(header);

            memStream.Write(beginBoundary, 0, beginBoundary.Length);
            memStream.Write(headerbytes, 0, headerbytes.Length);

            var buffer = new byte[1024];
            int bytesRead;

            var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try {
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0) {
                    memStream.Write(buffer, 0, bytesRead);
                }
            } finally {
                fileStream.Close();
            }
            
            //写入字符串的Key
            const string stringKeyHeader = "\r\n--" + "{0}" +
                                     "\r\n" +
                                     "Content-Disposition: form-data; name=\"{1}\"" +
                                     "\r\n\r\n" +
                                     "{2}" +
                                     "\r\n";

            // Each text field begins with a CRLF and its own boundary line, which also closes the
            // part written before it.
            foreach (var formitem in from string key in stringDict.Keys 
                let formitemString =  string.Format(stringKeyHeader, boundary, key, stringDict[key])
                select Encoding.UTF8.GetBytes(formitemString)
            ) {
                memStream.Write(formitem, 0, formitem.Length);
            }

            memStream.Write(endBoundary, 0, endBoundary.Length);
            // ContentLength has to be set before GetRequestStream, which is why the body is
            // buffered in full first.
            webRequest.ContentLength = memStream.Length;

            var requestStream = webRequest.GetRequestStream();

            memStream.Position = 0;
            var tempBuffer = new byte[memStream.Length];
            memStream.Read(tempBuffer, 0, tempBuffer.Length);
            memStream.Close();

            try {
                requestStream.Write(tempBuffer, 0, tempBuffer.Length);
            } finally {
                requestStream.Close();
            }
            //发送数据包
            var httpWebResponse = (HttpWebResponse)webRequest.GetResponse();

            try {
                using (var httpStreamReader = new StreamReader(httpWebResponse.GetResponseStream(),
                    System.Text.Encoding.GetEncoding("utf-8"))) {
                    responseContent = httpStreamReader.ReadToEnd();
                }
            } finally {
                httpWebResponse.Close();
            }
            webRequest.Abort();

            return responseContent;
        }
        
        /// <summary>
        /// Computes an HMAC over the SM3 digest with UTF-8 key and data and returns the tag in
        /// Base64. SM3 gives 32 bytes, so the result is 44 characters. Any exception is logged and
        /// turned into an empty string.
        /// </summary>
        public static string HMAC_SM3(string key, string data) {
            try
            {
                byte[] byteData = Encoding.UTF8.GetBytes(data);
                byte[] byteKey = Encoding.UTF8.GetBytes(key);
                SM3Digest sm3 = new SM3Digest();
                HMac mac = new HMac(sm3);
                mac.Init(new KeyParameter(byteKey));
                mac.BlockUpdate(byteData, 0, byteData.Length);
                byte[] @sbyte = new byte[mac.GetMacSize()];
                mac.DoFinal(@sbyte, 0);
                return Convert.ToBase64String(@sbyte);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("国密SM3加密失败" + e.Message);
                return "";
            }
        }
        
        /// <summary>
        /// 车牌颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetPlateColor(string color)
        {
            // Matches single colour characters. "黄" gives 5, "白" 1, "黑" 3 and "绿" 6. "蓝", null and
            // any other text give 7.
            var intColor = 7;
            switch (color)
            {
                case "蓝":
                    intColor = 7;
                    break;
                case "黄":
                    intColor = 5;
                    break;
                case "白":
                    intColor = 1;
                    break;
                case "黑":
                    intColor = 3;
                    break;
                case "绿":
                    intColor = 6;
                    break;
                default:
                    intColor = 7;
                    break;
            }

            return intColor;
        }
        
        /// <summary>
        /// Returns the out-detail record that CarService finds for the plate, passing whatever the
        /// service returns straight back.
        /// </summary>
        public static CarOutDetailModel GetCarInDetailModel(string carNumber) {
            var service = ObjectFactory.GetService<CarService>();
            var model = service.GetCarOutDetailByLicensePlate(carNumber);
            return model;
        }

        public static ControllerModel GetControllerModel(string controllerNo)
        {
            var service = ObjectFactory.GetService<ControllerService>();
            var model = service.GetControllerByNo(controllerNo);
            return model;
        }

        /// <summary>
        /// Overwrites the front of parkid with no. For example, parkid "ABCDEFGH" and no "123" give
        /// "123DEFGH". If no is as long as parkid or longer, it is returned unchanged, and an empty
        /// or null input gives string.Empty.
        /// </summary>
        public static string GetGuidByNo(string parkid, string no)
        {
            if (string.IsNullOrEmpty(parkid) || string.IsNullOrEmpty(no))
                return string.Empty;
            if (no.Length >= parkid.Length)
                return no;
            int noLength = no.Length;
            string str = no + parkid.Substring(noLength);
            return str;
        }
    }
}
