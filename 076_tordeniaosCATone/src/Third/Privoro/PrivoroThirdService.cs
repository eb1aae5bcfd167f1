using System.ServiceModel;
using tordenia.os.WSProxy;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Park;
using tordenia.os.Park.DiscountSet;
using tordenia.os.Park.Order;
using tordenia.os.Pub.ThirdPlatform;

namespace tordenia.os.CATone.Third.Privoro
{
    /// <summary>
    /// 优惠折扣接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(PrivoroLoginRequest))]
    [ServiceKnownType(typeof(PrivoroLoginResponse))]
    [ServiceKnownType(typeof(PrivoroLogoutRequest))]
    [ServiceKnownType(typeof(PrivoroLogoutResponse))]
    [ServiceKnownType(typeof(PrivoroOrderQueryRequest))]
    [ServiceKnownType(typeof(PrivoroOrderQueryResponse))]
    public partial interface PrivoroThirdService
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="serviceAddress">服务地址</param>
        /// <param name="secret">加密秘钥</param>
        /// <param name="model">请求实体</param>
        /// <returns>响应实体</returns>
        [OperationContract(Name = "LoginByModel")]
        PrivoroResponse Login(string serviceAddress, string secret, PrivoroRequest model);

        /// <summary>
        /// 登录（登录请求需要的4个参数）
        /// </summary>
        /// <param name="serviceAddress">服务地址</param>
        /// <param name="secret">加密秘钥</param>
        /// <param name="appkey">app唯一标识</param>
        /// <param name="hotelId">酒店唯一标识</param>
        [OperationContract]
        PrivoroResponse Login(string serviceAddress, string secret, string appkey, string hotelId);

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="serviceAddress">服务地址</param>
        /// <param name="secret">加密秘钥</param>
        /// <param name="model">请求实体</param>
        /// <returns>响应实体</returns>
        [OperationContract(Name = "LogoutByModel")]
        PrivoroResponse Logout(string serviceAddress, string secret, PrivoroRequest model);

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="serviceAddress">服务地址</param>
        /// <param name="secret">加密秘钥</param>
        /// <param name="appkey">app唯一标识</param>
        /// <param name="hotelId">酒店Id</param>
        /// <param name="session">登录Session</param>
        /// <returns>响应实体</returns>
        [OperationContract]
        PrivoroResponse Logout(string serviceAddress, string secret, string appkey, string hotelId, string session);

        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="serviceAddress">服务地址</param>
        /// <param name="secret">加密秘钥</param>
        /// <param name="model">请求实体</param>
        /// <returns>响应实体</returns>
        [OperationContract(Name = "QueryOrderByModel")]
        PrivoroResponse QueryOrder(string serviceAddress, string secret, PrivoroRequest model);

        /// <summary>
        /// 订单查询
        /// </summary>
        [OperationContract]
        PrivoroResponse QueryOrder(string serviceAddress, string secret, string appkey, string aHotelId, string bHotelId, string session, string mobile);

        /// <summary>
        /// 是否存在有效订单
        /// </summary>
        /// <param name="thirdPlatformInfo">三方平台配置</param>
        /// <param name="mobile">需要查询的手机号码</param>
        /// <returns>
        /// ResPkgBool
        /// </returns>
        ResResult ExistsValidOrder(ThirdPlatformModel thirdPlatformInfo, string mobile);
    }
}
