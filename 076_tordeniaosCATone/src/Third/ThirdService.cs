using System.ServiceModel;
using tordenia.os.WSProxy;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Park;
using tordenia.os.Park.DiscountSet;
using tordenia.os.Pub.ThirdPlatform;

namespace tordenia.os.CATone.Third
{
    /// <summary>
    /// 优惠折扣接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(DiscountSetModel))]
    public partial interface ThirdService
    {
        /// <summary>
        /// 获取优惠折扣集合
        /// </summary>
        /// <param name="areaId">停车场id</param>
        /// <param name="platformNo">平台名称</param>
        /// <param name="mobile">手机号</param>
        /// <returns>优惠券折扣集合</returns>
        [OperationContract]
        ResResult GetDiscountSet(int areaId, string platformNo, string mobile);

    }

}
