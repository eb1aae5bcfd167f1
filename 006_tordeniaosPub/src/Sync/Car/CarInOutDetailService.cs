/*
 * In-process service with no [ServiceContract]. Unlike the DAO, it adds a list overload for flags,
 * and both overloads return nothing.
 */
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    public interface CarInOutDetailService
    {
        /// <summary>
        /// 获取待上车辆通行详情表
        /// </summary>
        List<CarInOutDetailModel> GetUploadCarOutDetailList();

        /// <summary>
        /// Takes a whole fetched batch in one call.
        /// </summary>
        void UpdateUploadFlag(List<CarInOutDetailModel> list);


        void UpdateUploadFlag(CarInOutDetailModel carInOutDetail);


    }
}
