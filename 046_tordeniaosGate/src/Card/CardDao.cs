using System.Collections.Generic;

using System.Data.SqlClient;

using tordenia.os.Util;
using tordenia.os.Common;
using log4net;

namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// Data-access contract for cards. Lookups return a single model; the update returns an int
    /// count, unlike the service, which wraps results in ResResult.
    /// </summary>
    public interface CardDao
    {
        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        CardModel GetCard(string cardNo);
        /// <summary>
        /// 根据用户编号获取卡信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        CardModel GetCardByUserNo(string userNo);
        /// <summary>
        /// 获取卡列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<CardModel> GetCardList(CardConditionModel condition);
        /// <summary>
        /// 更新卡信息上传标志
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateCardInfoUploadStatus(string cardNo, int uploadStatus);
            
    }
}
