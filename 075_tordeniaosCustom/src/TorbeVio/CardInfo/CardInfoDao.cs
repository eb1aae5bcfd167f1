using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio.CardInfo
{
    /// <summary>
    /// Data access for cards keyed by personId, or by device plus in-device identifier.
    /// </summary>
    public interface CardInfoDao
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="personId">人员编号</param>
        /// <returns></returns>
        bool ExistsCardInfo(int personId);

        /// <summary>
        /// 获取所有卡信息
        /// </summary>
        List<CardInfoModel> GetCardInfoList();


        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="personId">人员编号</param>
        CardInfoModel GetCardInfo(int personId);

        /// <summary>
        /// 添加卡信息
        /// </summary>
        /// <param name="cardInfo"></param>
        int AddCardInfo(CardInfoModel cardInfo);

        /// <summary>
        /// 更新卡信息
        /// </summary>
        /// <param name="cardInfo"></param>
        int UpdateCardInfo(CardInfoModel cardInfo);

        /// <summary>
        /// 根据设备及唯一标识删除记录
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        int DeleteCardInfo(string deviceId, string identification);

        /// <summary>
        /// Overload by personId. The service exposes it as DeleteCardInfoByID because WCF operation
        /// names must be unique.
        /// </summary>
        int DeleteCardInfo(int personId);
    }
}
