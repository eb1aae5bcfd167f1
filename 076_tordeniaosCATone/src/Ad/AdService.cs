using System.Runtime.Serialization.Json;
using System.Web;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using System.Security.Cryptography;
using tordenia.os.WSProxy;

namespace tordenia.os.CATone.Ad
{
    /// <summary>
    /// 广告服务管理。
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(AdModel))]
    [ServiceKnownType(typeof(AdConfigModel))]
    public interface AdService
    {
        #region 保安车场广告接口

        /// <summary>
        ///  初始车场信息。
        /// </summary>
        /// <param name="adVendor">广告供应商信息。</param>
        /// <returns></returns>
        [OperationContract]
        ResResult InitParkInfo(AdVendorModel adVendor);
        /// <summary>
        /// 获取指定类型广告信息。
        /// </summary>
        /// <param name="adVendor">广告供应商。</param>
        /// <param name="adConfig">广告配置。</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAdInfo(AdVendorModel adVendor, AdConfigModel adConfig);
        /// <summary>
        /// 获取当前页面中所有位置的广告信息。
        /// </summary>
        /// <param name="condition">查询条件。</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAdInfoList(AdConfigModel condition);

        #endregion
    }
}
