/*
 * Exposes WeChat third-party platform storage operations by wrapping each WxPlatformDao call in
 * the same envelope: create a ResResult, call the DAO, then set Success and ErrCode. On any
 * exception the result is replaced by a failure ResResult carrying the exception message, and the
 * error is logged with the relevant app ids. The DAO is obtained lazily from ObjectFactory on
 * first use and reused afterwards. Get methods place the fetched model in Data2, or a list in
 * List, and report 失败 when nothing was found while still setting Success true, so callers must
 * check ErrCode as well as Success. Exists methods report 记录已存在 when a record is found and 成功
 * otherwise.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.WxPlatform
{
	/// <summary>
	/// 第三方开放平台处理类
	/// </summary>
	public class WxPlatformBusiness : WxPlatformService
	{
		/// <summary>
		/// 数据访问
		/// </summary>
		private WxPlatformDao _platformDao;
		/// <summary>
		/// Creates the DAO through ObjectFactory.GetDao on first access and caches it in
		/// _platformDao. There is no locking, so two threads making the first access together may
		/// each call GetDao, and the later assignment is the one kept.
		/// </summary>
		private WxPlatformDao PlatformDao
		{
			get
			{
				if (_platformDao == null)
				{
					_platformDao = ObjectFactory.GetDao<WxPlatformDao>();
				}
				return _platformDao;
			}
		}

		#region ==========车安通在微信第三方平台的基本信息=============

		/// <summary>
		/// 添加未授权的自己的微信第三方平台的基本信息
		/// <param name="platformInfo">要添加的数据</param>
		/// </summary>
		public ResResult AddPlatformInfo(WxPlatformInfoModel platformInfo)
		{
            ResResult resRes = new ResResult();
			try
			{
				// Success follows the row count, while ErrCode is 成功 regardless. A DAO return of 0
				// therefore gives Success false with ErrCode 成功, and a return of 1 gives Success
				// true.
				int affectNum = PlatformDao.AddPlatformInfo(platformInfo);
				resRes.Success = affectNum > 0;
				resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                // The catch path drops the object built so far and returns a new ResResult made
                // from 失败 and ex.Message. Callers see the exception text rather than any Success
                // or Data2 set before the throw.
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                // The log line includes both the platform AppId and the VerifyTicket of the input
                // model.
                Logger.GetRoot().Error(string.Format("添加车安通在微信平台的基本信息时出现错误.appid={0},verifyTicket={1}", platformInfo.AppId, platformInfo.VerifyTicket), ex);
			}
			return resRes;
		}

		/// <summary>
		/// 获取微信第三方平台的基本信息
		/// </summary>
		public ResResult GetPlatformInfo(string appId)
		{
            ResResult resRes = new ResResult();
			try
			{
				WxPlatformInfoModel platformInfo = PlatformDao.GetPlatformInfo(appId);
                resRes.Success = true;
                resRes.Data2 = platformInfo;
                // Success stays true even when the DAO finds nothing. A null model is reported
                // only through ErrCode 失败 with Data2 null, so callers must test ErrCode or Data2
                // before using the result.
                resRes.ErrCode = platformInfo == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("获取车安通在微信平台的基本信息时出现错误.appid={0}", appId), ex);
			}
			return resRes;
		}

		/// <summary>
		/// 删除微信第三方平台的基本信息
		/// </summary>
		/// <param name="appId">微信第三方平台ID</param>
		public ResResult DeletePlatformInfo(string appId)
		{
            ResResult resRes = new ResResult();
			try
			{
				// The DAO return value is not read, so removing an appId that has no row still
				// reports Success true and 成功.
				PlatformDao.DeletePlatformInfo(appId);
				resRes.Success = true;
				resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("删除车安通在微信平台的基本信息时出现错误.appid={0}", appId), ex);
			}
			return resRes;
		}

        /// <summary>
        /// 是否存在微信第三方平台的基本信息
        /// </summary>
        /// <param name="appId">微信第三方平台ID</param>
        public ResResult ExistsPlatformInfo(string appId)
        {
            ResResult resRes = new ResResult();
            try
            {
                int result = PlatformDao.ExistsPlatformInfo(appId);
                resRes.Success = true;
                // ErrCode carries the answer: any count above 0, for example 1 or 2, maps to
                // 记录已存在, while 0 maps to 成功, meaning no record exists. Success only says that the
                // query ran.
                resRes.ErrCode = result > 0 ? (int)EnumErrCode.记录已存在 : (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("根据微信平台ID判断是否存在平台记录时出现错误.appid={0}", appId), ex);
            }
            return resRes;
        }
        #endregion

        #region =======验证票据信息==========

		/// <summary>
		/// 更新验证票据信息
		/// </summary>
		/// <param name="verifyTicketModel">验证票据信息</param>
        public ResResult UpdateVerifyTicket(WXComponentVerifyTicketModel verifyTicketModel)
		{
            ResResult resRes = new ResResult();
			try
			{
			    // Like the other Update methods, this ignores any count the DAO returns. Reaching
			    // the next line without an exception is treated as success.
			    PlatformDao.UpdateVerifyTicket(verifyTicketModel);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("更新验证票据信息时出现错误.appid={0}", verifyTicketModel.AppId), ex);
			}
			return resRes;
		}

		/// <summary>
		/// 获取验证票据信息
		/// </summary>
		/// <param name="appId">微信第三方平台ID</param>
		/// <returns>验证票据信息</returns>
        public ResResult GetVerifyTicket(string appId)
		{
            ResResult resRes = new ResResult();
			try
			{
				// A missing ticket for the appId yields Success true, ErrCode 失败 and Data2 null,
				// the same lookup convention as GetPlatformInfo.
				WXComponentVerifyTicketModel model = PlatformDao.GetVerifyTicket(appId);
                resRes.Success = true;
                resRes.Data2 = model;
                resRes.ErrCode = model == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("获取验证票据信息时出现错误.appid={0}", appId), ex);
			}
			return resRes;
		}
		#endregion

		#region ==========作为第三方的自己的AccessToken=========

		/// <summary>
		/// 更新作为第三方的自己的AccessToken
		/// </summary>
		/// <param name="accessToken">作为第三方的自己的AccessToken</param>
		public ResResult UpdateAccessToken(WXComponentAccessTokenModel accessToken)
		{
            ResResult resRes = new ResResult();
			try
			{
                // DAO exceptions are caught below and converted into a 失败 result, so this method
                // does not throw for storage failures.
                PlatformDao.UpdateAccessToken(accessToken);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				// Only the appid of the token model is written to the error log.
				Logger.GetRoot().Error(string.Format("更新作为第三方的自己的AccessToken时出现错误.appid={0}", accessToken.AppId), ex);
			}
			return resRes;
		}

		/// <summary>
		/// 获取作为第三方的自己的AccessToken
		/// </summary>
		/// <param name="appId">微信第三方平台ID</param>
		/// <returns>作为第三方的自己的AccessToken</returns>
		public ResResult GetAccessToken(string appId)
		{
            ResResult resRes = new ResResult();
			try
			{
				// Whatever the DAO returns is placed in Data2 unchanged; this layer does not read
				// any expiry field of the token model.
				WXComponentAccessTokenModel AccessToken = PlatformDao.GetAccessToken(appId);
                resRes.Success = true;
                resRes.Data2 = AccessToken;
                resRes.ErrCode = AccessToken == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("获取作为第三方的自己的AccessToken时出现错误.appid={0}", appId), ex);
			}
			return resRes;
		}
		#endregion

		#region ==============授权的微信公众的AccessToken============
        /// <summary>
        /// 更新微信公众平台的AccessToken
        /// </summary>
        /// <param name="authAccessToken">授权方的AccessToken</param>
        public ResResult UpdateAuthorizerAccessToken(WXAuthorizerAccessTokenModel authAccessToken)
		{
            ResResult resRes = new ResResult();
			try
			{
				PlatformDao.UpdateAuthorizerAccessToken(authAccessToken);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				// Only the appid of the authorizer token model is written to the error log.
				Logger.GetRoot().Error(string.Format("更新授权方的AccessToken时出现错误.appid={0}", authAccessToken.AppId), ex);
			}
			return resRes;
		}

        /// <summary>
        /// 获取微信公众平台的AccessToken
        /// </summary>
        /// <param name="appId">微信第三方平台ID</param>
        /// <param name="authorizerAppId">授权的公众号appid</param>
        /// <returns>授权方的AccessToken</returns>
        public ResResult GetAuthorizerAccessToken(string appId, string authorizerAppId)
		{
            ResResult resRes = new ResResult();
			try
			{
				// The lookup is keyed by both the platform appId and the authorizer's appid, but
				// the error log below records only appId.
				WXAuthorizerAccessTokenModel AccessToken = PlatformDao.GetAuthorizerAccessToken(appId, authorizerAppId);
                resRes.Success = true;
                resRes.Data2 = AccessToken;
                resRes.ErrCode = AccessToken == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("获取授权方的AccessToken时出现错误.appid={0}", appId), ex);
			}
			return resRes;
		}
		#endregion

		#region=============预授权码==============
		/// <summary>
		/// 更新预授权码
		/// </summary>
		/// <param name="preAuthCode">预授权码</param>
        public ResResult UpdatePreAuthCode(WXComponentPreAuthCodeModel preAuthCode)
        {
            ResResult resRes = new ResResult();
			try
			{
				PlatformDao.UpdatePreAuthCode(preAuthCode);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				// Unlike most log lines here, this one appends the whole pre-auth code model,
				// serialized to JSON by ObjectFactory.JsonSerialize, after the appid.
				Logger.GetRoot().Error(string.Format("更新预授权码时出现错误.appid={0},{1}", preAuthCode.AppId, ObjectFactory.JsonSerialize<WXComponentPreAuthCodeModel>(preAuthCode)), ex);
			}
			return resRes;
		}

		/// <summary>
		/// 获取预授权码
		/// </summary>
		/// <param name="appId">appid</param>
		/// <returns>预授权码</returns>
		public ResResult GetPreAuthCode(string appId)
		{
            ResResult resRes = new ResResult();
			try
			{
				WXComponentPreAuthCodeModel preAuthCode = PlatformDao.GetPreAuthCode(appId);
                resRes.Success = true;
                resRes.Data2 = preAuthCode;
                resRes.ErrCode = preAuthCode == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("获取预授权码时出现错误.appid={0}", appId), ex);
			}
			return resRes;
		}
		#endregion

		#region ==========微信第三方平台授权的公众号信息============ 
		/// <summary>
		/// 添加车安通在微信第三方平台授权的公众号的信息
		/// </summary>
        /// <param name="authorizerInfo">授权数据</param>
        public ResResult AddAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo)
        {
            ResResult resRes = new ResResult();
			try
			{
				// As in AddPlatformInfo, a zero row count gives Success false but ErrCode 成功.
				int AffectNum = PlatformDao.AddAuthorizerInfo(authorizerInfo);
                resRes.Success = AffectNum > 0;
                resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("微信第三方平台授权方的基本信息时出现错误.appid={0},AuthorizerAppId={1}", authorizerInfo.AppId, authorizerInfo.AuthorizerAppId), ex);
			}
			return resRes;
		}

		/// <summary>
		/// 获取车安通在微信第三方平台授权的公众号的信息
		/// </summary>
		/// <param name="appId">微信第三方平台ID</param>
		/// <param name="authorizerAppId">授权的公众号appid</param>
		public ResResult GetAuthorizerInfo(string appId, string authorizerAppId)
		{
            ResResult resRes = new ResResult();
			try
			{
				// Looks up one authorizer record by the pair of platform appId and authorizer
				// appid. When none is found, ErrCode is 失败 while Success is true.
				WxAuthorizerInfoModel platformInfo = PlatformDao.GetAuthorizerInfo(appId, authorizerAppId);
                resRes.Success = true;
                resRes.Data2 = platformInfo;
                resRes.ErrCode = platformInfo == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("获取车安通在微信第三方平台的授权方基本信息时出现错误.appid={0},authorizerAppId={1}", appId, authorizerAppId), ex);
			}
			return resRes;
		}

        /// <summary>
        /// 更新车安通在微信第三方平台授权的公众号的信息
        /// </summary>
        /// <param name="authorizerInfo">授权数据</param>
        public ResResult UpdateAuthorizerInfo(WxAuthorizerInfoModel authorizerInfo)
        {
            ResResult resRes = new ResResult();
            try
            {
                // Any DAO return value is ignored; only an exception changes the result to 失败.
                this.PlatformDao.UpdateAuthorizerInfo(authorizerInfo);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("更新预授权码时出现错误.appid={0},AuthorizerAppId={1}", authorizerInfo.AppId, authorizerInfo.AuthorizerAppId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 获取授权方信息列表
        /// </summary>
        /// <param name="appId">第三方平台ID</param>
        public ResResult GetAuthorizerInfoList(string appId)
        {
            ResResult resRes = new ResResult();
            try
            {
                // The DAO returns a List of WxAuthorizerInfoModel, which the next line copies into
                // a List<ResultData>; this works because the model derives from ResultData.
                List<WxAuthorizerInfoModel> modelList = PlatformDao.GetAuthorizerInfoList(appId);
                resRes.Success = true;
                // A null modelList makes the List constructor throw ArgumentNullException, so that
                // case ends in the catch block with 失败 and the exception text. An empty list gives
                // Success true, ErrCode 成功 and an empty List.
                resRes.List = new List<ResultData>(modelList);
                resRes.ErrCode = modelList == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("获取第三方平台授权方信息列表错误.appid={0}", appId), ex);
            }
            return resRes;
        }

		/// <summary>
		/// 删除车安通在微信第三方平台授权的公众号信息
		/// </summary>
		/// <param name="appId">微信第三方平台ID</param>
		/// <param name="authorizerAppId">授权的公众号ID</param>
		public ResResult DeleteAuthorizerInfo(string appId, string authorizerAppId)
		{
            ResResult resRes = new ResResult();
			try
			{
				// Deletes by the pair of appId and authorizer appid. As with DeletePlatformInfo, a
				// delete that matched nothing still reports 成功.
				PlatformDao.DeleteAuthorizerInfo(appId, authorizerAppId);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
			}
			catch (Exception ex)
			{
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
				Logger.GetRoot().Error(string.Format("删除车安通在微信第三方平台的授权方基本信息时出现错误.appid={0},authorizerAppId={1}", appId, authorizerAppId), ex);
			}
			return resRes;
		}

        /// <summary>
        /// 是否存在微信第三方平台的授权信息
        /// </summary>
        /// <param name="appId">微信第三方平台ID</param>
        /// <param name="authorizerAppId">授权方的appid</param>
        public ResResult ExistsAuthorizerInfo(string appId, string authorizerAppId)
        {
            ResResult resRes = new ResResult();
            try
            {
                // Uses the same convention as ExistsPlatformInfo: a positive count returns 记录已存在,
                // and zero returns 成功.
                int result = PlatformDao.ExistsAuthorizerInfo(appId, authorizerAppId);
                resRes.Success = true;
                resRes.ErrCode = result > 0 ? (int)EnumErrCode.记录已存在 : (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("判断是否存在微信第三方平台的授权方时出现错误.appid={0},authorizerAppId={1}", appId, authorizerAppId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 更新授权码信息
        /// </summary>
        /// <param name="model">授权码信息</param>
        public ResResult UpdateAuthorizationCode(WXAuthorizationCodeModel model)
        {
            ResResult resRes = new ResResult();
            try
            {
                // The model supplies both AppId and AuthorizerAppId; the failure log reads both
                // from it.
                PlatformDao.UpdateAuthorizationCode(model);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("更新授权编码时出现错误.appid={0},AuthorizerAppId={1}", model.AppId, model.AuthorizerAppId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 获取授权码信息
        /// </summary>
        /// <param name="appId">微信第三方平台ID</param>
        /// <param name="authorizerAppId">授权方的appid</param>
        /// <returns>授权信息</returns>
        public ResResult GetAuthorizationCode(string appId, string authorizerAppId)
        {
            ResResult resRes = new ResResult();
            try
            {
                WXAuthorizationCodeModel model = PlatformDao.GetAuthorizationCode(appId, authorizerAppId);
                resRes.Success = true;
                // Here ErrCode is set before Data2, unlike most getters, but both are assigned
                // before the return, so the order does not change the result.
                resRes.ErrCode = model == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
                resRes.Data2 = model;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("获取授权编码时出现错误.appid={0}", appId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 更新授权信息
        /// </summary>
        /// <param name="model">授权信息</param>
        public ResResult UpdateAuthorizationInfo(WXAuthorizationInfoModel model)
        {
            ResResult resRes = new ResResult();
            try
            {
                PlatformDao.UpdateAuthorizationInfo(model);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("更新授权信息时出现错误.appid={0},AuthorizerAppId={1}", model.AppId, model.AuthorizerAppId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 获取授权信息
        /// </summary>
        /// <param name="appId">微信第三方平台ID</param>
        /// <param name="authorizerAppId">授权方的appid</param>
        /// <returns>授权信息</returns>
        public ResResult GetAuthorizationInfo(string appId, string authorizerAppId)
        {
            ResResult resRes = new ResResult();
            try
            {
                // Not-found handling matches GetAuthorizationCode: Success true, ErrCode 失败 and
                // Data2 null.
                WXAuthorizationInfoModel model = PlatformDao.GetAuthorizationInfo(appId, authorizerAppId);
                resRes.Success = true;
                resRes.ErrCode = model == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
                resRes.Data2 = model;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("获取授权信息时出现错误.appid={0}", appId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 保存微信公众号账号信息
        /// </summary>
        /// <param name="publicAcount">微信公众号账号信息</param>
        public ResResult SaveWXPublicAcountInfo(WXPublicAccountModel publicAcount)
        {
            ResResult resRes = new ResResult();
            try
            {
                // Only an exception from SaveWXPublicAcountInfo turns the result into 失败; any
                // value it returns is not read.
                PlatformDao.SaveWXPublicAcountInfo(publicAcount);
                resRes.Success = true;
                resRes.ErrCode = (int)EnumErrCode.成功;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("保存微信公众号的账号信息.appid={0}", publicAcount.AppId), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 获取微信公众号账号信息
        /// </summary>
        /// <param name="appId">微信公众号appid</param>
        /// <returns>微信账号的信息</returns>
        public ResResult GetWXPublicAcountInfo(string appId)
        {
            ResResult resRes = new ResResult();
            try
            {
                // This lookup is keyed by the official account appid alone, not by the platform
                // appid and authorizer pair used elsewhere. An absent account gives ErrCode 失败 and
                // null Data2.
                WXPublicAccountModel model = PlatformDao.GetWXPublicAcountInfo(appId);
                resRes.Success = true;
                resRes.ErrCode = model == null ? (int)EnumErrCode.失败 : (int)EnumErrCode.成功;
                resRes.Data2 = model;
            }
            catch (Exception ex)
            {
                resRes.ErrCode = (int)EnumErrCode.失败;
                resRes = new ResResult((int)EnumErrCode.失败, ex.Message);
                Logger.GetRoot().Error(string.Format("获取微信公众号账号信息时出现错误.appid={0}", appId), ex);
            }
            return resRes;
        }
        #endregion
    }
}
