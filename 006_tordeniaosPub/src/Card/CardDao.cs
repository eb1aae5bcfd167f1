using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// 卡信息数据接口
    /// </summary>
    public interface CardDao
    {
        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡信息</returns>
        CardModel GetCard(string cardNo);

        /// <summary>
        /// 根据用户编号获取卡信息
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns>卡信息</returns>
        CardModel GetCardByUserNo(string userNo);

        /// <summary>
        /// 获取卡信息列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>卡信息列表</returns>
        List<CardModel> GetCardList(CardConditionModel condition);

        /// <summary>
        /// 最大卡号值
        /// </summary>
        /// <returns>最大卡号</returns>
        string GetMaxCardNo();

        /// <summary>
        /// 卡信息序列号
        /// </summary>
        /// <returns>新卡号</returns>
        string GetNewCardNo();

        /// <summary>
        /// Sets the upload status for the card with this number and returns the number of rows
        /// changed.
        /// </summary>
        int UpdateCardInfoUploadStatus(string cardNo, int uploadStatus);

        /// <summary>
        /// 根据人员工号删除人员信息
        /// </summary>
        /// <param name="personCode">人员工号code</param>
        /// <returns>0：删除人员信息失败；1：删除人员信息成功</returns>
        int InvalidateCardInfoByPersonCode(string personCode);

        /// <summary>
        /// 删卡
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        bool LogoutCard(string cardNo);
    }
}
