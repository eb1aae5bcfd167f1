using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 通行拉卡数据处理接口 
    /// </summary>
    public interface CardDao
    {
        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡信息业务对象</returns>
        CardModel GetCard(string cardNo);

        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="userNo">员工号</param>
        /// <returns>卡信息业务对象</returns>
        CardModel GetCardByUserNo(string userNo);

        /// <summary>
        /// 获取卡信息业务对象
        /// </summary>
        /// <param name="condition">管理卡信息查询条件</param>
        /// <returns>管理卡信息业务对象列表</returns>
        List<CardModel> GetCardList(CardConditionModel condition);

        /// <summary>
        /// 更新拉卡信息上传状态
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="uploadStatus">上传状态2上传成功3失败</param>
        /// <returns>1成功，0失败-1</returns>
        int UpdateCardInfoUploadStatus(string cardNo, int uploadStatus);
        /// <summary>
        /// 禁用员工对应的通行卡
        /// </summary>
        /// <param name="personCode">员工编号</param>
        /// <returns>1成功，0失败-1</returns>
        int InvalidateCardInfo(string personCode);
        /// <summary>
        /// 无卡发卡
        /// </summary>
        /// <param name="model">卡信息业务对象</param>
        /// <returns>是否成功</returns>
        bool SaveCard(CardModel model);     
    }
}
