/*
 * Base page for the ASP.NET pages that Baidu's OAuth redirects back to. During initialization it
 * works out the client from the user agent or the from query value and loads the logged-in user
 * from session. It then checks the callback's error, state and code values and resolves the area
 * settings from the state. Finally it exchanges the code for a Baidu OpenID and stores it for the
 * user. Any failure logs the client IP and URL and transfers to the error page, so derived pages
 * can rely on UserInfo, AreaParams and ClientSystem only when OnInit finished without a transfer.
 */
using System;
using System.Linq;
using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.CATone.Baidu;
using log4net;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 百度页面基类
    /// </summary>
    public abstract class BaiduPageBase : System.Web.UI.Page
    {
        /// <summary>
        /// 授权回调的页面URL
        /// </summary>
        protected abstract string RedirectUri { get; }
        /// <summary>
        /// 百度授权状态
        /// </summary>
        protected string AuthState
        {
            get
            {
                // Read fresh from the callback query on every access; ValidateState expects it to
                // contain at least one '-'.
                return Request.QueryString["state"];
            }
        }
        /// <summary>
        /// 百度授权错误信息
        /// </summary>
        protected string AuthError
        {
            get
            {
                return Request.QueryString["error"];
            }
        }
        /// <summary>
        /// 百度授权代码（30分钟无效，只能使用一次）
        /// </summary>
        protected string AuthCode
        {
            get
            {
                // Only checked for emptiness in ValidateData, then passed with RedirectUri and the
                // area's app key and secret to GetBaiduUserInfo in OnInit.
                return Request.QueryString["code"];
            }
        }

        /// <summary>
        /// 取得百度的openid
        /// </summary>
        protected string OpenID
        {
            get
            {
                // Gives an empty string instead of null when no session user was loaded.
                if (UserInfo == null) return "";

                return UserInfo.BaiduOpenID;
            }
        }
        /// <summary>
        /// 取得当前用户ID
        /// </summary>
        protected int UserID
        {
            get
            {
                // 0 doubles as "no user", matching ValidateData, which rejects a UserID of 0 the
                // same way as a missing user.
                if (UserInfo == null) return 0;

                return UserInfo.UserID;
            }
        }
        /// <summary>
        /// 客户端
        /// </summary>
        protected ClientSystem ClientSystem { get; set; }
        /// <summary>
        /// 用户信息
        /// </summary>
        protected UserModel UserInfo { get; set; }
        /// <summary>
        /// 取得或是设置场区参数
        /// </summary>
        protected AreaParamsModel AreaParams { get; set; }

        /// <summary>
        /// 页面运行时发生
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

        
            //添加了来源的判断
            try
            {
                // Alipay is tested before WeChat, so a user agent containing both markers resolves
                // to Alipay.
                if (System.Web.HttpContext.Current.Request.UserAgent.Contains("AlipayClient"))
                {

                    ClientSystem = ClientSystem.Alipay;//支付宝客户端  

                }
                else if (System.Web.HttpContext.Current.Request.UserAgent.Contains("MicroMessenger"))
                {
                    ClientSystem = ClientSystem.WeiXin;//微信
                }
                else
                {
                    // Any other client takes its type from the numeric from value, e.g. from=2
                    // casts to (ClientSystem)2, while missing or empty gives 0. A non-numeric or
                    // out-of-Int16-range value throws and lands in the catch below.
                    int fromid = string.IsNullOrEmpty(Request.QueryString["from"]) ? 0 : Convert.ToInt16(Request.QueryString["from"]);
                    ClientSystem = (ClientSystem)fromid;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}非法请求：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString), ex);
                // Error code 2 marks a request whose client type could not be determined.
                Server.Transfer("~/error.aspx?code=2", false);
                return;
            }


            #region 检查用户的登录状态
            UserInfo = UserUtil.GetUserInfoFromSession();

            // ValidateData also fills AreaParams through ValidateState, so it must run before the
            // Baidu call below, which reads AreaParams.BaiduConfig.
            if (!ValidateData()) return;
            #endregion

            #region 获取百度OpenId
            try
            {
                //从百度的接口取得OpenID
                BaiduMapService baidu = ObjectFactory.GetService<BaiduMapService>();
                // Exchanges the one-time authorization code; on success the Baidu user is read
                // from Data2 through an as-cast to BaiduUserInfo.
                os.Util.ResResult getBaiduResult = baidu.GetBaiduUserInfo(AuthCode, AreaParams.BaiduConfig.BaiduAppKey, AreaParams.BaiduConfig.BaiduAppSecret, RedirectUri);
                if (getBaiduResult.ErrCode != 0)
                {
                    Server.Transfer("~/error.aspx?msg=" + HttpHelper.UrlEncode(getBaiduResult.ErrMsg), false);
                    return;
                }
                //获取车安通用户
                BaiduUserInfo baiduUserInfo = getBaiduResult.Data2 as BaiduUserInfo;
                CAToneUserWebService userService = ObjectFactory.GetWebService<CAToneUserWebService>();
                // The OpenID is saved for the session user through the web service first, and
                // UserInfo.BaiduOpenID is set only after the service returns ErrCode 0.
                ResResult updateResult = userService.UpdateBaiduOpenId(UserInfo.UserID, baiduUserInfo.OpenID);
                if (updateResult.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("{0} - 更新车安通用户的百度openid时出现错误：{1}, {2}", HttpHelper.GetIpAddress(), Request.Url.OriginalString, updateResult.ErrMsg));
                    Server.Transfer("~/error.aspx?msg=" + HttpHelper.UrlEncode(updateResult.ErrMsg), false);
                    return;
                }
                else
                {
                    UserInfo.BaiduOpenID = baiduUserInfo.OpenID;
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0} - 获取百度授权用户信息时出现错误：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString), ex);
                // The exception message is URL-encoded into the error page query so arbitrary text
                // survives as one parameter.
                Server.Transfer("~/error.aspx?msg=" + HttpHelper.UrlEncode(ex.Message), false);

            }
            #endregion
        }
        /// <summary>
        /// 检查数据的有效性
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidateData()
        {
            //检查是否已登录
            if (UserInfo == null || UserInfo.UserID == 0)
            {
                // Checks run in a fixed order: session user, Baidu error flag, presence of state
                // and code, then the state's contents. The first failing check logs, transfers and
                // returns false.
                Logger.GetRoot().Error(string.Format("{0} - 用户登录信息已过期，请关闭页面重新进入：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString));
                Server.Transfer("~/error.aspx?msg=用户登录信息已过期，请关闭页面重新进入", false);
                return false;
            }

            #region 判断百度授权的情况
            // A non-empty error value is treated as the user declining authorization and is
            // checked before state and code, so it gets its own message.
            if (!string.IsNullOrEmpty(AuthError))
            {
                Logger.GetRoot().Error(string.Format("{0} - 百度用户取消了授权：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString));
                Server.Transfer("~/error.aspx?msg=取消了授权", false);
                return false;
            }
            if (string.IsNullOrEmpty(AuthState) || string.IsNullOrEmpty(AuthCode))
            {
                Logger.GetRoot().Error(string.Format("{0} - 参数缺少，请关闭页面重新进入：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString));
                Server.Transfer("~/error.aspx?msg=参数缺少，请关闭页面重新进入", false);
                return false;
            }
            try
            {
                // ValidateState throws for a malformed state or an unusable area and that message
                // reaches the error page; a false return gets the generic invalid-parameter
                // message instead.
                if (!ValidateState())
                {
                    Logger.GetRoot().Error(string.Format("{0} - 参数无效，请关闭页面重新进入：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString));
                    Server.Transfer("~/error.aspx?msg=参数无效，请关闭页面重新进入", false);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0} - 检查State值时出现错误：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString), ex);
                Server.Transfer("~/error.aspx?msg=" + HttpHelper.UrlEncode(ex.Message), false);
                return false;
            }

            #endregion

            return true;
        }
        /// <summary>
        /// 取得场区参数
        /// </summary>
        /// <param name="areaId"></param>
        protected virtual void GetAreaParams(string areaId)
        {
            //取得场区ID
            int id = 0;
            // Rejects empty and non-integer ids, e.g. "12" gives 12 while "12a" throws.
            if (string.IsNullOrEmpty(areaId) || !int.TryParse(areaId, out id))
            {
                throw new Exception("场区参数无效");
            }
            //取得场区信息
            AreaParams = AppUtil.GetAreaFromCache(id);
            if (AreaParams == null)
            {
                throw new Exception("场区参数无效");
            }
            // A missing BaiduConfig is rejected here because OnInit reads its app key and secret
            // without a null check.
            if (AreaParams.BaiduConfig == null)
            {
                throw new Exception("未配置百度参数无效");
            }
        }
        /// <summary>
        /// 检查State值的有效性，并且取得场区参数
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidateState()
        {
            // The area id is the second '-'-separated part: "abc-12" and "abc-12-x" both give area
            // 12, while "abc" has one part and throws.
            string[] states = AuthState.Split('-');
            if (states.Length < 2) throw new Exception("参数无效");

            GetAreaParams(states[1]);

            // The base version returns true or throws; an override returning false is reported by
            // ValidateData as invalid parameters.
            return true;
        }
    }
}
