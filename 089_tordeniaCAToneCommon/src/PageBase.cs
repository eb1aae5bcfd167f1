/*
 * Base page for the site. In OnInit, InitPage first works out the requesting client: Alipay or
 * WeChat from the user agent, otherwise the numeric "from" query value. It then loads the user in
 * a way that depends on that client. WeChat and Alipay use an OAuth token or the session, desktop
 * adds login and access-rights checks, and Android and unknown clients get an optional login
 * check. WeChat requests also get a JS API signature in TimeStamp, NonceStr and Signature. Users
 * with a blocked status are transferred to the error page, and a missing user becomes an empty
 * UserModel kept in session.
 */
using System;
using System.Linq;
using System.Diagnostics;

using tordenia.WXServices;

using tordenia.WXServices.Menu;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;
using tordenia.WXServices.User;
using System.Web;
using tordenia.WXServices.JSApi;
using tordenia.AlipayServices.User;
using Aop.Api.Response;

namespace tordenia.CATone.Common
{
    public class PageBase : System.Web.UI.Page
    {
        public bool IsThirdParty
        {
            get
            {
                return WXPayUtil.IsThirdParty;
            }
        }

        public string ThirdPartyAppId
        {
            get
            {
                // A non-empty "appid" query value takes precedence over the configured authorizer
                // app id.
                return string.IsNullOrEmpty(Request.QueryString["appid"]) ? WXPayUtil.AuthorizerAppId : Request.QueryString["appid"];
            }
        }


        public string State
        {
            get
            {
                return Request.QueryString["state"];
            }
        }

        public static string OldUrl
        {
            get
            {
                // Returns the URL-decoded "old" query value, or an empty string when it is absent
                // or empty.
                return string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["old"]) ? string.Empty : HttpUtility.UrlDecode(HttpContext.Current.Request.QueryString["old"]);
            }
        }

        public string AppID
        {
            get
            {
                // In third-party mode the app id can come from the query string; otherwise the
                // configured app id is always used.
                return IsThirdParty ? ThirdPartyAppId : WXPayUtil.AppID;
            }
        }

        /// <summary>
        /// 微信JS接口使用场景时间戳
        /// </summary>
        public long TimeStamp
        { get; set; }
        /// <summary>
        /// 微信JS接口使用场景随机字符串
        /// </summary>
        public string NonceStr
        { get; set; }
        /// <summary>
        /// 微信JS接口使用场景签
        /// </summary>
        public string Signature
        { get; set; }
        /// <summary>
        /// 微信OpenID
        /// </summary>
        public string OpenID
        {
            get
            {
                // OpenID, MonthlyCardID, Mobile and UserID all read through UserInfo and return ""
                // or 0 when it is null.
                if (UserInfo == null)
                {
                    return "";
                }
                return UserInfo.WxUserID;
            }
        }

        public string MonthlyCardID
        {
            get
            {
                if (UserInfo == null)
                {
                    return "";
                }
                return UserInfo.MonthlyCardID;
            }
        }
        

        /// <summary>
        /// 登录用户的手机号
        /// </summary>
        public virtual string Mobile
        {
            get
            {
                if (UserInfo == null)
                {
                    return "";
                }
                return UserInfo.Mobile;
            }
        }

        public int UserID
        {
            get
            {
                if (UserInfo == null)
                {
                    return 0;
                }
                return UserInfo.UserID;
            }
        }

        public virtual int ParkID
        {
            get
            {
                // Default area for every page; BusniessPageBase overrides it with the query or
                // business park.
                return UserUtil.GetDefaultAreaID();
            }
        }

        /// <summary>
        /// 客户端系统 
        /// </summary>
        public ClientSystem ClientSystem
        {
            get;
            set;
        }

        /// <summary>
        /// 登陆用户
        /// </summary>
        protected UserModel UserInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Shared default array assigned by the constructor. A page can set AdminAccessRights to
        /// another array, which is only checked in the Desktop branch of InitPage.
        /// </summary>
        protected static UserType[] DefaultAdminAccessRights = new UserType[] { UserType.LocalAdmin, UserType.BusinessManager, UserType.BusinessClerk };
        
