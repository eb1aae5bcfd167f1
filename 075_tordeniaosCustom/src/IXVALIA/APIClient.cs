/*
 * Sends signed JSON POSTs to a configured API. The credentials and base address are read from
 * Config on each property access, and a single shared instance is handed out by GetInstance only
 * after one of the Init overloads has created it. Post signs each request with an MD5 of the
 * public key, timestamp, body and private key, and sends the signature fields alongside the body.
 */
using tordenia.os.Util;
using System;
using System.Collections;

namespace tordenia.os.Custom.IXVALIA
{
    public class APIClient
    {
        private static string AppID
        {
            set { }
            // The getter rereads configuration each time, so a config change applies on the next
            // Post; assigning to this property has no effect.
            get { return Config.Get("czxy.aip.appId"); }
        }

        private static string PublicKey
        {
            set { }
            get { return Config.Get("czxy.aip.publicKey"); }
        }

        private static string PrivateKey
        {
            set { }
            get { return Config.Get("czxy.aip.privateKey"); }
        }

        private static string APIUrl
        {
            set { }
            get { return Config.Get("czxy.aip.address"); }
        }

        #region 单例模式

        private static APIClient _instance;

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static APIClient GetInstance
        {
            get
            {
                // Throws until Init has run; each Init call replaces _instance with a new object.
                if (_instance == null)
                {
                    throw new Exception("请先执行APIClient.Init初始化方法");
                }
                return _instance;
            }
        }

        private APIClient()
        {
        }

        private APIClient(string appID, string publicKey, string privateKey, string apiUrl)
        {
            AppID = appID;
            PublicKey = publicKey;
            PrivateKey = privateKey;
            APIUrl = apiUrl;
        }

        #endregion 单例模式结束

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="appID"></param>
        /// <param name="privateKey"></param>
        /// <param name="apiUrl"></param>
        /// <returns></returns>
        public static APIClient Init(string appID, string publicKey, string privateKey, string apiUrl = "https://openapi10.mallcoo.cn/")
        {
            _instance = new APIClient();
            return GetInstance;
        }

        public static APIClient Init(string apiUrl = "https://openapi10.mallcoo.cn/")
        {
            _instance = new APIClient();
            return GetInstance;
        }

        /// <summary>
        /// 发送POST请求
        /// </summary>
        /// <param name="APIName">API接口名称</param>
        /// <param name="JsonData">JSON格式数据</param>
        /// <returns></returns>
        public string Post(string APIName, string JsonData)
        {
            // Local time as 14 digits; the same string goes into both the signed text and the
            // TimeStamp field, so the two must match.
            string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            string signString = "{publicKey:" + PublicKey + ",timeStamp:" + timeStamp + ",data:" + JsonData + ",privateKey:" + PrivateKey + "}";
            string sign = EncryptHelper.MD5EncryptTo16(signString);
            // Only the public values and the sign are sent here; the private key enters the hash
            // only.
            Hashtable content = new Hashtable();
            content.Add("AppID", AppID);
            content.Add("TimeStamp", timeStamp);
            content.Add("PublicKey", PublicKey);
            content.Add("Sign", sign);
            // Plain concatenation, so APIUrl has to end with '/' or APIName has to start with it.
            var url = APIUrl + APIName;
            string postResult = tordenia.os.Util.CaCenter.PostHttpResponse.PostHttpResponseJson(url, JsonData, content);
            return postResult;
        }
    }
}
