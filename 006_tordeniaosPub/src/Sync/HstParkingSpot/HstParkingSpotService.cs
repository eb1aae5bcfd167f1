using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{
    /// <summary>
    /// 同步停车场车位信息服务接口
    /// </summary>
    [ServiceContract]
    public interface HstParkingSpotService
    {
        /// <summary>
        /// 获取停车场车位信息集合
        /// </summary>
        /// <returns>停车场车位信息集合</returns>
        [OperationContract]
        List<HstParkingSpotModel> GetList();
    }
}
