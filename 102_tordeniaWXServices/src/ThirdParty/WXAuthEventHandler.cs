/*
 * Handles WeChat third-party platform callbacks for one HttpContext. Process first makes sure the
 * component access-token, pre-auth-code and authorization managers are running, then branches. A
 * query string carrying auth_code means an administrator has just authorized, and
 * ManagerAuthorizeCallback exchanges that code for authorization info and caches it. Any other
 * request is an encrypted event notice: EventNoticeCallback decrypts it and records verify
 * tickets, authorizations or cancellations through WxPlatformService. The normal paths end by
 * writing "success", and exceptions reaching Process are logged rather than rethrown.
 */
using System;
using System.Text;
using System.Web;
using tordenia.WXServices;
using tordenia.WXServices.AccessToken;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy.CAToneWxPlatformService;
using Newtonsoft.Json;
using System.Xml;
using System.IO;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 第三方授权事件处理（包括授权事件处理（component_verify_ticket, unauthorized），授权中事件处理（message））
    /// component_verify_ticket每10分钟微信推送一次。
    /// </summary>
    public class WXAuthEventHandler
    {
        /// <summary>
        /// 查询结果错误码：成功
        /// </summary>
        private const int ErrCodeSuccess = 0;

        /// <summary>
        /// 查询结果错误码：记录已存在
        /// </summary>
        private const int ErrCodeExists = 2;

        /// <summary>
        /// 授权状态：已授权
        /// </summary>
        private const int AuthStatusAuthorized = 1;

        /// <summary>
        /// 授权状态：已取消授权
        /// </summary>
        private const int AuthStatusUnauthorized = 2;

        /// <summary>
        /// 授权状态：已更新授权
        /// </summary>
        private const int AuthStatusUpdateAuthorized = 3;

        /// <summary>
        /// 微信错误码：access_token无效
        /// </summary>
        private const int ErrCodeInvalidToken = 40001;

        /// <summary>
        /// HttpContext
        /// </summary>
        protected HttpContext HttpContext { get; set; }

        /// <summary>
        /// 授权事件处理器的构造函数
        /// </summary>
        /// <param name="httpContext">HttpContext</param>
        public WXAuthEventHandler(HttpContext httpContext)
        {
            HttpContext = httpContext;
        }

        /// <summary>
        /// 处理
        /// </summary>
        public void Process()
        {
            Logger.GetRoot().Info(string.Format("请求的数据QueryString:{0}", HttpContext.Request.QueryString));
            // Instance() starts the component token manager as a side effect, so it has to run
            // before either callback reads AccessToken. The pre-auth-code and authorization
            // managers are started explicitly.
            try
            {
                //启动微信第三方平台access_token管理
                WXComponentAccessTokenManager.Instance();
                //启动微信第三方平台预授权码管理
                WXPreAuthCodeManager.Intance.Start();
                // 启动微信授权管理
                WXAuthorizationManager.Instance.Start();
                // 授权或者更新授权的事件处理
                if (!string.IsNullOrEmpty(HttpContext.Request.QueryString["auth_code"]))
                {
                    // Only a non-empty auth_code selects the administrator-authorization branch.
                    // Every other request, including one with an empty auth_code, is handled as an
                    // encrypted event notice.
                    ManagerAuthorizeCallback();
                }
                else
                {
                    // 授权取消或者授权验证通知的事件处理
                    EventNoticeCallback();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at Info level and swallowed. The caller sees no exception,
                // and no "success" body is written for a request that failed before reaching its
                // write.
                Logger.GetRoot().Info(string.Format("第三方授权事件通知处理异常：{0},QueryString:{1}", ex.Message, HttpContext.Request.QueryString), ex);
            }
        }

        /// <summary>
        /// 授权或者更新授权的事件处理
        /// 
        /// 授权口令：授权对象将授权信息授予第三方平台时，第三方平台利用授权码auth_code向微信公众平台换取授权信息。
        /// 该回调中带有授权码、授权码有效期，仅在授权成功时推送。
        /// 授权口令有效期，为10分钟。
        /// </summary>
        private void ManagerAuthorizeCallback()
        {
            var queryAuthCode = HttpContext.Request.QueryString["auth_code"];
            // Convert.ToInt32 turns a missing expires_in into 0. A non-numeric value throws, and
            // Process then logs it.
            var queryAuthCodeExpiresIn = Convert.ToInt32(HttpContext.Request.QueryString["expires_in"]);
            Logger.GetRoot().Info(string.Format("管理员对第三方平台授权的回调：{0},queryAuthCode={1},expires_in={2}", HttpContext.Request.QueryString, queryAuthCode, queryAuthCodeExpiresIn));
            // A missing or failed pre-auth code is only logged. The exchange below runs either
            // way.
            WXComponentPreAuthCode preAuthCode = WXPreAuthCodeManager.Intance.GetPreAuthCode(false);
            WXAccessToken componentToken = null;
            // Takes the cached component token through the manager's getter, which falls back to
            // the value stored by the web service when the cache is empty.
            componentToken = WXComponentAccessTokenManager.Instance().AccessToken;
            if (preAuthCode == null || preAuthCode.ErrCode != 0 || string.IsNullOrEmpty(preAuthCode.PreAuthCode))
            {
                Logger.GetRoot().Info(string.Format("管理员对第三方平台授权的回调：无预授权码."));
            }
            //从微信获取授权信息。
            WXAuthorizationInfoResult wxAuthorizationInfoResult = WXAuthorizationManager.Instance.GetAuthorizationInfoFromWX(componentToken.Token, queryAuthCode);
            // Nothing is saved unless the exchange returns error code zero. On failure the message
            // is logged and "success" is still written.
            if (wxAuthorizationInfoResult.ErrCode == 0)
            {
                //保存授权码信息
                WXAuthorizationCode wxAuthorizationCode = new WXAuthorizationCode
                {
                    AuthorizationCode = queryAuthCode,
                    AuthorizationCodeCTime = DateTime.Now,
                    AuthorizationCodeExpiresIn = queryAuthCodeExpiresIn,
                    AppId = wxAuthorizationInfoResult.AuthorizationInfo.AppId,
                    AuthorizerAppId = wxAuthorizationInfoResult.AuthorizationInfo.AuthorizerAppId,
                };
                Logger.GetRoot().Info(string.Format("管理员对第三方平台授权的回调，授权信息AuthorizationInfo:{0}", wxAuthorizationInfoResult.AuthorizationInfo.AuthorizerAppId));
                Logger.GetRoot().Info(string.Format("管理员对第三方平台授权的回调，授权码:{0}", Newtonsoft.Json.JsonConvert.SerializeObject(wxAuthorizationCode)));
                // The code record is cached first. Its code, time and lifetime are then copied
                // onto the authorization info, so the token entry and info entry set next carry
                // the same values as the code cache.
                WXAuthorizationManager.Instance.SetAuthorizationCode(wxAuthorizationCode);
                //保存授权信息
                wxAuthorizationInfoResult.AuthorizationInfo.AuthorizationCode = wxAuthorizationCode.AuthorizationCode;
                wxAuthorizationInfoResult.AuthorizationInfo.AuthorizationCodeCTime = wxAuthorizationCode.AuthorizationCodeCTime;
                wxAuthorizationInfoResult.AuthorizationInfo.AuthorizationCodeExpiresIn = wxAuthorizationCode.AuthorizationCodeExpiresIn;
                // The token cache is filled from the authorization info before the info itself is
                // stored.
                WXAuthorizationManager.Instance.SetAuthorizerAccessToken(wxAuthorizationInfoResult.AuthorizationInfo);
                WXAuthorizationManager.Instance.SetAuthorizationInfo(wxAuthorizationInfoResult.AuthorizationInfo);
            }
            else
            {
                Logger.GetRoot().Info(string.Format("通过授权码获取授权信息失败.{0}", wxAuthorizationInfoResult.ErrMsg));
            }
            // Written on both outcomes; whether the exchange succeeded shows only in the log.
            HttpContext.Response.Write("success");
        }

        /// <summary>
        /// 授权取消或者授权验证通知的事件处理
        /// </summary>
        private void EventNoticeCallback()
        {
            // The whole body is read into a buffer sized by stream.Length and decoded with the
            // request's content encoding, giving the encrypted XML notice.
            Stream stream = HttpContext.Request.InputStream;
            //验证消息
            Byte[] validBytes = new Byte[stream.Length];
            stream.Read(validBytes, 0, validBytes.Length);
            string cryptData = HttpContext.Request.ContentEncoding.GetString(validBytes);//整个通知消息
            Logger.GetRoot().Info(string.Format("第三方授权事件通知密文{0}", cryptData));
            string plainEncryptData = "";
            // When validation fails, "success" is still answered and nothing is processed.
            // Validation fails when AppId is missing or differs from the component id, or when the
            // decrypted id does not match.
            if (!this.ValidateEventData(cryptData, ref plainEncryptData))
            {
                HttpContext.Response.Write("success");
                return;
            }
            Logger.GetRoot().Info(string.Format("第三方授权事件通知明文{0}", plainEncryptData));
            XmlDocument xd = new XmlDocument();
            // A null XmlResolver stops the parser from resolving external DTDs or entities in the
            // decrypted XML.
            xd.XmlResolver = null;
            xd.LoadXml(plainEncryptData);
            var infoType = xd.SelectSingleNode("xml/InfoType/text()");
            // AppId is read before the InfoType null check. A notice without AppId throws here and
            // is logged by Process instead of being answered with "success".
            string appId = xd.SelectSingleNode("xml/AppId/text()").InnerText;
            var wxPlatformService = ObjectFactory.GetWebService<WxPlatformService>();
            // A notice with no InfoType is acknowledged without any storage.
            if (infoType == null)
            {
                HttpContext.Response.Write("success");
                return;
            }
            switch (infoType.InnerText)
            {
                // Verify-ticket notices are upserted against the platform record for this AppId.
                case "component_verify_ticket":
                    WXComponentVerifyTicketModel wxComponentVerifyTicketModel = new WXComponentVerifyTicketModel();
                    wxComponentVerifyTicketModel.AppId = appId;
                    wxComponentVerifyTicketModel.ComponentVerifyTicket = xd.SelectSingleNode("xml/ComponentVerifyTicket/text()").InnerText;
                    // CreateTime is taken from the element node, whose InnerText is the same text,
                    // and parsed as a 64-bit timestamp.
                    wxComponentVerifyTicketModel.CreateTime = Convert.ToInt64(xd.SelectSingleNode("xml/CreateTime").InnerText);
                    wxComponentVerifyTicketModel.InfoType = xd.SelectSingleNode("xml/InfoType/text()").InnerText;
                    var resModel = wxPlatformService.ExistsPlatformInfo(appId);
                    // ErrCodeExists updates the stored ticket. ErrCodeSuccess means no record
                    // exists yet, so a new platform row is added. Any other code leaves the ticket
                    // unsaved.
                    if (resModel.ErrCode == ErrCodeExists)
                    {
                        wxPlatformService.UpdateVerifyTicket(wxComponentVerifyTicketModel);
                    }
                    else if (resModel.ErrCode == ErrCodeSuccess)
                    {
                        //第三方平台信息中没有保存过该对象。保存校验票。
                        WxPlatformInfoModel wxPlatformInfoModel = new WxPlatformInfoModel();
                        wxPlatformInfoModel.AppId = wxComponentVerifyTicketModel.AppId;
                        // VerifyTickeTime is the local receive time, while VerifyTicketTimestamp
                        // keeps the notice's own CreateTime.
                        wxPlatformInfoModel.VerifyTickeTime = DateTime.Now;
                        wxPlatformInfoModel.VerifyTicket = wxComponentVerifyTicketModel.ComponentVerifyTicket;
                        wxPlatformInfoModel.VerifyTicketTimestamp = wxComponentVerifyTicketModel.CreateTime;
                        wxPlatformService.AddPlatformInfo(wxPlatformInfoModel);
                    }
                    break;
                case "updateauthorized":
                // Authorized and updateauthorized share one path. Only AuthStatus differs:
                // AuthStatusAuthorized when InfoType is "authorized", AuthStatusUpdateAuthorized
                // otherwise.
                case "authorized":
                    WxAuthorizerInfoModel wxAuthorizerInfoModel = new WxAuthorizerInfoModel();
                    wxAuthorizerInfoModel.AppId = appId;
                    wxAuthorizerInfoModel.AuthCreateTime = DateTime.Now;
                    wxAuthorizerInfoModel.AuthorizationCode = xd.SelectSingleNode("xml/AuthorizationCode").InnerText;
                    // AuthorizationCodeExpiredTime is parsed as Int32 and stored in the expires-in
                    // field unchanged.
                    wxAuthorizerInfoModel.AuthorizationCodeExpiresIn = Convert.ToInt32(xd.SelectSingleNode("xml/AuthorizationCodeExpiredTime").InnerText);
                    wxAuthorizerInfoModel.AuthorizationCodeCTime = DateTime.Now;
                    wxAuthorizerInfoModel.AuthorizerAppId = xd.SelectSingleNode("xml/AuthorizerAppid").InnerText;
                    // Here CreateTime is parsed as Int32, whereas the verify-ticket branch parses
                    // it as Int64.
                    wxAuthorizerInfoModel.AuthCreateTimetamp = Convert.ToInt32(xd.SelectSingleNode("xml/CreateTime").InnerText);//创建时间（时间戳）
                    var authStatus = xd.SelectSingleNode("xml/InfoType").InnerText == "authorized" ? AuthStatusAuthorized : AuthStatusUpdateAuthorized;
                    wxAuthorizerInfoModel.AuthStatus = authStatus;//授权状态（是否有效）
                    wxAuthorizerInfoModel.PreAuthCode = xd.SelectSingleNode("xml/PreAuthCode").InnerText;
                    // Prepares the authorizer's message page before any WeChat calls. Its own
                    // try/catch keeps file errors from stopping the authorization.
                    CheckMsgHandleBranch(wxAuthorizerInfoModel.AuthorizerAppId);
                    //授权成功加载授权信息:授权方公众平台账户信息、授权权限信息
                    //刷新access_token
                    var componentToken = WXComponentAccessTokenManager.Instance().AccessToken;
                    // Fetches the authorizer's account info with the component token. Its refresh
                    // token is compared with the cached one below.
                    WXAuthorizerInfoResult wXAuthorizerInfoResult = WXAuthorizationManager.Instance.GetWXPublicAccountInfo(appId, wxAuthorizerInfoModel.AuthorizerAppId, componentToken.Token);
                    //保存代授权方信息
                    var result = wxPlatformService.ExistsAuthorizerInfo(appId, wxAuthorizerInfoModel.AuthorizerAppId);
                    //刷新代授权方access_token
                    var authorizerAccessToken = WXAuthorizationManager.Instance.GetAuthorizerAccessToken(wxAuthorizerInfoModel.AuthorizerAppId);
                    // Token fields are copied into the model only when the cached authorizer token
                    // reports error code zero. Otherwise they stay unset before saving.
                    if (authorizerAccessToken.ErrCode == 0)
                    {
                        wxAuthorizerInfoModel.AuthorizerAccessToken = authorizerAccessToken.AuthorizerAccessToken;
                        wxAuthorizerInfoModel.AuthorizerAccessTokenExpiresIn = authorizerAccessToken.ExpiresIn;
                        wxAuthorizerInfoModel.AuthorizerRefreshToken = authorizerAccessToken.AuthorizerRefreshToken;
                        wxAuthorizerInfoModel.AuthorizerAccessTokenTime = authorizerAccessToken.AuthorizerAccessTokenTime;
                    }
                    //更新缓存中authorizerAccessToken中的AuthorizerRefreshToken，使之和wxAuthorizerInfoModel中的AuthorizerRefreshToken一样。
                    if (wXAuthorizerInfoResult.ErrCode == 0 && wXAuthorizerInfoResult.AuthorizationInfo != null && !string.IsNullOrEmpty(wXAuthorizerInfoResult.AuthorizationInfo.AuthorizerRefreshToken) && !wXAuthorizerInfoResult.AuthorizationInfo.AuthorizerRefreshToken.Equals(wxAuthorizerInfoModel.AuthorizerRefreshToken))
                    {
                        // When WeChat reports a non-empty refresh token that differs from the
                        // model's, the model takes it. The cached token entry is then rewritten
                        // with the new refresh token and with ErrCodeInvalidToken as its error
                        // code, marking its access token invalid.
                        wxAuthorizerInfoModel.AuthorizerRefreshToken = wXAuthorizerInfoResult.AuthorizationInfo.AuthorizerRefreshToken;
                        // 更新缓存
                        authorizerAccessToken.ErrCode = ErrCodeInvalidToken;
                        authorizerAccessToken.AuthorizerRefreshToken = wXAuthorizerInfoResult.AuthorizationInfo.AuthorizerRefreshToken;
                        WXAuthorizationManager.Instance.SetAuthorizerAccessToken(authorizerAccessToken);
                    }
                    // Update when the existence check returned ErrCodeExists, otherwise add.
                    // Unlike the verify-ticket case, any other code also leads to an add.
                    if (result.ErrCode == ErrCodeExists)
                    {
                        wxPlatformService.UpdateAuthorizerInfo(wxAuthorizerInfoModel);
                    }
                    else
                    {
                        wxPlatformService.AddAuthorizerInfo(wxAuthorizerInfoModel);
                    }
                    // Caching the code record runs in its own try, so a failure here is logged and
                    // the "success" reply is still written.
                    try
                    {
                        //更新授权码
                        WXAuthorizationCode wxAuthorizationCode = new WXAuthorizationCode();
                        wxAuthorizationCode.AppId = appId;
                        wxAuthorizationCode.AuthorizerAppId = wxAuthorizerInfoModel.AuthorizerAppId;
                        wxAuthorizationCode.AuthorizationCode = wxAuthorizerInfoModel.AuthorizationCode;
                        // The value is always present because AuthCreateTime was set to
                        // DateTime.Now above.
                        wxAuthorizationCode.AuthorizationCodeCTime = wxAuthorizerInfoModel.AuthCreateTime.Value;
                        wxAuthorizationCode.AuthorizationCodeExpiresIn = wxAuthorizerInfoModel.AuthorizationCodeExpiresIn;
                        WXAuthorizationManager.Instance.SetAuthorizationCode(wxAuthorizationCode);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("第三方授权事件通知, 更新预授权码或者更新授权信息时异常", ex);
                    }
                    break;
                // A cancellation stores only the status, time, timestamp and app ids. The code and
                // token fields are not set on the model passed to update or add.
                case "unauthorized":
                    WxAuthorizerInfoModel unauthorizedInfo = new WxAuthorizerInfoModel();
                    unauthorizedInfo.AppId = appId;
                    unauthorizedInfo.AuthCreateTime = DateTime.Now;
                    unauthorizedInfo.AuthorizerAppId = xd.SelectSingleNode("xml/AuthorizerAppid").InnerText;
                    unauthorizedInfo.AuthCreateTimetamp = Convert.ToInt32(xd.SelectSingleNode("xml/CreateTime").InnerText);//创建时间（时间戳）
                    unauthorizedInfo.AuthStatus = AuthStatusUnauthorized;//授权状态（是否有效）
                    var existsResult = wxPlatformService.ExistsAuthorizerInfo(appId, unauthorizedInfo.AuthorizerAppId);
                    // Same upsert rule as the authorization branch: ErrCodeExists updates,
                    // anything else adds.
                    if (existsResult.ErrCode == ErrCodeExists)
                    {
                        wxPlatformService.UpdateAuthorizerInfo(unauthorizedInfo);
                    }
                    else
                    {
                        wxPlatformService.AddAuthorizerInfo(unauthorizedInfo);
                    }
                    break;
                default:
                    // Other notice types are only logged, together with the full decrypted data.
                    Logger.GetRoot().Info(string.Format("第三方授权事件通知类型{0},data={1},appId={2}", infoType.InnerText, plainEncryptData, appId));
                    break;
            }
            // Reached by every case that did not throw, so handled and unknown notices alike are
            // acknowledged.
            HttpContext.Response.Write("success");
        }

        /// <summary>
        /// 授权事件通知：验证消息正确性
        /// </summary>
        /// <param name="eventData">接收到的加密数据，来自微信公众平台</param>
        /// <param name="plainEncryptData">解密后的普通数据</param>
        /// <returns>消息是否有效</returns>
        private bool ValidateEventData(string eventData, ref string plainEncryptData)
        {
            bool valid = false;
            string encodingAESKey = WXPayUtil.EncodingAESKey;
            string aeskey = "";
            string encrypt = "";
            string appIdStr = "";
            string appId = "";
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.LoadXml(eventData);
            var appIdNode = xd.SelectSingleNode("xml/AppId/text()");//获取AppId
            // Encrypt is read unconditionally, so a body without it throws out of this method.
            encrypt = xd.SelectSingleNode("xml/Encrypt/text()").InnerText;
            // Decryption runs only when the outer AppId equals the configured component app id.
            // Otherwise valid stays false and plainEncryptData keeps the caller's value.
            if (appIdNode != null && WXPayUtil.ComponentAppId == appIdNode.InnerText)
            {
                appId = appIdNode.InnerText;
                // AesDecrypt returns the plain XML and fills appIdStr with the app id carried
                // inside the encrypted payload.
                plainEncryptData = Cryptography.AesDecrypt(encrypt, encodingAESKey, ref appIdStr);
                // The notice counts as valid only when the inner id matches the outer AppId. A
                // mismatch is logged with the decrypted data.
                if (appId == appIdStr)
                {
                    valid = true;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("第三方授权事件通知的appId无效,通知消息可能已经被篡改.data={0},appId={1}", plainEncryptData, appId));
                }
            }
            return valid;
        }

        /// <summary>
        /// 验证服务器(检查回调URL地址的有效性)
        /// 1、将token、timestamp、nonce三个参数进行字典序排序
        /// 2、将三个参数字符串拼接成一个字符串进行sha1加密
        /// 3、开发者获得加密后的字符串可与signature对比，标识该请求来源于微信
        /// </summary>
        private static bool ValidateServer()
        {
            // Reads from HttpContext.Current rather than the instance's context because the method
            // is static.
            var signature = HttpContext.Current.Request.QueryString["signature"];//微信加密签名
            var timestamp = HttpContext.Current.Request.QueryString["timestamp"];//时间戳
            var nonce = HttpContext.Current.Request.QueryString["nonce"];//随机数
            var echostr = HttpContext.Current.Request.QueryString["echostr"];//随机字符串
            bool result = true;
            Logger.GetRoot().Debug(string.Format("GET请求的参数：\r\n signature：{0}\r\n timestamp：{1}\r\n nonce：{2}\r\n", signature, timestamp, nonce));
            // If any one of signature, timestamp or nonce is missing or empty, the request is
            // rejected before hashing.
            if (string.IsNullOrEmpty(signature) || string.IsNullOrEmpty(timestamp) || string.IsNullOrEmpty(nonce))
            {
                Logger.GetRoot().Error("由于GET请求的参数signature/timestamp/nonce值可能为空，此次GET请求不是来自微信服务器。");
                return false;
            }

            // The expected value is built by WXMsgCrypt.GenarateSignature from the configured
            // server token, timestamp and nonce. It is compared with signature by exact,
            // case-sensitive string equality.
            string encryptString = WXMsgCrypt.GenarateSignature(new string[] { WXPayUtil.ServerToken, timestamp, nonce });
            result = signature.Equals(encryptString);
            Logger.GetRoot().Debug(string.Format("开发者加密的字符串：{0}", encryptString));
            return result;
        }

        /// <summary>
        /// 同步微信代授权方处理消息的页面到指定目录，以便能处理微信的消息。
        /// 
        /// 某个appId的某个服务端程序可以处理多个微信公众账号的消息，例如：
        /// appId1有三个微信公众账号OTOA，OTOB，OTOC，其对应的服务器的URL和对应的消息处理包括：
        /// /OTOA/wxmsg.aspx 用于处理来自 OTOA 公众账号的通知消息。
        /// /OTOB/wxmsg.aspx 用于处理来自 OTOB 公众账号的通知消息。
        /// /OTOC/wxmsg.aspx 用于处理来自 OTOC 公众账号的通知消息。
        /// 
        /// appId2有两个微信公众账号PUB1，PUB2，其对应的服务器的URL和对应的消息处理包括：
        ///  /PUB1/wxmsg.aspx 用于处理来自 PUB1 公众账号的通知消息。
        ///  /PUB2/wxmsg.aspx 用于处理来自 PUB2 公众账号的通知消息。
        ///  
        /// 该函数就是从appId模块目录同步公众账号模块到指定目录，以便能处理来自微信的各种消息。
        /// </summary>
        /// <param name="authorizerAppId">代授权方AppId</param>
        public void CheckMsgHandleBranch(string authorizerAppId)
        {
            // Example: if ~/ThirdPartyAuthEvent.aspx maps to D:\site\ThirdPartyAuthEvent.aspx and
            // the authorizer id is A1, the source becomes D:\site\ThirdPartyMsg.aspx. D:\site\A1
            // is created if missing, and the source is copied to D:\site\A1\ThirdPartyMsg.aspx.
            try
            {
                //文件的相对路径
                var processAuthEventsFileRelativePath = HttpContext.Current.Server.MapPath("~/ThirdPartyAuthEvent.aspx");
                //实际处理ThirdPartyMsg的源文件
                var actualfile = processAuthEventsFileRelativePath.Replace("ThirdPartyAuthEvent.aspx", "ThirdPartyMsg.aspx");
                //公众平台账号对应的目录
                var appIdPath = Path.Combine(Path.GetDirectoryName(processAuthEventsFileRelativePath), authorizerAppId);
                //公众平台的处理ThirdPartyMsg的文件路径
                var appIdfile = Path.Combine(appIdPath, "ThirdPartyMsg.aspx");
                if (!Directory.Exists(appIdPath))
                {
                    Directory.CreateDirectory(appIdPath);
                }
                if (!File.Exists(appIdfile))
                {
                    // An existing copy is never overwritten, so later changes to the source page
                    // do not reach directories already created.
                    File.Copy(actualfile, appIdfile);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the authorization flow that calls this
                // continues.
                Logger.GetRoot().Error("检查和创建代授权方处理消息的页面异常." + ex.Message, ex);
            }
        }


    }
}
