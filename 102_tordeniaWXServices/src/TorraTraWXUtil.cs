/*
 * Builds WeChat user token and profile objects from values already on the current request's query
 * string rather than calling out to WeChat, and decides when a request must first go to an
 * external authorization page. NeedRedirect is checked first. When it is true, Redirect sends the
 * browser away with the current URL encoded as the return address. The returning request then
 * carries openid and the profile parameters read here. GetWXUserAccessToken also stores its result
 * in session state under "WXUserAccessToken" for later requests.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using Newtonsoft.Json;
using tordenia.WXServices.AccessToken;
using tordenia.WXServices.User;
using tordenia.Util;

namespace tordenia.WXServices
{
    public class TorraTraWXUtil
    {
        /// <summary>
        /// 获取微信用户授权Token
        /// </summary>
        public static WXUserAccessToken GetWXUserAccessToken()
        {
            // Only OpenID and UnionID come from the request; the other fields are fixed literals,
            // and ErrCode 0 marks the object as a success. A missing openid leaves OpenID null
            // without failing.
            WXUserAccessToken userToken = new WXUserAccessToken();
            userToken.AccessToken = "ACCESS_TOKEN";
            userToken.ExpiresIn = 7200;
            userToken.RefreshToken = "REFRESH_TOKEN";
            userToken.OpenID = HttpContext.Current.Request.QueryString["openid"];
            userToken.UnionID = HttpContext.Current.Request.QueryString["unionid"];
            userToken.Scope = "SCOPE";
            userToken.ErrCode = 0;

            // Overwrites any token stored earlier in this session.
            HttpContext.Current.Session["WXUserAccessToken"] = userToken;
            return userToken;
        }

        /// <summary>
        /// 获取微信用户基本信息
        /// </summary>
        public static WXUserBaseInfo GetWXUserBaseInfo()
        {
            WXUserBaseInfo userInfo = new WXUserBaseInfo();
            userInfo.subscribe = 0;
            userInfo.openid = HttpContext.Current.Request.QueryString["openid"];
            userInfo.nickname = HttpContext.Current.Request.QueryString["nickname"];
            int sex = 0;
            // Sex keeps its default when "sex" is absent or not an integer; for example "1" sets
            // 1, while "abc" leaves the property untouched.
            if (Int32.TryParse(HttpContext.Current.Request.QueryString["sex"], out sex))
            {
                userInfo.Sex = sex;
            }
            userInfo.Language = "zh_CN";
            userInfo.City = HttpContext.Current.Request.QueryString["city"];
            userInfo.Province = HttpContext.Current.Request.QueryString["province"];
            userInfo.Country = HttpContext.Current.Request.QueryString["country"];
            userInfo.HeadImgUrl = HttpContext.Current.Request.QueryString["headimgurl"];
            userInfo.UnionID = HttpContext.Current.Request.QueryString["unionid"];
            userInfo.ErrCode = 0;
            return userInfo;
        }

        public static bool NeedRedirect()
        {
            // True only when the token server type setting is "2" and openid is absent;
            // Request[...] searches the query string, form, cookies and server variables, so an
            // openid found in any of them suppresses the redirect.
            return WXAccessTokenManager.WxTokenServerType == "2" &&
            HttpContext.Current.Request["openid"] == null;
        }

        public static void Redirect()
        {
            // OriginalString keeps the URL as requested, query string included, so the return trip
            // lands on the same page; encoding stops its own ? and & from splitting the outer
            // query.
            var url = string.Format("https://wxauth.example/?token=YOUR_TOKEN&redirect_url={0}"
                , HttpHelper.UrlEncode( HttpContext.Current.Request.Url.OriginalString));
            // The one-argument Response.Redirect ends the current response, so nothing after a
            // Redirect call runs for this request.
            HttpContext.Current.Response.Redirect(url);
        }
    }
}
