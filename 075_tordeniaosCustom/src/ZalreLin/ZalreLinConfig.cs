/*
 * Reads the settings for a remote parking-fee platform, performs DES/ECB encryption of token
 * strings, and keeps one shared access token alive for every request. ZalreLinAccessTokenManager
 * is a process-wide instance whose background thread refreshes the token shortly before it
 * expires. CreatePostHttpResponse takes the current token from that manager and decrypts it with
 * Key. It derives an MD5 Session-Key header from the result, writes the encrypted token into the
 * JSON body and posts it. GetToken builds the pass phrase that is sent with every token request,
 * and Encrypt and Decrypt must use the same Key and key-normalisation rules.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.Threading;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    public class ZalreLinConfig
    {

        /// <summary>
        /// Every getter here calls Config.Get on each access, with no caching. A throw from
        /// Config.Get yields the fallback value shown in the catch block.
        /// </summary>
        public static bool ZalreLinEnable
        {
            get
            {
                try
                {
                    return Config.Get("enjoyit.enable") == "true";
                }
                catch { return false; }
            }
        }

        public static string UserNo
        {
            get
            {
                try
                {
                    return Config.Get("enjoyit.userno");
                }
                catch { return "<enjoyit-user-no>"; }
            }
        }

        public static string Key
        {
            get
            {
                try
                {
                    return Config.Get("enjoyit.key");
                }
                catch { return ""; }
            }
        }
        public static string StoreId
        {
            get
            {
                try
                {
                    return Config.Get("enjoyit.storeid");
                }
                catch { return ""; }
            }
        }

        public static string Url
        {
            get
            {
                try
                {
                    return Config.Get("enjoyit.server.url");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 停车场数据上传间隔（单位：秒），如果"T区G台"数据上传间隔未配置，则默认值为10秒。
        /// </summary>
        public static int UploadParkLotInterval
        {
            get
            {
                try
                {
                    // The value is in seconds. A missing or non-numeric setting falls back to 10.
                    return Int32.Parse(Config.Get("LorvoVia.upload.parklot.interval"));
                }
                catch { return 10; }
            }
        }

        /// <summary>
        /// T区G台”接口超时，默认10秒（单位：毫秒）
        /// </summary>
        public static int UploadParkLotTimeout
        {
            get
            {
                try
                {
                    // The configured value is in seconds and is converted to milliseconds, so 15
                    // becomes 15000. A parse failure yields 10000.
                    return Int32.Parse(Config.Get("LorvoVia.upload.parklot.timeout")) * 1000;
                }
                catch { return 10 * 1000; }
            }
        }


        /// <summary>
        /// 微信查询金额或者优惠券兑换或优惠券增加调用,带Session-Key请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="type">true查询，false优惠券兑换</param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, bool type, int timeout = 10000)
        {
            string uncEnjoyitJsonFeature = "";
            // The shared manager is started on first use. Its cached token is returned if it looks
            // valid; otherwise a new one is fetched synchronously.
            ZalreLinAccessToken accessToken = ZalreLinAccessTokenManager.GetManager().GetAccessToken();
            if (accessToken == null)
            {
                throw new Exception("无法获取昂捷服务平台的token,token为null");
            }
            // A token object with empty data or a reported error stops the request here. The
            // server's exception message is appended when one is present.
            if (string.IsNullOrEmpty(((ZalreLinAccessToken)accessToken).ObjectData) || accessToken.HasException)
            {
                throw new Exception("无法获取昂捷服务平台的token" + (((ZalreLinAccessToken)accessToken).Exception == null ? "" : ((ZalreLinAccessToken)accessToken).Exception.Message));
            }
            // ObjectData is the encrypted token. Decrypting it with Key yields the plain token
            // text, which is used only for the Session-Key hash.
            string decryptString = ZalreLinConfig.Decrypt(((ZalreLinAccessToken)accessToken).ObjectData, ZalreLinConfig.Key);
            if (string.IsNullOrEmpty(decryptString))
            {
                throw new Exception(string.Format("DES解密返回的令牌密文失败，令牌明文为空。【令牌密文】：{0}",
                    ((ZalreLinAccessToken)accessToken).ObjectData));
            }
            // The hash is computed here, before the request body below is built. It therefore
            // covers the decrypted token joined with whatever uncEnjoyitJsonFeature holds at this
            // step.
            string v2 = decryptString + uncEnjoyitJsonFeature;
            string s = SecurityUtil.MD5Encrypt32(v2);
            Logger.GetRoot().Info("组装Session-Key数据完成");

            // type decides which request wrapper postData is parsed into: true for a fee query,
            // false for a fee remission. In both cases the still-encrypted token is written into
            // Token and the wrapper is serialized again as the body.
            if (type)
            {
                ZalreLinRequestWrapper<ZalreLinParkFeeQueryRequest> requestJson = ObjectFactory.JsonDeserialize<ZalreLinRequestWrapper<ZalreLinParkFeeQueryRequest>>(postData);
                requestJson.Token = accessToken.ObjectData;
                uncEnjoyitJsonFeature = ObjectFactory.JsonSerialize(requestJson);
            }
            else
            {
                ZalreLinRequestWrapper<ZalreLinParkFeeRemissRequest> requestJson = ObjectFactory.JsonDeserialize<ZalreLinRequestWrapper<ZalreLinParkFeeRemissRequest>>(postData);
                requestJson.Token = accessToken.ObjectData;
                uncEnjoyitJsonFeature = ObjectFactory.JsonSerialize(requestJson);
            }


            WebHeaderCollection webHeader = new WebHeaderCollection();
            // The Session-Key header is the only custom header added. The body is posted as
            // application/json with the caller's timeout in milliseconds.
            webHeader.Add("Session-Key", s);
            Logger.GetRoot().Info(string.Format("请求参数{0}", uncEnjoyitJsonFeature));
            return HttpHelper.CreatePostHttpResponse(posturl, uncEnjoyitJsonFeature, timeout, "application/json", null, null, webHeader, null);
        }



        /// <summary>
        /// 获取口令，每次请求令牌之前访问一次。
        /// </summary>
        public static string GetToken()
        {
            string t = "";
            try
            {
                // The random prefix is joined to UserNo before encryption, so the pass phrase sent
                // on each token request differs from call to call.
                String random = ObjectFactory.GenerateRandomNumbers(8);
                t = Encrypt(random + ZalreLinConfig.UserNo, ZalreLinConfig.Key);
                Logger.GetRoot().Info(string.Format("【获取口令】userno={0}", ZalreLinConfig.UserNo));
            }
            catch (Exception e)
            {
                throw new Exception("获取口令失败：" + e.Message);
            }
            return t;
        }




        /// <summary>
        /// DES加密字符串  
        /// Mode=ECB,Padding=Zero
        /// </summary>
        /// <param name="encryptString">待加密的字符串</param>
        /// <param name="sKey">加密密钥</param>
        /// <returns>加密成功返回加密后的字符串，失败返回空串</returns>
        public static string Encrypt(string encryptString, string sKey)
        {
            string result = "";
            try
            {
                string miyao;
                // The DES key must be exactly 8 characters. Shorter keys are right-padded with '0'
                // and longer ones are cut off, so "abc" becomes "abc00000" and "abcdefghij"
                // becomes "abcdefgh".
                if (!(sKey.Length > 8))
                {
                    miyao = sKey.PadRight(8, '0');
                }
                else
                {
                    miyao = sKey.Substring(0, 8);
                }

                // Encoding.Default is the system code page, so both peers must agree on it for
                // non-ASCII text. The IV is set to the key but has no effect in ECB mode.
                byte[] key = Encoding.Default.GetBytes(miyao);
                byte[] iv = key;
                byte[] inputByteArray = Encoding.Default.GetBytes(encryptString);

                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Mode = CipherMode.ECB;
                // Zero padding fills the last 8-byte block with 0x00 bytes. That is why Decrypt
                // trims trailing NUL characters from its result.
                provider.Padding = PaddingMode.Zeros;

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, provider.CreateEncryptor(key, iv), CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                byte[] arr = ms.ToArray();
                result = Convert.ToBase64String(arr);

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("DES加密失败", ex);
            }
            return result;
        }
        /// <summary>
        /// DES解密字符串
        /// Mode=ECB,Padding=Zero
        /// </summary>
        /// <param name="decryptString">待解密的字符串</param>
        /// <param name="sKey">解密密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string decryptString, string sKey)
        {
            string miyao;
            if (!(sKey.Length > 8))
            {
                miyao = sKey.PadRight(8, '0');
            }
            else
            {
                miyao = sKey.Substring(0, 8);
            }

            byte[] key = Encoding.Default.GetBytes(miyao);
            byte[] iv = key;

            // Unlike Encrypt, this method catches nothing. Invalid Base64 or a wrong key length
            // makes the exception propagate to the caller.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);

            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            provider.Mode = CipherMode.ECB;
            provider.Padding = PaddingMode.Zeros;

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, provider.CreateDecryptor(key, iv), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            // Trimming '\0' removes the zero padding. It would also strip any NUL characters that
            // really ended the original text.
            return Encoding.Default.GetString(ms.ToArray()).TrimEnd('\0');
        }

        public static String FAILE = "004";

    }

    /// <summary>
    /// 与昂捷服务平台交换数据时使用同一个AccessToken。此类用于在本系统中自动管理AccessToken，
    /// 自动获取和刷新AccessToken。
    /// </summary>
    [DataContract()]
    public class ZalreLinAccessTokenManager
    {

        /// <summary>
        /// _isRunning keeps the Manage loop alive, and GetManager uses it to decide whether to
        /// build a new instance. Stop clears it from outside the loop's thread.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// This is the local time at which the current token is considered expired. It is set only
        /// after a successful fetch in Start or Refresh.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        private int? _validTime = null;
        private Object _lockObject = new Object();
        private ZalreLinAccessToken _accessToken;
        private ZalreLinAccessToken AccessToken
        {
            get { return _accessToken; }
            set { _accessToken = value; }
        }

        /// <summary>
        /// 在过期前的多少秒刷新AccessToken
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    try
                    {
                        // The setting is read once and then cached for the life of the instance. A
                        // missing or invalid setting gives 60 seconds.
                        _aheadOfTimeOnRefreshAccessToken = Int32.Parse(Config.Get("enjoyit.accessToken.aheadOfTimeOnRefresh"));
                    }
                    catch (Exception) { _aheadOfTimeOnRefreshAccessToken = 60; }
                }
                return (int)_aheadOfTimeOnRefreshAccessToken;
            }
        }

        /// <summary>
        /// AccessToken的有效时间（单位：秒）。缺省30天。
        /// </summary>
        public int ValidTime
        {
            get
            {
                if (!_validTime.HasValue)
                {
                    // The default of 30 days is 2,592,000 seconds. It is assigned before the try
                    // block, so an empty or unparsable setting leaves the default in place.
                    _validTime = 30 * 24 * 60 * 60;
                    try
                    {
                        if (!String.IsNullOrEmpty(Config.Get("enjoyit.accessToken.validTime")))
                        {
                            _validTime = Int32.Parse(Config.Get("enjoyit.accessToken.validTime"));

                        }
                    }
                    catch (Exception) { }
                }
                return (int)_validTime;
            }
        }

        private ZalreLinAccessTokenManager()
        {
        }

        /// <summary>
        /// 一个AccessToken管理员的实例。如果当前实例已经停止，将启动新的实例。
        /// </summary>
        /// <returns></returns>
        private static ZalreLinAccessTokenManager _accessTokenManager = null;
        /// <summary>
        /// A stopped or never-created manager is replaced by a new instance, which is started at
        /// once. A failed start leaves _isRunning false, so the next call creates yet another
        /// instance and retries.
        /// </summary>
        public static ZalreLinAccessTokenManager GetManager()
        {
            if (_accessTokenManager == null || !_accessTokenManager._isRunning)
            {
                _accessTokenManager = new ZalreLinAccessTokenManager();
                lock (_accessTokenManager)
                {
                    _accessTokenManager.Start();
                }
            }
            return _accessTokenManager;
        }

        private void Start()
        {
            if (AccessToken == null)
            {
                try
                {//增加【刷新获取access token时出现错误。】和保存_expireTime的代码这两行代码，是为了可以使用调用Refresh()一样的代码
                    DateTime exp = DateTime.Now;
                    // The time is taken before the network call, so the expiry is counted from
                    // when the request began. With ValidTime 2,592,000 and ahead 60, a refresh
                    // starts 60 seconds before 30 days have passed.
                    this.GetAllAccessToken();
                    if (AccessToken != null)
                    {
                        _expireTime = exp.AddSeconds(this.ValidTime);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，昂捷服务平台的access_token管理员无法启动。", ex);
                    // Returning here leaves _isRunning false and starts no background thread. The
                    // manager therefore counts as stopped to GetManager.
                    return;
                }
            }
            // The background thread keeps the process from waiting on it at exit. It runs until
            // _isRunning becomes false.
            _isRunning = true;
            Thread manage = new Thread(new ThreadStart(Manage)) { IsBackground = true };
            manage.Start();
            Logger.GetRoot().Info("昂捷服务平台的access_token管理员已启动。");
        }

        /// <summary>
        /// 刷新AccessToken
        /// </summary>
        public void Refresh()
        {
            try
            {
                // _lockObject serialises refreshes on this instance. A failed refresh is only
                // logged, so the old token and expiry stay in place and the loop retries 500 ms
                // later.
                lock (_lockObject)
                {
                    DateTime exp = DateTime.Now;
                    this.GetAllAccessToken();
                    if (AccessToken != null)
                    {
                        _expireTime = exp.AddSeconds(this.ValidTime);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("刷新昂捷服务平台的access token时出现错误。", ex);
            }
        }

        /// <summary>
        /// 停止一个管理员。
        /// </summary>
        public static void Stop()
        {
            if (_accessTokenManager == null)
            {
                return;
            }
            Logger.GetRoot().Info("昂捷服务平台的access_token管理员正在停止中......");
            // Only the flag is cleared. The Manage loop notices within one 500 ms sleep and exits,
            // and the next GetManager call builds a fresh manager.
            _accessTokenManager._isRunning = false;

        }

        /// <summary>
        /// A token counts as usable only when it exists, reports no error and has data. Any other
        /// state triggers an immediate synchronous fetch on the caller's thread.
        /// </summary>
        public ZalreLinAccessToken GetAccessToken()
        {
            if (AccessToken != null
                && !AccessToken.HasException
                && AccessToken.Exception == null
                && AccessToken.ObjectData != null)
            {
                return AccessToken;
            }
            else
                return UpdateAccessToken();
        }
        /// <summary>
        /// 更改Token
        /// </summary>
        /// <returns></returns>
        public ZalreLinAccessToken UpdateAccessToken()
        {
            // This replaces the cached token but leaves _expireTime unchanged. The background
            // schedule therefore still follows the last Refresh or Start.
            AccessToken = GetAccessToken(ZalreLinConfig.GetToken());
            return AccessToken;
        }


        private void Manage()
        {
            while (_isRunning)
            {
                Thread.Sleep(500);
                // The loop polls twice a second. It refreshes when there is no token, or when the
                // current time has reached _expireTime minus AheadOfTimeOnRefreshAccessToken
                // seconds.
                if (AccessToken == null || DateTime.Now >= _expireTime.AddSeconds(-(AheadOfTimeOnRefreshAccessToken)))
                {
                    Refresh();
                }
            }
            Logger.GetRoot().Info("昂捷服务平台的access_token管理员已停止。");
        }

        private void GetAllAccessToken()
        {
            // ZalreLinConfig.GetToken is called outside any try block here, so its exception
            // reaches Start or Refresh, which log it.
            AccessToken = GetAccessToken(ZalreLinConfig.GetToken());
        }

        /// <summary>
        /// This method always returns a token object. Network or parse failures are logged and
        /// leave its fields unset, so callers must check ObjectData, HasException and Exception
        /// themselves.
        /// </summary>
        private ZalreLinAccessToken GetAccessToken(String token)
        {
            string url = ZalreLinConfig.Url;
            ZalreLinAccessToken accessToken = new ZalreLinAccessToken();
            try
            {
                ZalreLinAccessTokenRequest requestJson = new ZalreLinAccessTokenRequest();
                requestJson.Token = ZalreLinConfig.GetToken();
                string requestStr = ObjectFactory.JsonSerialize(requestJson);


                Logger.GetRoot().Info(String.Format("准备在昂捷服务平台中获取access token,请求URL:{0},报文：{1}", url, requestStr));
                HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, requestStr, 10 * 1000, "application/json", null, null, null, Encoding.UTF8);
                string resultText = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("获取昂捷服务平台的access token：" + resultText);
                ZalreLinResponseWrapper<string> resultJson = ObjectFactory.JsonDeserialize<ZalreLinResponseWrapper<string>>(resultText);
                // The server's error fields are copied as they are, so a rejection shows up as
                // HasException or Exception on the returned token.
                accessToken.ObjectData = resultJson.ObjectData;
                accessToken.Exception = resultJson.Exception;
                accessToken.HasException = resultJson.HasException;

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取昂捷服务平台的access token时出现错误。", ex);
            }
            return accessToken;
        }


        /// <summary>
        /// This calls the static Stop, which stops whichever manager _accessTokenManager currently
        /// holds.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
