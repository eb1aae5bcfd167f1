/*
 * Data-access contract for the car pass-detail upload cycle: fetch pending rows, then set their
 * upload flag.
 */
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    public interface CarInOutDetailDao
    {
        /// <summary>
        /// 获取待上车辆通行详情表
        /// </summary>
        /// <returns></returns>
        List<CarInOutDetailModel> GetUploadCarOutDetailList();

        /// <summary>
        /// Takes one row per call and returns an int.
        /// </summary>
        int UpdateUploadFlag(CarInOutDetailModel carInOutDetail);
    }
}
