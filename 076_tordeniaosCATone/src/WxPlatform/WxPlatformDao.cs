using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// Storage for WeChat third-party platform data. Most records are keyed by the platform appId,
    /// or by appId plus authorizerAppId for each authorized account.
    /// </summary>
    public interface WxPlatformDao
    {
        #region WxPlatform
        /// <summary>
        /// 增加第三方平台参数信息
        /// </summary>
        /// <param name="platformInfo"></param>
        /// <returns></returns>
        int AddPlatformInfo(WxPlatformInfoModel platformInfo);

        /// <summary>
        /// 获取第三方平台参数信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        WxPlatformInfoModel GetPlatformInfo(string appId);

        /// <summary>
        /// 删除第三方平台参数信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        int DeletePlatformInfo(string appId);

        /// <summary>
        /// 是否存在第三方平台参数信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        int ExistsPlatformInfo(string appId);

        /// <summary>
        /// 更新组件verifyticket
        /// </summary>
        /// <param name="verifyTicketModel"></param>
        /// <returns></returns>
       int UpdateVerifyTicket(WXComponentVerifyTicketModel verifyTicketModel);

        /// <summary>
        /// 获取组件Verifyticket信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        WXComponentVerifyTicketModel GetVerifyTicket(string appId);

        #endregion

        #region AccessToken
        /// <summary>
        /// 更新组件Accesstoken
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        int UpdateAccessToken(WXComponentAccessTokenModel accessToken);

        /// <summary>
        /// 获取组件Accesstoken
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        WXComponentAccessTokenModel GetAccessToken(string appId);

        /// <summary>
        /// 更新授权公众号AccessToken信息
        /// </summary>
        /// <param name="authAccessToken"></param>
        /// <returns></returns>
        int UpdateAuthorizerAccessToken(WXAuthorizerAccessTokenModel authAccessToken);

        /// <summary>
        /// 获取授权方AccessToken
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        WXAuthorizerAccessTokenModel GetAuthorizerAccessToken(string appId,string authorizerAppId);

        /// <summary>
        /// 更新PreAuthCode信息
        /// </summary>
        /// <param name="preAuthCode"></param>
        /// <returns></returns>
        int UpdatePreAuthCode(WXComponentPreAuthCodeModel preAuthCode);

        /// <summary>
        /// 获取PreAuthCode信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        WXComponentPreAuthCodeModel GetPreAuthCode(string appId);
        #endregion

        #region AuthorizerInfo
        /// <summary>
        /// 增加授权方账号基本信息
        /// </summary>
        /// <param name="authorizerInfo"></param>
        /// <returns></returns>
        int AddAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo);

        /// <summary>
        ///获取授权方账户信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        WxAuthorizerInfoModel GetAuthorizerInfo(string appId,string authorizerAppId);

        /// <summary>
        /// 更新授权方基本信息
        /// </summary>
        /// <param name="authorizerInfo"></param>
        /// <returns></returns>
        int UpdateAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo);

        /// <summary>
        /// 获取授权帐户列表
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        List<WxAuthorizerInfoModel> GetAuthorizerInfoList(string appId);

        /// <summary>
        /// 删除授权帐户信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        int DeleteAuthorizerInfo(string appId,string authorizerAppId);

        /// <summary>
        /// 是否存在授权帐户
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        int ExistsAuthorizerInfo(string appId, string authorizerAppId);
        #endregion

        #region 授权码
        /// <summary>
        /// 更新授权码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int UpdateAuthorizationCode(WXAuthorizationCodeModel model);

        /// <summary>
        /// 获取授权码信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        WXAuthorizationCodeModel GetAuthorizationCode(string appId, string authorizerAppId);
        #endregion

        #region 授权信息
        /// <summary>
        /// 更新授权信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int UpdateAuthorizationInfo(WXAuthorizationInfoModel model);

        /// <summary>
        /// 获取授权信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        WXAuthorizationInfoModel GetAuthorizationInfo(string appId, string authorizerAppId);
        #endregion

        #region 公众号相关
        /// <summary>
        /// Returns an int status. The model carries its own appId as the key.
        /// </summary>
        int SaveWXPublicAcountInfo(WXPublicAccountModel publicAcount);
        /// <summary>
        /// Reads the public account record by appId.
        /// </summary>
        WXPublicAccountModel GetWXPublicAcountInfo(string appId);
        #endregion
    }
}
