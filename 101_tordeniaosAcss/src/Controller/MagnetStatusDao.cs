using System.Collections.Generic;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// Methods here are named GetStatus and similar, while ControllerService exposes them as
    /// GetMagnetStatus and similar, so the names differ between the two layers.
    /// </summary>
    public interface MagnetStatusDao
    {
        #region 门磁状态
        /// <summary>
        /// 根据序号获取门磁状态对象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        MagnetStatusModel GetStatus(int seqNo);
        /// <summary>
        /// 根据门磁编号获取最后一条门磁状态对象
        /// </summary>
        /// <param name="magnetNo"></param>
        /// <returns></returns>
        MagnetStatusModel GetLastStatusByMagnetNo(string magnetNo);
        /// <summary>
        /// 根据查询条件获取最后一条门磁信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MagnetStatusModel> GetLastStatusList(MagnetStatusConditionModel condition);
        /// <summary>
        /// 根据门磁编号获取门磁状态列表
        /// </summary>
        /// <param name="magnetNo"></param>
        /// <returns></returns>
        List<MagnetStatusModel> GetStatusListByMagnetNo(string magnetNo);
        /// <summary>
        /// 根据查询条件获取门磁状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MagnetStatusModel> GetStatusList(MagnetStatusConditionModel condition);
        #endregion
    }
}
