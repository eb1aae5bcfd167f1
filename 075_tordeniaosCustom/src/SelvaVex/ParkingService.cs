using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 车位接口
    /// </summary>
    public interface ParkingService
    {
        /// <summary>
        /// 获取车位状态变化记录
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        List<ParkingStateExModel> GetParkingStateChangeRecord(int count);

        /// <summary>
        /// 修改车位记录状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool UpdateParkingState(long id);

        /// <summary>
        /// 删除单个车位记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool DeleteParkingState(long id);

        /// <summary>
        /// 批量删除车位记录
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool DeleteParkingState(List<long> ids);

        /// <summary>
        /// 查询指定设备归属的车位编号
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        List<ParkingStateExModel> GetGroupParkingStates(string deviceNo);
    }
}
