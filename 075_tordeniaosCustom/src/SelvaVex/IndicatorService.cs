using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 车位指示器接口
    /// </summary>
    public interface IndicatorService
    {
        /// <summary>
        /// 查询车位指示器列表
        /// </summary>
        /// <param name="parkingNos"></param>
        /// <returns></returns>
        List<DeviceNoModel> GetParkingIndicatorList(List<string> parkingNos);

        /// <summary>
        /// 查询车位指示器对应车位状态
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        List<ParkingStateModel> GetIndicatorParkingStates(string deviceNo);
    }
}
