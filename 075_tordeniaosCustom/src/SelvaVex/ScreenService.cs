using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 室内车位引导屏接口
    /// </summary>
    public interface ScreenService
    {
        /// <summary>
        /// 查询车位引导屏列表
        /// </summary>
        /// <param name="parkingNos"></param>
        /// <returns></returns>
        List<DeviceNoModel> GetParkingScreenList(List<string> parkingNos);

        /// <summary>
        /// 查询引导屏详细信息
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        ScreenModel GetScreenInfo(string deviceNo);

        /// <summary>
        /// 修改引导屏信息
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SetScreenInfo(string deviceNo,ScreenModel model);
    }
}
