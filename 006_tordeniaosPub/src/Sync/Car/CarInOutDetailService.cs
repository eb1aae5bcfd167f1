using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    public partial interface CarInOutDetailService
    {
        /// <summary>
        /// 获取待上车辆通行详情表
        /// </summary>
        List<CarInOutDetailModel> GetUploadCarOutDetailList();

        /// <summary>
        /// The list overload returns void, so results for individual items are not reported back.
        /// </summary>
        void UpdateUploadFlag(List<CarInOutDetailModel> list);


        void UpdateUploadFlag(CarInOutDetailModel carInOutDetail);


    }
}
