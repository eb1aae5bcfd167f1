using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.Face;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.Custom.TorbeVio.CardInfo
{
    /// <summary>
    /// WCF mirror of CardInfoDao. The int results are affected-row counts from the DAO.
    /// </summary>
    [ServiceContract]
    public interface CardInfoService
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="personId">人员编号</param>
        /// <returns></returns>
        [OperationContract]
        bool ExistsCardInfo(int personId);

        /// <summary>
        /// 获取所有卡信息
        /// </summary>
        [OperationContract]
        List<CardInfoModel> GetCardInfoList();


        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="personId">人员编号</param>
        [OperationContract]
        CardInfoModel GetCardInfo(int personId);

        /// <summary>
        /// 添加卡信息
        /// </summary>
        /// <param name="cardInfo"></param>
        [OperationContract]
        int AddCardInfo(CardInfoModel cardInfo);

        /// <summary>
        /// 更新卡信息
        /// </summary>
        /// <param name="cardInfo"></param>
        [OperationContract]
        int UpdateCardInfo(CardInfoModel cardInfo);

        /// <summary>
        /// 根据设备及唯一标识删除记录
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        [OperationContract]
        int DeleteCardInfo(string deviceId, string identification);

        /// <summary>
        /// Renamed from the DAO overload so the two deletes get distinct WCF operation names.
        /// </summary>
        [OperationContract]
        int DeleteCardInfoByID(int personId);
    }
}
