using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 视频车位引导摄像机接口
    /// </summary>
    public interface VideoService
    {
        /// <summary>
        /// 查询车位摄像机列表
        /// </summary>
        /// <param name="parkingNos"></param>
        /// <returns></returns>
        List<ParkingVideoModel> GetParkingVideoList(List<string> parkingNos);
    }
}
