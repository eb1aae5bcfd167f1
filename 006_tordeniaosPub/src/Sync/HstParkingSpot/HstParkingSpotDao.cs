using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{
    /// <summary>
    /// 停车场车位信息管理接口
    /// Read-only access to parking spots.
    /// </summary>
    public interface HstParkingSpotDao
    {
        /// <summary>
        /// 获取停车场车位集合
        /// </summary>
        List<HstParkingSpotModel> GetList();
    }
}
