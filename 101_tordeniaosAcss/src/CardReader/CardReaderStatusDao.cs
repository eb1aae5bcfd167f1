using System.Collections.Generic;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// 读卡器接口
    /// </summary>
    public interface CardReaderStatusDao
    {
        #region 读卡器状态
        /// <summary>
        /// 根据序号获取读卡器状态对象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        CardReaderStatusModel GetStatus(int seqNo);
        /// <summary>
        /// 根据读卡器编号获取最后一条读卡器状态对象
        /// </summary>
        /// <param name="cardReaderNo"></param>
        /// <returns></returns>
        CardReaderStatusModel GetLastStatusByCardReaderNo(string cardReaderNo);

        /// <summary>
        /// 根据读卡器ID获取最后一条读卡器状态对象
        /// </summary>
        CardReaderStatusModel GetLastStatusByDeviceID(int deviceID);

        /// <summary>
        /// 根据查询条件获取最后一条读卡器信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<CardReaderStatusModel> GetLastStatusList(CardReaderStatusConditionModel condition);
        /// <summary>
        /// 根据读卡器编号获取读卡器状态列表
        /// </summary>
        /// <param name="cardReaderNo"></param>
        /// <returns></returns>
        List<CardReaderStatusModel> GetStatusListByCardReaderNo(string cardReaderNo);
        /// <summary>
        /// Looks up by the integer device ID, not by the string reader number used in
        /// GetStatusListByCardReaderNo.
        /// </summary>
        List<CardReaderStatusModel> GetStatusListByDeviceID(int deviceID);
        /// <summary>
        /// 根据查询条件获取读卡器状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<CardReaderStatusModel> GetStatusList(CardReaderStatusConditionModel condition);
        #endregion
    }
}