        /// <summary>
        /// 访问当前页所需要的请求
        /// </summary>
        protected UserType[] AdminAccessRights
        {
            get;
            set;
        }

        public PageBase()
        {
            AdminAccessRights = DefaultAdminAccessRights;
        }

        /// <summary>
        /// 生成一个点位定位照片上传 用的图片地址参数
        /// </summary>
        /// <returns></returns>
        public int GetPureViewUploadSystem()
        {
            // Desktop and any undefined client value fall through to the Web source.
            int from = 0;
            switch (ClientSystem)
            {
                case global::tordenia.Util.ClientSystem.Android:
                    from = (int)ImageDownloadSource.Android;
                    break;
                case global::tordenia.Util.ClientSystem.Wechat:
                    from = (int)ImageDownloadSource.Wechat;
                    break;
                case global::tordenia.Util.ClientSystem.Alipay:
                    from = (int)ImageDownloadSource.Alipay;
                    break;
                case global::tordenia.Util.ClientSystem.Desktop:
                default:
                    from = (int)ImageDownloadSource.Web;
                    break;
            }
            return from;
        }

        protected override void OnInit(EventArgs e)
        {
            // The default page setup requires a logged-in user for desktop and Android clients.
            InitPage(e, true);
        }
       
        /// <summary>
        /// checkLoginUser only affects the Desktop and Android branches. Passing
        /// checkOtherLoginUser false makes WeChat and Alipay skip token lookup and return after
        /// ensuring a session user exists.
        /// </summary>
        protected virtual void InitPage(EventArgs e, bool checkLoginUser, bool checkOtherLoginUser = true)
        {
            base.OnInit(e);

            /* 判别客户端系统类型
             * 1. 微信
             * 2. 支付宝
             * 2. 浏览器
             * 3. 桌面APP
             * **/
            try
            {
                // The Alipay check comes before WeChat. A request with no user agent makes
                // Contains throw, which lands in the catch below and ends at error code 2.
                if (HttpContext.Current.Request.UserAgent.Contains("AlipayClient"))
                {
                    ClientSystem = ClientSystem.Alipay;
                }
                else if (HttpContext.Current.Request.UserAgent.Contains("MicroMessenger"))
                {
                    ClientSystem = ClientSystem.Wechat;
                }
                else
                {
                    // Convert.ToInt16 throws on a non-numeric or out-of-range value, which also
                    // goes to the catch. A missing value means Android. A number such as 99 that
                    // matches no ClientSystem member is still cast and is handled by the default
                    // branch.
                    int from = (!string.IsNullOrEmpty(Request.QueryString["from"])) ? Convert.ToInt16(Request.QueryString["from"]) : (int)ClientSystem.Android;
                    ClientSystem = (ClientSystem)from;
                }
            }
            catch(Exception ex)
            {

                Logger.GetRoot().Error(string.Format("{0}非法请求：{1}", HttpHelper.GetIpAddress(),Request.Url.OriginalString), ex);
                // Return after the transfer so none of the user loading below runs for a rejected
                // request.
                Server.Transfer("~/error.aspx?code=2", false);
                return;
            }


            switch (ClientSystem)
            {
                case ClientSystem.Wechat:
                    if (!checkOtherLoginUser) //判断用户情况
                    {
                        // This path only creates a session user when none exists. It returns
                        // before the status check and the final fallback, so UserInfo is set only
                        // when a new user was created.
                        if (HttpContext.Current.Session["session.userInfo"] == null)
                        {
                            UserInfo = new UserModel();
                            HttpContext.Current.Session["session.userInfo"] = UserInfo;
                        }
                        return;
                    }


                    if (IsThirdParty)
                    {
                        var model = AppUtil.GetAreaFromCache(ParkID);

                        var config = model.GetWxPayConfig();
                        // In third-party mode the park's pay config must exist and have Option3
                        // set to something other than "false", otherwise the request goes to error
                        // code 3.
                        if (config == null || string.IsNullOrEmpty(config.Option3) || config.Option3 == "false")
                        {
                            Server.Transfer("~/error.aspx?code=3", false);
                        }
                    }

                    // When a redirect is needed, the page stops here, before signing and before
                    // any user is loaded.
                    if (TorraTraWXUtil.NeedRedirect())
                    {
                        TorraTraWXUtil.Redirect();
                        return;
                    }

                    WXUserAccessToken WxAccessToken = WXUserUtil.GetWXUserAccessToken();
                    // The JS API signature is made on every WeChat request that reaches this
                    // point, whether or not a token was found.
                    WXJSApiSign();
                    

                    // A token means a fresh lookup through UserUtil; without one, the user stored
                    // in session is used.
                    if (WxAccessToken != null)
                    {
                        UserInfo = UserUtil.GetUserInfo();
                    }
                    else
                    {
                        UserInfo = UserUtil.GetUserInfoFromSession();
                    }

                    break;
                case ClientSystem.Alipay:

                    if (!checkOtherLoginUser) //判断用户情况
                    {
                        if (HttpContext.Current.Session["session.userInfo"] == null)
                        {
                            UserInfo = new UserModel();
                            HttpContext.Current.Session["session.userInfo"] = UserInfo;
                        }
                        return;
                    }


                    AlipaySystemOauthTokenResponse AliAccessToken = AlipayUserUtil.GetAlipayUserAccessToken();
                    if (AliAccessToken != null)
                    {
                        UserInfo = UserUtil.GetUserInfo();
                    }
                    else
                    {
                        UserInfo = UserUtil.GetUserInfoFromSession();
                    }
                    break;
                case ClientSystem.Desktop:
                    // Desktop loads the user before the login check, then sends users whose type
                    // is not in AdminAccessRights to the default page.
                    UserInfo = UserUtil.GetUserInfo(); 
                    
                    if (checkLoginUser)
                    {
                        if (!UserUtil.CheckLoginInfo(this.ClientSystem))
                        {
                            AppUtil.RedirectLoginAdmin(true);
                            return;
                        }
                    }
                    if (!UserUtil.CheckAccessRights(UserInfo, AdminAccessRights))
                    {
                        AppUtil.GotoDefaultPage(true);
                        return;
                    } 
                    
                    break;
                case ClientSystem.Android:
                default:
                    // Android and unknown clients are checked for login before the user is loaded.
                    if (checkLoginUser)
                    {
                        if (!UserUtil.CheckLoginInfo(this.ClientSystem))
                        {
                            AppUtil.RedirectLogin(true);
                            return;
                        }
                    }
                    UserInfo = UserUtil.GetUserInfo(); 
                    break;
            }

            // Users with the Destory, MasterChange or Closed status are transferred to error code
            // 2.
            if(UserInfo != null && (UserInfo.Status == (int)WsConstants.UserStatus.Destory || UserInfo.Status == (int)WsConstants.UserStatus.MasterChange|| UserInfo.Status == (int)WsConstants.UserStatus.Closed))
            {
                Server.Transfer("~/error.aspx?code=2", false);
            }
           

            // The empty placeholder is also stored in session, so the user-derived properties
            // return "" or 0 instead of failing.
            if (UserInfo == null)
            {
                UserInfo = new UserModel();
                HttpContext.Current.Session["session.userInfo"] = UserInfo;
            }
        }

        protected void WXJSApiSign()
        {
            // The timestamp and nonce are created together and signed as a set, so all three
            // properties must come from the same call.
            TimeStamp = WXPayUtil.CreateTimestamp();
            NonceStr = WXPayUtil.CreateNoncestr();
            Signature = WXJSApiUtil.JSApiSign(TimeStamp.ToString(), NonceStr);
            Logger.GetRoot().Debug("生成微信JS接口使用权限签名完成。");
        }


        /// <summary>
        /// Returns null for a date that DateUtil treats as empty, and otherwise DateUtil's
        /// formatted text.
        /// </summary>
        protected string FormatLongTime(DateTime dt)
        {
            if (DateUtil.IsEmpty(dt))
            {
                return null;
            }
            else
            {
                return DateUtil.Format(dt);
            }
        }
    }
}
