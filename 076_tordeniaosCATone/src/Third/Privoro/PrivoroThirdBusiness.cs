/*
 * Talks to a hotel management platform over HTTP POST to log in, log out and look up room orders
 * by mobile number, then uses the order lookup to decide whether a guest is currently staying.
 * Each call signs the request with the secret, serializes it to JSON, posts it with its own
 * configured timeout and deserializes the reply into a typed response. An empty reply, an
 * exception from the post or an unparsable reply each yield PrivoroResponse(false) instead of an
 * exception. ExistsValidOrder takes the session token from PrivoroSessionManager, queries the
 * orders and checks the stay's time window. If the platform reports an invalid session, it renews
 * the token and retries once.
 */
using tordenia.os.Pub.ThirdPlatform;
using tordenia.os.Util;
using System;
using tordenia.os.Pub;
using tordenia.os.CATone.Token;

namespace tordenia.os.CATone.Third.Privoro
{
    /// <summary>
    /// 第三方接口基础业务服务
    ///  调用流程：
    ///    1)调用登录接口hos.auth.userlogin获取session（我们保存），如果返回失败，提示用户重试
    ///    2)调用接口hos.pms.order.query获取对应订单，要求让用户输手机号
    ///    3)判断接口hos.pms.order.query返回的订单是否已入住且未超过离店时间后的延时时长
    /// </summary>
    public class PrivoroThirdBusiness : ThirdBusiness, PrivoroThirdService
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="serviceAddress">请求地址</param>
        /// <param name="secret">私钥</param>
        /// <param name="model">登录请求参数</param>
        /// <returns>登录结果</returns>
        public PrivoroResponse Login(string serviceAddress, string secret, PrivoroRequest model)
        {
            // Null here marks that nothing has failed yet; the parsing step below runs only if the
            // post returned a non-empty body.
            PrivoroResponse response = null;
            string responseJson = null;

            string url = serviceAddress;
            // The signature is set on the model before serialization so that it goes into the
            // posted JSON.
            model.Sign = PrivoroUtil.Sign(model, secret);
            string requestData = ObjectFactory.JsonSerializeNoFormat<PrivoroRequest>(model);
            
            Logger.GetRoot().Info(string.Format("准备从杭州西软酒店管理平台登录:{0}", url));
            
            try
            {
                // An exception thrown by the post is caught below and turned into a failed
                // response, so Login does not throw for transport errors.
                responseJson = PrivoroUtil.CreatePostHttpResponse(url, requestData, PrivoroConfig.LoginTimeout);

                if (string.IsNullOrEmpty(responseJson))
                {
                    Logger.GetRoot().Error("从杭州西软酒店管理平台登录时出现错误: 服务器无应答");
                    response = new PrivoroResponse(false);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("从杭州西软酒店管理平台登录时出现错误", ex);
                response = new PrivoroResponse(false);
            }

            if (response == null)
            {
                try
                {

                    Logger.GetRoot().Info(string.Format("从杭州西软酒店管理平台登录的应答:{0}", responseJson));
                    // Deserialized as PrivoroLoginResponse but returned as the base
                    // PrivoroResponse, so callers must cast to reach login-specific fields.
                    response = ObjectFactory.JsonDeserialize<PrivoroLoginResponse>(responseJson);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("无法解析从杭州西软酒店管理平台登录的应答", ex);
                    response = new PrivoroResponse(false);
                }
            }

            return response;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="serviceAddress">请求地址</param>
        /// <param name="secret">私钥</param>
        /// <param name="appkey">应用ID</param>
        /// <param name="hotelId">酒店ID</param>
        /// <returns>登录结果</returns>
        public PrivoroResponse Login(string serviceAddress, string secret, string appkey, string hotelId)
        {
            // The secret is used twice: once inside the login request itself and once to sign that
            // request.
            PrivoroLoginRequest request = new PrivoroLoginRequest(appkey, secret, hotelId);
            return Login(serviceAddress, secret, request);
        }

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="serviceAddress">请求地址</param>
        /// <param name="secret">私钥</param>
        /// <param name="model">登出请求参数</param>
        /// <returns>登出结果</returns>
        public PrivoroResponse Logout(string serviceAddress, string secret, PrivoroRequest model)
        {
            PrivoroResponse response = null;
            string responseJson = null;

            string url = serviceAddress;
            model.Sign = PrivoroUtil.Sign(model, secret);
            string requestData = ObjectFactory.JsonSerializeNoFormat<PrivoroRequest>(model);
            
            // Unlike Login, this log line includes the serialized request body as well as the URL.
            Logger.GetRoot().Info(string.Format("准备从杭州西软酒店管理平台登出:{0}, \r\n{1}", url, requestData));
            
            try
            {
                responseJson = PrivoroUtil.CreatePostHttpResponse(url, requestData, PrivoroConfig.LogoutTimeout);

                if (string.IsNullOrEmpty(responseJson))
                {
                    Logger.GetRoot().Error("从杭州西软酒店管理平台登出时出现错误: 服务器无应答");
                    response = new PrivoroResponse(false);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("从杭州西软酒店管理平台登出时出现错误", ex);
                response = new PrivoroResponse(false);
            }

            if (response == null)
            {
                try
                {

                    Logger.GetRoot().Info(string.Format("从杭州西软酒店管理平台登出的应答:{0}", responseJson));
                    // A reply that parses but reports an error still comes back as the parsed
                    // object, and its Success value reflects what the platform returned.
                    response = ObjectFactory.JsonDeserialize<PrivoroLogoutResponse>(responseJson);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("无法解析从杭州西软酒店管理平台登出的应答", ex);
                    response = new PrivoroResponse(false);
                }
            }

            return response;
        }

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="serviceAddress">请求地址</param>
        /// <param name="secret">私钥</param>
        /// <param name="appkey">应用ID</param>
        /// <param name="hotelId">酒店ID</param>
        /// <param name="session">会话标识</param>
        /// <returns>登出结果</returns>
        public PrivoroResponse Logout(string serviceAddress, string secret, string appkey, string hotelId, string session)
        {
            // The logout request carries the session instead of the secret, but the secret is
            // still used to sign it.
            PrivoroLogoutRequest request = new PrivoroLogoutRequest(appkey, session, hotelId);
            return Logout(serviceAddress, secret, request);
        }

        /// <summary>
        /// 查询客房订单
        /// </summary>
        /// <param name="serviceAddress">请求地址</param>
        /// <param name="secret">私钥</param>
        /// <param name="model">查询客房订单请求参数</param>
        /// <returns>查询客房订单结果</returns>
        public PrivoroResponse QueryOrder(string serviceAddress, string secret, PrivoroRequest model)
        {
            PrivoroResponse response = null;
            string responseJson = null;

            string url = serviceAddress;
            // Only PrivoroOrderQueryRequest is accepted. This cast runs outside the try blocks, so
            // any other request type throws to the caller.
            PrivoroOrderQueryRequest request = (PrivoroOrderQueryRequest)model;
            // request and model are the same object, so serializing model below includes this
            // signature.
            request.Sign = PrivoroUtil.Sign(request, secret);
            string requestData = ObjectFactory.JsonSerializeNoFormat<PrivoroRequest>(model);
            
            Logger.GetRoot().Info(string.Format("准备从杭州西软酒店管理平台查询客房订单:{0}, \r\n{1}", url, requestData));
            
            try
            {
                // Uses a timeout separate from login and logout, taken from
                // PrivoroConfig.QueryOrderTimeout.
                responseJson = PrivoroUtil.CreatePostHttpResponse(url, requestData, PrivoroConfig.QueryOrderTimeout);
                if (string.IsNullOrEmpty(responseJson))
                {
                    Logger.GetRoot().Error("从杭州西软酒店管理平台查询客房订单时出现错误: 服务器无应答");
                    response = new PrivoroResponse(false);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("从杭州西软酒店管理平台查询客房订单时出现错误", ex);
                response = new PrivoroResponse(false);
            }

            if (response == null)
            {
                try
                {
                    Logger.GetRoot().Info(string.Format("从杭州西软酒店管理平台查询客房订单的应答:{0}", responseJson));
                    // The concrete type matters: ExistsValidOrder casts the result back to
                    // PrivoroOrderQueryResponse to read Results and Code.
                    response = ObjectFactory.JsonDeserialize<PrivoroOrderQueryResponse>(responseJson);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("无法解析从杭州西软酒店管理平台查询客房订单的应答", ex);
                    response = new PrivoroResponse(false);
                }
            }
            
            return response;
        }

        /// <summary>
        /// 查询客房订单
        /// </summary>
        /// <param name="serviceAddress">请求地址</param>
        /// <param name="secret">私钥</param>
        /// <param name="appkey">应用ID</param>
        /// <param name="aHotelId">PMS酒店账号(查询主及从应填相同值)</param>
        /// <param name="bHotelId">PA(物理地址)(匹配中文PA值，前4位)</param>
        /// <param name="session">会话标识</param>
        /// <param name="mobile">手机号</param>
        /// <returns>查询客房订单结果</returns>
        public PrivoroResponse QueryOrder(string serviceAddress, string secret, string appkey, string aHotelId, string bHotelId, string session, string mobile)
        {
            PrivoroOrderQueryRequest request = new PrivoroOrderQueryRequest(appkey, session, aHotelId, bHotelId, mobile);
            // Builds the typed request so that the cast in the other overload succeeds.
            return QueryOrder(serviceAddress, secret, request);
        }

        /// <summary>
        /// 检查某个手机号在指定旅店是否存在有效的入住订单
        /// </summary>
        /// <param name="thirdPlatformInfo">第三方平台信息</param>
        /// <param name="mobile">手机号</param>
        /// <returns>查询结果，入住订单的状态为有效时返回成功，否则返回失败</returns>
        public ResResult ExistsValidOrder(ThirdPlatformModel thirdPlatformInfo, string mobile)
        {
            // Starts with sessionRenewed false, so at most one session renewal and retry can
            // happen per call.
            return this.ExistsValidOrder(thirdPlatformInfo, mobile, false);
        }

        private ResResult ExistsValidOrder(ThirdPlatformModel thirdPlatformInfo, string mobile, bool sessionRenewed)
        {
            // Starts as a failure with code 1. Only the time-window check below sets ErrCode to 0,
            // so a failed query that is not a session error returns this default message.
            ResResult resResult = new ResResult(1, "无法从酒店平台查询入住订单");

            try
            {
                //杭州西软旅店管理平台的登录处理
                TokenModel token = PrivoroSessionManager.GetManager().GetAccessToken(thirdPlatformInfo.AppID, thirdPlatformInfo.ProductCode);
                // A missing or empty token is raised as a CAException so that the catch below
                // copies its code and message into the result.
                if (token == null || string.IsNullOrEmpty(token.Token))
                {
                    throw new CAException(1, "无法获取酒店平台的登录session");
                }

                // AppID is both the appkey and the session manager key. ProductCode goes in as the
                // PMS hotel account and OtherKey as the PA value.
                PrivoroResponse response = this.QueryOrder
                    (
                        thirdPlatformInfo.Url,
                        thirdPlatformInfo.AppSecret,
                        thirdPlatformInfo.AppID,
                        thirdPlatformInfo.ProductCode,
                        thirdPlatformInfo.OtherKey,
                        token.Token,
                        mobile
                    );

                PrivoroOrderQueryResponse orderQueryResponse;                
                if (response.Success)
                {
                    // Only Results[0] is examined. An empty Results list throws, and the general
                    // catch below reports it as code 1 with its generic message.
                    orderQueryResponse = response as PrivoroOrderQueryResponse;
                    //没有填写杭州住房结账延时时，默认延时1小时
                    int delayTime = 60;
                    //从配置项中获取配置延时时间
                    if (thirdPlatformInfo.PrivoroCheckoutDelayTime > 0)
                    {
                        delayTime = thirdPlatformInfo.PrivoroCheckoutDelayTime;
                    }
                    //判断结账时间是否在指定范围内
                    if (DateTime.Now > DateUtil.FromLong(orderQueryResponse.Results[0].Citime) && DateTime.Now < DateUtil.FromLong(orderQueryResponse.Results[0].Dep).AddMinutes(delayTime))
                    {
                        // Reached only when now is strictly after check-in and strictly before
                        // departure plus delayTime. For example, with a 12:00 departure and the
                        // 60-minute default, 12:59 is accepted and 13:00 is rejected.
                        resResult.ErrCode = 0;
                    }
                    else
                    {
                        // Shows the raw Citime and Dep values, not the converted date-times.
                        resResult.ErrMsg = string.Format("入住酒店日期({0}~{1})无效，请更换手机号重新查询或联系工作人员", orderQueryResponse.Results[0].Citime, orderQueryResponse.Results[0].Dep);
                    }
                }
                else
                {
                    orderQueryResponse = response as PrivoroOrderQueryResponse;
                    // The error code is compared with the platform's session-invalid code. When
                    // sessionRenewed is already true, a rejection after renewal falls through to
                    // the default failure instead of looping.
                    if (!sessionRenewed && orderQueryResponse != null && orderQueryResponse.Code != null && orderQueryResponse.Code == "xmsopen.exception.request.session.invalid")
                    {
                        // The session is renewed and the whole check is run again once with it. That
                        // nested call's result is returned directly.
                        token = PrivoroSessionManager.GetManager().UpdateAccessToken(thirdPlatformInfo.AppID, thirdPlatformInfo.ProductCode);
                        if (token == null || string.IsNullOrEmpty(token.Token))
                        {
                            throw new CAException(1, "无法获取酒店平台的登录session");
                        }

                        return this.ExistsValidOrder(thirdPlatformInfo, mobile, true);
                    }
                }
            }
            catch (CAException ex)
            {
                // The CAException's own code and message reach the caller, so the session messages
                // raised above are what the user sees.
                Logger.GetRoot().Error("检查是否存在有效的入住订单时出现错误：" + ex.Message);
                resResult.ErrCode = ex.Code;
                resResult.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("检查是否存在有效的入住订单时出现错误：", ex);
                // Any other exception, such as an index or cast failure while reading the reply,
                // is reported as code 1 with a generic message.
                resResult.ErrCode = 1;
                resResult.ErrMsg = "无法检查是否存在有效的入住订单";
            }

            return resResult;
        }
    }
}
