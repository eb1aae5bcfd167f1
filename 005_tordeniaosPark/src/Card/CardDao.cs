using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Card
{
    /// <summary>
    /// 卡的数据访问对象接口
    /// </summary>
    public interface CardDao
    {
        /// <summary>
        /// 增加卡
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddCard(CardModel model);

        /// <summary>
        /// 删除所有卡
        /// </summary>
        /// <returns></returns>
        int DeleteAllCards();

        /// <summary>
        /// 获取停车卡管理表的同步版本
        /// </summary>
        /// <returns></returns>
        int GetVersion();

        /// <summary>
        /// 取得卡类实例
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡类实例</returns>
        CardModel GetCard(string cardNo);

        /// <summary>
        /// 根据指定卡号取得卡类实例列表
        /// </summary>
        /// <param name="cardNos">卡号列表</param>
        /// <returns>卡类实例</returns>
        List<CardModel> GetCards(List<string> cardNos);

        /// <summary>
        /// 取得卡类实例
        /// </summary>
        /// <param name="userNo">停车证辨类代号</param>
        /// <returns>卡类实例</returns>
        CardModel GetCardByUserNo(string userNo);

        /// <summary>
        /// 取得卡类实例,根据卡短码
        /// </summary>
        /// <param name="cardCode">停车证辨类代号</param>
        /// <returns>卡类实例</returns>
        CardModel GetCardByShortCardCode(string cardCode);

        /// <summary>
        /// 获取表中的卡号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        CardModel GetCardByID(string id, IDType idType);

        /// <summary>
        /// 取得卡类实例列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>卡类实例列表</returns>
        List<CardModel> GetCardList(CardConditionModel condition);

        /// <summary>
        /// 取得指定版本之前的卡类实例列表
        /// </summary>
        /// <param name="syncVersion">同步版本</param>
        /// <returns>卡类实例列表</returns>
        List<CardModel> GetCardListAfter(int syncVersion);

        /// <summary>
        /// 取得停车证数据
        /// </summary>
        /// <param name="syncVersion">同步版本</param>
        /// <returns>卡类实例列表</returns>
        List<CardModel> GetSpecCountCardListAfter(int syncVersion, int maxReturnCount);

        /// <summary>
        /// 取得专属车位卡类实例
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡类实例</returns>
        CardModel GetMemberCard(string cardNo);

        /// <summary>
        /// 取得专属车位卡类实例
        /// </summary>
        /// <param name="userNo">停车证辨类代号</param>
        /// <returns>卡类实例</returns>
        CardModel GetMemberCardByUserNo(string userNo);

        /// <summary>
        /// 获取表中的专属车位证号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        CardModel GetMemberCardByID(string id, IDType idType);

        /// <summary>
        /// 取得专属车位卡类实例列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>卡类实例列表</returns>
        List<CardModel> GetMemberCardList(CardConditionModel condition);

        /// <summary>
        /// 取得指定版本之前的专属车位卡类实例列表
        /// </summary>
        /// <param name="syncVersion">同步版本</param>
        /// <returns>卡类实例列表</returns>
        List<CardModel> GetMemberCardListAfter(int syncVersion);

        /// <summary>
        /// 获取指定数量的记录
        /// </summary>
        /// <param name="syncVersion"></param>
        /// <param name="maxReturnCount"></param>
        /// <returns></returns>
        List<CardModel> GetSpecCountMemberCardListAfter(int syncVersion, int maxReturnCount);

        /// <summary>
        /// 取得默认的固定车类型
        /// </summary>
        /// <returns>默认的固定车类型</returns>
        int GetDefaultMonthTariffID();

        /// <summary>
        /// 获取用户停车证上一状态
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        string GetCardStatusByUserNo(string userNo);

        /// <summary>
        /// 获取卡上一状态（PreStatus）
        /// </summary>
        /// <param name="cardNo">停车证编号</param>
        /// <returns></returns>
        string GetCardStatus(string cardNo);


        /// <summary>
        /// The id is read according to idType, as in GetCardByID. Returns the prior status as text.
        /// </summary>
        string GetCardStatusByID(string id, IDType idType);

        /// <summary>
        /// 取得停车卡可用卡数组
        /// </summary>
        /// <returns>停车卡可用卡数组</returns>
        string[] GetValidCardNumNos();

        /// <summary>
        /// 更新车辆卡U8停车证号
        /// </summary>
        /// <param name="expiryDate"></param>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        bool UpdateParkCardInfo(DateTime expiryDate, string cardNo);

        /// <summary>
        /// 更新车辆卡U8停车证号状态
        /// </summary>
        /// <param name="expiryDate"></param>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        bool UpdateParkCardInfoSendFlag(DateTime expiryDate, string cardNo);

        /// <summary>
        /// 上传接管获取车辆卡用户（停车证）需要上传的用户
        /// </summary>
        /// <returns></returns>
        List<CardModel> GetUploadCarUserInfoList(ParkCardType cardType);

        /// <summary>
        /// 上传接管获取车辆卡用户（停车证）需要上传的用户
        /// </summary>
        /// <returns></returns>
        List<CardModel> GetUploadCarUserListDataCount(ParkCardType cardType, int dataCount);

        /// <summary>
        /// 上传接管获取车辆卡用户（停车证）需要上传的用户
        /// </summary>
        /// <returns></returns>
        List<CardModel> GetUploadCarUserHistory(ParkCardType cardType, int dataCount, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 更新卡用户的发送标志
        /// </summary>
        /// <returns></returns>
        bool UpdateUploadCarUserHistory(string cardNo);

        /// <summary>
        /// 保存停车证数据（添加或修改）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveCard(CardModel model);
        /// <summary>
        /// Companion to UpdateUploadCarUserHistory. Both are keyed by card number.
        /// </summary>
        bool UpdateUploadCarUser(string cardNo);
    }
}
