/*
 * Wraps the Baidu services this system uses. It reads endpoint addresses and timeouts from Config,
 * falling back to built-in values. It turns encryption and decryption into calls to a separate
 * Java proxy over a raw TCP socket. It also runs the OAuth authorization-code flow against the
 * Baidu open platform. Encrypt and Decrypt share RequestJavaProxy, which returns null on any
 * failure so that each caller can raise its own error. The public GetBaiduUserInfo drives the
 * OAuth chain: it exchanges the code for a token, then uses that token to fetch the user, and
 * stops at the first step that reports an error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Baidu
{
    /// <summary>
    /// 百度地图服务实用类
    /// </summary>
    public class BaiduMapUtil
    {
        #region 配置项

        /// <summary>
        /// 推送预约订单到百度平台的地址(get)
        /// </summary>
        public static String PushParkBookingOrderAddress
        {
            get
            {
                // The configured value wins when present; an empty or missing key falls back to
                // the built-in address, which is returned as is with no trailing-slash trimming.
                String address = Config.Get("BaiduMap.PushParkBookingOrder.address");
                if (String.IsNullOrEmpty(address))
                {
                    address = "https://parking.baidu.com/dev/offline/parking/api/park/syncreserve";
                }
                return address;
            }
        }

        /// <summary>
        /// 百度开放平台(OAuth)的地址
        /// </summary>
        public static String OpenApiAddress
        {
            get
            {
                String address = Config.Get("BaiduMap.OpenApi.address");
                // A trailing slash is trimmed because callers append paths that start with '/', so
                // a configured value ending in '/' still yields a single slash in the joined URL.
                return String.IsNullOrEmpty(address) ? "https://openapi.baidu.com" : address.TrimEnd('/');
            }
        }

        /// <summary>
        /// 获取百度授权access_token的超时时间(毫秒)
        /// </summary>
        public static int GetBaiduAccessTokenTimeout
        {
            get
            {
                // The config value is read as seconds and scaled to milliseconds at the end: no
                // value gives 10 * 1000 = 10000, "25" gives 25000, and a value int.Parse rejects
                // is swallowed by the empty catch so the default 10 stays.
                int timeout = 10;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("BaiduMap.GetBaiduAccessToken.timeout")))
                    {
                        timeout = int.Parse(Config.Get("BaiduMap.GetBaiduAccessToken.timeout"));
                    }
                }
                catch
                {
                }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 获取百度授权用户信息的超时时间(毫秒)
        /// </summary>
        public static int GetBaiduUserInfoTimeout
        {
            get
            {
                // Same seconds-to-milliseconds rule as the access-token timeout, read from its own
                // key; the private GetBaiduUserInfo passes it to the HTTP request.
                int timeout = 10;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("BaiduMap.GetBaiduUserInfo.timeout")))
                    {
                        timeout = int.Parse(Config.Get("BaiduMap.GetBaiduUserInfo.timeout"));
                    }
                }
                catch
                {
                }
                return timeout * 1000;
            }
        }

        /// <summary>
        /// 推送预约停车订单到百度平台的时间(毫秒)
        /// </summary>
        public static int PushParkBookingOrderTimeout
        {
            get
            {
                // Same rule again, read from its own key, with the same default of 10 seconds, or
                // 10000 milliseconds.
                int timeout = 10;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("BaiduMap.PushParkBookingOrder.timeout")))
                    {
                        timeout = int.Parse(Config.Get("BaiduMap.PushParkBookingOrder.timeout"));
                    }
                }
                catch
                {
                }
                return timeout * 1000;
            }
        }

        #endregion

        #region 加解密实用类

        /// <summary>
        /// 数据加密
        /// </summary>
        /// <param name="data">待加密的数据</param>
        /// <param name="key">密钥</param>
        /// <returns>加密后的数据</returns>
        public static string Encrypt(string data, string key)
        {
            // Both arguments are checked before any network work, so empty input fails fast
            // without contacting the proxy.
            if (String.IsNullOrEmpty(data))
            {
                throw new Exception("待加密数据为空");
            }
            if (String.IsNullOrEmpty(key))
            {
                throw new Exception("密钥为空");
            }
            String encodeStr = "";
            // The proxy expects an object with "data" and "key", and RequestJavaProxy wraps it
            // once more. For data "abc" and key "k" the sent text therefore ends with
            // encrypt:{"data":{"data":"abc","key":"k"}}.
            JObject requestData = new JObject();
            requestData["data"] = data;
            requestData["key"] = key;
            JObject resultObj = RequestJavaProxy(requestData, "encrypt", "请求数据加密");
            // A null result means the socket exchange or the JSON parse failed, since
            // RequestJavaProxy logs and swallows those errors instead of throwing.
            if (resultObj == null)
            {
                throw new Exception("请求数据无法加密，请检查JAVA代理服务器是否已启动");
            }
            // The status token is compared as text with "True", the string form of true; any other
            // status leaves the result as the empty string instead of throwing.
            if (resultObj["status"].ToString() == true.ToString())
            {
                // The proxy's output is read from data.sign in the reply.
                encodeStr = resultObj["data"]["sign"].ToString();
            }
            return encodeStr;
        }

        /// <summary>
        /// 数据解密
        /// </summary>
        /// <param name="decodeData">待解密的数据</param>
        /// <param name="key">密钥</param>
        /// <returns>解密后的数据</returns>
        public static string Decrypt(string decodeData, string key)
        {
            if (String.IsNullOrEmpty(decodeData))
            {
                throw new Exception("加密数据为空");
            }
            if (String.IsNullOrEmpty(key))
            {
                throw new Exception("密钥为空");
            }
            String decodeStr = "";
            JObject requestData = new JObject();
            requestData["data"] = decodeData;
            requestData["key"] = key;
            // Mirrors Encrypt with the "decrypt" action: same request shape, same null check. The
            // output is also read from data.sign, and an empty string is returned when status is
            // not "True".
            JObject resultObj = RequestJavaProxy(requestData, "decrypt", "请求数据解密");
            if (resultObj == null)
            {
                throw new Exception("请求数据无法解密，请检查JAVA代理服务器是否已启动");
            }
            if (resultObj["status"].ToString() == true.ToString())
            {
                decodeStr = resultObj["data"]["sign"].ToString();
            }
            return decodeStr;
        }

        /// <summary>
        /// JAVA代理服务
        /// </summary>
        /// <param name="data">JSON类型的数据对象</param>
        /// <param name="requestName">请求动作名称，如encrypt|decrypt</param>
        /// <param name="requestDesc">请求动作描述</param>
        /// <returns>请求响应对象</returns>
        private static JObject RequestJavaProxy(JObject data, String requestName, String requestDesc)
        {
            // jobj stays null unless every step through the final parse succeeds, and that null is
            // the only failure signal callers get.
            JObject jobj = null;
            try
            {
                IPAddress ip = IPAddress.Parse(Config.JavaProxyIP); //获取服务器IP
                IPEndPoint ipPoint = new IPEndPoint(ip, Config.JavaProxyPort); //连接对象
                Socket socketRequest = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //创建socket实例
                socketRequest.Connect(ipPoint);
                JObject messageData = new JObject();
                messageData["data"] = data;
                // The request is one line of the form "<Java class>|<action>:<JSON>", with
                // Formatting.None keeping the JSON free of line breaks.
                string request = string.Format(
                    "cn.tordenia.javaproxy.baidu.BaiduProxy|{0}:{1}", requestName, messageData.ToString(Newtonsoft.Json.Formatting.None));
                //发送请求
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送百度平台{0}的请求: {1}", requestDesc, requestName));
                // The text is encoded as GB2312 before sending, so the proxy must decode with the
                // same code page.
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(request);
                socketRequest.Send(bytes);
                //获取服务器返回消息
                byte[] buffer = new byte[4096];
                // Receives in 4096-byte chunks until the accumulated reply is a complete JSON
                // object or the proxy closes the connection.
                string message = tordenia.UmsService.JavaProxyReply.Receive(socketRequest, buffer);
                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取百度平台{0}的应答: {1}", requestDesc, message));
                // The socket is closed once the reply is received, and the parse runs afterwards,
                // so a malformed reply still throws into the catch and yields null.
                socketRequest.Close(); //关闭
                jobj = JObject.Parse(message);
            }
            catch (Exception ex)
            {
                // Every exception, from parsing the proxy IP to parsing the reply, ends here and
                // is logged with the action description.
                Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送百度平台{0}的请求时出现错误。", requestDesc), ex);
            }
            return jobj;
        }
        
        #endregion

        #region 百度OAuth认证相关

        /// <summary>
        /// 获取百度用户授权认证页面
        /// </summary>
        /// <param name="apiKey">API 密钥</param>
        /// <param name="redirectUrl">回调地址</param>
        /// <param name="scope">需要授权的应用权限集合，多个权限集中间以逗号隔开</param>
        /// <param name="state">验证参数,服务器回调时原样返回,默认为STATE</param>
        /// <returns>授权认证页面地址</returns>
        public static string GetAuthPage(string apiKey, string redirectUrl, string scope = "basic", string state = "STATE")
        {
            // Only redirectUrl is URL-encoded; apiKey, scope and state go into the query string as
            // given, so a comma-separated scope list passes through with its commas.
            return string.Format(OpenApiAddress + "/oauth/2.0/authorize?response_type=code&client_id={0}&redirect_uri={1}&scope={2}&state={3}",
                apiKey, HttpHelper.UrlEncode(redirectUrl, Encoding.UTF8), scope, state);
        }

        /// <summary>
        /// 1.利用code、appKey等信息获取access_token
        /// </summary>
        /// <param name="code">授权页面自动获取的授权码</param>
        /// <param name="apiKey">API 密钥</param>
        /// <param name="secretKey">安全密钥</param>
        /// <param name="redirectUrl">回调地址，需要与授权页面一致</param>
        /// <returns>获取授权结果</returns>
        private static BaiduUserAccessToken GetBaiduAccessToken(string code, string apiKey, string secretKey, string redirectUrl)
        {
            // Step one of the flow; the redirect URL is encoded with the same UTF-8 rule as in
            // GetAuthPage, which keeps the two values identical.
            string url = string.Format(OpenApiAddress + "/oauth/2.0/token?grant_type=authorization_code&code={0}&client_id={1}&client_secret={2}&redirect_uri={3}",
                code, apiKey, secretKey, HttpHelper.UrlEncode(redirectUrl, Encoding.UTF8));
            // Errors are reported in-band: a failure builds a token object with error "1" and the
            // exception message rather than throwing, and the public GetBaiduUserInfo checks that
            // error.
            BaiduUserAccessToken userAccessToken = null;
            HttpWebResponse httpWebResponse = null;
            try
            {
                Logger.GetRoot().Info(string.Format("正在根据code获取授权access_token:client_id={0}", apiKey));
                // The first try only opens the response; any exception here sets userAccessToken,
                // which makes the second try skip reading.
                httpWebResponse = HttpHelper.CreateGetHttpResponse(url, GetBaiduAccessTokenTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("根据code获取授权access_token时出现错误", ex);
                userAccessToken = new BaiduUserAccessToken(1.ToString(), ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("根据code获取授权access_token时出现错误", ex);
                userAccessToken = new BaiduUserAccessToken(1.ToString(), ex.Message);
            }
            try
            {
                // Reading and deserializing run only when the request phase left no error; a null
                // response without an exception is treated as no reply from the server.
                if (userAccessToken == null)
                {
                    if (httpWebResponse != null)
                    {
                        var responseData = HttpHelper.GetResponseString(httpWebResponse);
                        Logger.GetRoot().Info("已获取授权access_token的返回数据");
                        userAccessToken = ObjectFactory.JsonDeserialize<BaiduUserAccessToken>(responseData);
                    }
                    else
                    {
                        userAccessToken = new BaiduUserAccessToken(1.ToString(), "服务器未应答");
                        Logger.GetRoot().Error("服务器未应答");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while reading or deserializing the body also become an error "1" token,
                // so the caller gets an object rather than an exception.
                Logger.GetRoot().Error("无法解析根据code获取授权access_token的结果", ex);
                userAccessToken = new BaiduUserAccessToken(1.ToString(), ex.Message);
            }
            return userAccessToken;
        }

        /// <summary>
        /// 2. 利用access_token获取用户信息
        /// </summary>
        /// <param name="accessToken">授权access_token</param>
        /// <returns>获取授权用户信息</returns>
        private static BaiduUserInfo GetBaiduUserInfo(string accessToken)
        {
            // Step two, using the same two-phase pattern as GetBaiduAccessToken: request errors
            // and parse errors both become a BaiduUserInfo with error "1" and the message. The
            // access token goes into the query unencoded.
            var url = string.Format(OpenApiAddress + "/rest/2.0/passport/users/getInfo?access_token={0}", accessToken);
            BaiduUserInfo baiduUserInfo = null;
            HttpWebResponse httpWebResponse = null;
            try
            {
                Logger.GetRoot().Info("正在根据授权access_token获取授权用户信息");
                httpWebResponse = HttpHelper.CreateGetHttpResponse(url, GetBaiduUserInfoTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("根据授权access_token获取授权用户信息时出现错误", ex);
                baiduUserInfo = new BaiduUserInfo(1.ToString(), ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("根据授权access_token获取授权用户信息时出现错误", ex);
                baiduUserInfo = new BaiduUserInfo(1.ToString(), ex.Message);
            }
            try
            {
                if (baiduUserInfo == null)
                {
                    if (httpWebResponse != null)
                    {
                        var responseData = HttpHelper.GetResponseString(httpWebResponse);
                        // Unlike the token step, the full response body is written to the log
                        // here.
                        Logger.GetRoot().Info("返回数据：\r\n" + responseData);
                        baiduUserInfo = ObjectFactory.JsonDeserialize<BaiduUserInfo>(responseData);
                    }
                    else
                    {
                        baiduUserInfo = new BaiduUserInfo(1.ToString(), "服务器未应答");
                        Logger.GetRoot().Error("服务器未应答");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析根据授权access_token获取授权用户信息的结果", ex);
                baiduUserInfo = new BaiduUserInfo(1.ToString(), ex.Message);
            }
            return baiduUserInfo;
        }

        /// <summary>
        /// 获取百度用户授权信息
        /// </summary>
        /// <param name="code">授权码，从百度授权页面回调url中获取</param>
        /// <param name="apiKey">key</param>
        /// <param name="secretKey">密钥</param>
        /// <param name="redirectUrl">回调地址</param>
        /// <returns>百度用户授权信息</returns>
        public static BaiduUserInfo GetBaiduUserInfo(string code, string apiKey, string secretKey, string redirectUrl)
        {
            // The four-argument call resolves to the private GetBaiduAccessToken, and the final
            // call resolves to the private one-string GetBaiduUserInfo overload, so this method is
            // not recursive.
            BaiduUserAccessToken userAccessToken = GetBaiduAccessToken(code, apiKey, secretKey, redirectUrl);
            // A non-empty Error on the token stops the chain. The token's error and description
            // are copied into the returned user-info object, so the caller only has to check one
            // type.
            if (!string.IsNullOrEmpty(userAccessToken.Error))
            {
                return new BaiduUserInfo(userAccessToken.Error, userAccessToken.ErrorDescription);
            }
            return GetBaiduUserInfo(userAccessToken.AccessToken);
        }

        #endregion
    }
}
