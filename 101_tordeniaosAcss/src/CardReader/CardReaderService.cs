using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// ICardReaderService 的摘要说明
    /// </summary>
    [ServiceContract]
    public interface CardReaderService
    {
        /// <summary>
        /// 根据序号获取读卡器状态对象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardReaderStatusModel GetStatus(int seqNo);
        /// <summary>
        /// 根据读卡器编号获取最后一条读卡器状态对象
        /// </summary>
        /// <param name="cardReaderNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardReaderStatusModel GetLastStatusByCardReaderNo(string cardReaderNo);
        /// <summary>
        /// 根据读卡器ID获取最后一条读卡器状态对象
        /// </summary>
        [OperationContract]
        CardReaderStatusModel GetLastStatusByDeviceID(int deviceID);
        /// <summary>
        /// 根据查询条件获取最后一条读卡器信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<CardReaderStatusModel> GetLastStatusList(CardReaderStatusConditionModel condition);
        /// <summary>
        /// 根据读卡器编号获取读卡器状态列表
        /// </summary>
        /// <param name="cardReaderNo"></param>
        /// <returns></returns>
        [OperationContract]
        List<CardReaderStatusModel> GetStatusListByCardReaderNo(string cardReaderNo);
        /// <summary>
        /// 根据读卡器ID获取读卡器状态列表
        /// </summary>
        [OperationContract]
        List<CardReaderStatusModel> GetStatusListByDeviceID(int deviceID);
        /// <summary>
        /// 根据查询条件获取读卡器状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<CardReaderStatusModel> GetStatusList(CardReaderStatusConditionModel condition);
    }
}
