using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.CATone.Msg;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// Every model that ResResult may carry back needs a ServiceKnownType entry here. Note that
    /// GetPlatformInfo below has no OperationContract, so it is not exposed remotely.
    /// </summary>
    [ServiceKnownType(typeof(WxPlatformInfoModel))]
    [ServiceKnownType(typeof(WXComponentAccessTokenModel))]
    [ServiceKnownType(typeof(WXComponentVerifyTicketModel))]
    [ServiceKnownType(typeof(WXAuthorizerAccessTokenModel))]
    [ServiceKnownType(typeof(WXComponentPreAuthCodeModel))]
    [ServiceKnownType(typeof(WXAuthorizationInfoModel))]
    [ServiceKnownType(typeof(WXAuthorizationCodeModel))]
    [ServiceKnownType(typeof(WXPublicAccountModel))]
    [ServiceKnownType(typeof(WXAuthEventNoticeModel))]
    [ServiceKnownType(typeof(WxAuthorizerInfoModel))]
    [ServiceKnownType(typeof(MsgModel))]
   
    [ServiceContract]
    public interface WxPlatformService
    {
        #region WxPlatform
        /// <summary>
        /// 增加第三方平台参数信息
        /// </summary>
        /// <param name="platformInfo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddPlatformInfo(WxPlatformInfoModel platformInfo);
        /// <summary>
        /// 获取第三方平台参数信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        ResResult GetPlatformInfo(string appId);

        /// <summary>
        /// 删除第三方平台参数信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeletePlatformInfo(string appId);

        /// <summary>
        /// 是否存在第三方平台参数信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ExistsPlatformInfo(string appId);

        /// <summary>
        /// 更新組件VerifyTicket
        /// </summary>
        /// <param name="verifyTicketModel"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateVerifyTicket(WXComponentVerifyTicketModel verifyTicketModel);

        /// <summary>
        /// 获取组件VerifyTicket信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetVerifyTicket(string appId);
        #endregion

        #region AccessToken
        /// <summary>
        /// 更新组件AccessToken
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAccessToken(WXComponentAccessTokenModel accessToken);

        /// <summary>
        /// 获取组件AccessToken
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAccessToken(string appId);

        /// <summary>
        /// 更新授权公众号AccessToken信息
        /// </summary>
        /// <param name="authAccessToken"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAuthorizerAccessToken(WXAuthorizerAccessTokenModel authAccessToken);

        /// <summary>
        /// 获取授权方AccessToken
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAuthorizerAccessToken(string appId, string authorizerAppId);

        /// <summary>
        /// 更新PreAuthCode信息
        /// </summary>
        /// <param name="preAuthCode"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdatePreAuthCode(WXComponentPreAuthCodeModel preAuthCode);

        /// <summary>
        /// 获取PreAuthCode信息
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetPreAuthCode(string appId);
        #endregion

        #region AuthorizerInfo
        /// <summary>
        /// 增加授权方账号基本信息
        /// </summary>
        /// <param name="authorizerInfo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo);

        /// <summary>
        /// 获取授权方账户信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAuthorizerInfo(string appId, string authorizerAppId);

        /// <summary>
        /// 更新授权方基本信息
        /// </summary>
        /// <param name="authorizerInfo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo);

        /// <summary>
        /// 获取授权帐户列表
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAuthorizerInfoList(string appId);

        /// <summary>
        /// 删除授权帐户信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteAuthorizerInfo(string appId, string authorizerAppId);

        /// <summary>
        /// 是否存在授权帐户
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ExistsAuthorizerInfo(string appId, string authorizerAppId);
        #endregion

        #region 授权码
        /// <summary>
        /// 更新授权码
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAuthorizationCode(WXAuthorizationCodeModel model);

        /// <summary>
        /// 获取授权码信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAuthorizationCode(string appId, string authorizerAppId);
        #endregion

        #region 授权信息
        /// <summary>
        /// 更新授权信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAuthorizationInfo(WXAuthorizationInfoModel model);

        /// <summary>
        /// 获取授权信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAuthorizationInfo(string appId, string authorizerAppId);
        #endregion

        #region 公众号相关
        /// <summary>
        /// Remote wrapper over WxPlatformDao.SaveWXPublicAcountInfo; the spelling must match on
        /// both sides.
        /// </summary>
        [OperationContract]
        ResResult SaveWXPublicAcountInfo(WXPublicAccountModel publicAcount);

        /// <summary>
        /// Reads the public account record by appId; the WXPublicAccountModel known type lets it be
        /// returned inside ResResult.
        /// </summary>
        [OperationContract]
        ResResult GetWXPublicAcountInfo(string appId);
        #endregion
    }

}
