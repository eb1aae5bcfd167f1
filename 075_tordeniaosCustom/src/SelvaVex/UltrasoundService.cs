using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 超声波车位探测器接口
    /// </summary>
    public interface UltrasoundService
    {
        /// <summary>
        /// 查询车位探测器列表
        /// </summary>
        /// <param name="parkingNos"></param>
        /// <returns></returns>
        List<DeviceNoModel> GetParkingUltrasoundList(List<string> parkingNos);
    }
}
