using System;
using System.Collections.Generic;
using tordenia.os.Pub.Sync.HstParkingSpot;
namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// Data-access contract for parking exit sync. It also exposes failed-upload counts and lists,
    /// daily entry and exit totals, the lookup from an exit serial to its entry's third-party ID,
    /// and deletion of a pending row.
    /// </summary>
    public partial interface HstParkLeaveDao
    {
        /// <summary>
        /// 更新车辆出场信息表中的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(int autoId, int uploadStatus);

        /// <summary>
        /// 班制临停修改，需要修改入场流水中的班制临停状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="parkingSpot"></param>
        /// <returns></returns>
        int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot);

        /// <summary>
        /// 删除待上传数据
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        int Delete(int autoId);
    }
}
