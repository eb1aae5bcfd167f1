using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// Car detail sync service. The list overload of UpdateUploadFlag marks a batch of rows.
    /// </summary>
    public interface CarInOutDetailService
    {
        /// <summary>
        /// 获取所有待上传的数据
        /// </summary>
        /// <returns></returns>
        List<CarInOutDetailModel> GetUploadCarOutDetailList();

        /// <summary>
        /// 修改上传标志
        /// </summary>
        /// <param name="list"></param>
        void UpdateUploadFlag(List<CarInOutDetailModel> list);

        /// <summary>
        /// 修改上传标志
        /// </summary>
        /// <param name="carInOutDetail"></param>
        void UpdateUploadFlag(CarInOutDetailModel carInOutDetail);
    }
}
