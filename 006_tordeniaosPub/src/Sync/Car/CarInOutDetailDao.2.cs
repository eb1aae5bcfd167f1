using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// Data-access contract for pending car in/out detail uploads. Rows are read, then marked one
    /// at a time.
    /// </summary>
    public interface CarInOutDetailDao
    {
        /// <summary>
        /// 获取所有待上传的数据
        /// </summary>
        /// <returns></returns>
        List<CarInOutDetailModel> GetUploadCarOutDetailList();

        /// <summary>
        /// 修改上传标志
        /// </summary>
        /// <param name="carInOutDetail"></param>
        /// <returns></returns>
        int UpdateUploadFlag(CarInOutDetailModel carInOutDetail);
    }
}
