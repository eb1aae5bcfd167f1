/*
 * Completes a WeChat sign-in for the page that started it. The state query value is validated and
 * mapped to the originating client system, and a user access token is obtained with the configured
 * app ID and secret. ProcessWXLoginSuccess then fetches the WeChat profile, looks up the linked
 * account, and either saves the login and redirects or shows an error. Every failure fills
 * divErrMsg and points lnkLogin back at a login page, choosing the admin one once the client
 * system is known.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using log4net;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.WXServices.User;

namespace tordenia.CATone.Web
{
    /// <summary>
    /// 微信登录回调的处理页面。
    /// </summary>
    public partial class WXLoginCallback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {            
            // 根据传入的state参数，查询原客户端系统
            string state = Request.QueryString["state"];

            // This stays None only until the state is parsed; every path that leaves it unset
            // returns before it is read.
            ClientSystem clientSystem = ClientSystem.None;

            // Empty and mismatched state are rejected in separate branches so the log tells them
            // apart, while the user sees the same message. The client system is still unknown
            // here, so the link always goes to the public login page.
            if (string.IsNullOrEmpty(state))
            {
                divErrMsg.InnerText = "参数无效";
                Logger.GetRoot().Error("参数无效：state参数为空");
                lnkLogin.HRef = AppUtil.ResolveUrl("~/Login.aspx");
                return;
            }
            else if (!UserUtil.ValidateState(state))
            {
                divErrMsg.InnerText = "参数无效";

                Logger.GetRoot().Error("参数无效：state参数不匹配");
                lnkLogin.HRef = AppUtil.ResolveUrl("~/Login.aspx");
                return;
            }
            else
            {
                try
                {
                    // Parsing can still throw after validation passes; its exception message is
                    // shown to the user as is.
                    clientSystem = UserUtil.GetClientSystemFromState(state);
                }
                catch (Exception ex)
                {
                    divErrMsg.InnerText = ex.Message;
                    Logger.GetRoot().Error(ex.Message);
                    lnkLogin.HRef = AppUtil.ResolveUrl("~/Login.aspx");
                    return;
                }
            }
            
            // A null token is the failure handled below.
            WXUserAccessToken wxUserAccessToken = WXUserUtil.GetWXUserAccessToken(Config.Get("cat.wxLogin.AppID"), Config.Get("cat.wxLogin.AppSecret"));
            
            if (wxUserAccessToken == null)
            {
                divErrMsg.InnerText = "无法获取用户授权";

                Logger.GetRoot().Error("无法获取用户授权");
                // From here on the return link follows the client system: Admin sends the user to
                // ~/Admin/Login.aspx, anything else to ~/Login.aspx.
                lnkLogin.HRef = AppUtil.ResolveUrl(clientSystem == ClientSystem.Admin ? "~/Admin/Login.aspx" : "~/Login.aspx");
                return;
            }

            ProcessWXLoginSuccess(clientSystem, wxUserAccessToken);
        }

        private void ProcessWXLoginSuccess(ClientSystem clientSystem, WXUserAccessToken wxUserAccessToken)
        {
            // A fresh ResResult gives the catch block an object on which to set ErrCode 1 when the
            // profile fetch or account lookup throws.
            ResResult resResult = new ResResult();
            CAToneUserWebService userService = null;

            WXUserInfo wxUserInfo = new WXUserInfo
            {
                AccessToken = wxUserAccessToken
            };

            // 获取用户基本信息
            try
            {
                WXUserBaseInfo wxUserBaseInfo = WXUserUtil.GetWXUserBaseInfo(wxUserAccessToken.AccessToken, wxUserAccessToken.OpenID);
                wxUserInfo.UserBaseInfo = wxUserBaseInfo;

                // 获取用户登录信息
                userService = ObjectFactory.GetWebService<CAToneUserWebService>();

                // Finds the account bound to this WeChat user. A successful result whose Data is
                // not a UserModel leaves userModel null, which the branches below treat
                // differently per client system.
                resResult = userService.GetUserByWxUserId(wxUserInfo.UserID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取微信用户的注册信息时出现错误", ex);

                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法获取微信用户的注册信息";
            }

            if (resResult.ErrCode != 0)
            {
                divErrMsg.InnerText = resResult.ErrMsg;

                Logger.GetRoot().Error(resResult.ErrMsg);
                lnkLogin.HRef = AppUtil.ResolveUrl(clientSystem == ClientSystem.Admin ? "~/Admin/Login.aspx" : "~/Login.aspx");
                return;
            }

            UserModel userModel = resResult.Data as UserModel;

            // The admin console only admits existing accounts of type Sys, Admin or SecurityStaff;
            // an unlinked WeChat user is refused rather than registered.
            if (clientSystem == ClientSystem.Admin)
            {
                // 管理控制台
                if (userModel != null && (userModel.UserType == UserType.Sys || userModel.UserType == UserType.Admin || userModel.UserType == UserType.SecurityStaff))
                {
                    UserUtil.SaveLoginInfo(userModel, false);
                    AppUtil.GotoDefaultPage(true);
                }
                else
                {
                    divErrMsg.InnerText = "没有登录权限";

                    Logger.GetRoot().Error("没有登录权限");
                    lnkLogin.HRef = AppUtil.ResolveUrl("~/Admin/Login.aspx");
                }
            }
            else
            {
                // APP端或PC车主端
                if (userModel == null)
                {
                    // 尚未注册，则自动创建一个匿名用户
                    resResult = WXUserUtil.NewAnonymousUser(wxUserInfo.AccessToken, wxUserInfo.UserBaseInfo, false, null);

                    // Data is read only when registration returned one, so userModel keeps its
                    // null otherwise.
                    if (resResult.Data != null)
                    {
                        userModel = resResult.Data as UserModel;
                    }
                }

                // resResult holds the registration result when one was attempted, so a failed
                // registration is reported here. When the account already existed, it still holds
                // the lookup, whose ErrCode was already checked to be 0.
                if (resResult.ErrCode == 0)
                {
                    UserUtil.SaveLoginInfo(userModel, false);
                    AppUtil.GotoDefaultPage(false);
                }
                else
                {
                    divErrMsg.InnerText = resResult.ErrMsg;
                    lnkLogin.HRef = AppUtil.ResolveUrl("~/Login.aspx");
                }
            }
        }
    }
}
