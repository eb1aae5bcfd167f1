using tordenia.os.Common;
using tordenia.os.Pub.Code;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Card
{
    /// <summary>
    /// CardBindCheckItem is declared as a known type so that the data contract serializer can send
    /// instances of it through values whose declared type does not name it, such as the result
    /// objects returned by the bind-check operations.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CardBindCheckItem))]
    public interface CardService
    {
        /// <summary>
        /// 获取卡名单同步总版本
        /// </summary>
        [OperationContract]
        int GetVersion();

        /// <summary>
        /// 根据卡号查询卡信息
        /// </summary>
        [OperationContract]
        CardModel GetCard(string cardNo);

        /// <summary>
        /// Batch form of GetCard. Unlike most lookups here it has no doc comment, but it is exposed
        /// over WCF like the rest.
        /// </summary>
        [OperationContract]
        List<CardModel> GetCards(List<string> cardNos);

        /// <summary>
        /// 根据用户号查询卡信息
        /// </summary>
        [OperationContract]
        CardModel GetCardByUserNo(string userNo);


        /// <summary>
        /// 根据证件号/手机号 查询卡信息
        /// </summary>
        [OperationContract]
        CardModel GetCardByID(string id, IDType idType);

        /// <summary>
        /// 查询卡列表
        /// </summary>
        [OperationContract]
        List<CardModel> GetCardList(CardConditionModel condition);

        /// <summary>
        /// 获取TIMS中卡名单的变更数据(卡名单从指定版本号开始的所有变化的数据,做删除标记的不处理)
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        [OperationContract]
        List<CardModel> GetCardListAfter(int syncVersion);


        /// <summary>
        /// 获取TIMS中卡名单的变更数据(卡名单从指定版本号开始的所有变化的数据,获取指定数量的数据)
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        [OperationContract]
        List<CardModel> GetSpecCountCardListAfter(int syncVersion, int maxReturnCount);


        #region 月租卡相关
        /// <summary>
        /// 根据卡号查询月租卡信息
        /// </summary>
        [OperationContract]
        CardModel GetMemberCard(string cardNo);

        /// <summary>
        /// 根据用户号查询月租卡信息
        /// </summary>
        [OperationContract]
        CardModel GetMemberCardByUserNo(string userNo);


        /// <summary>
        /// 根据证件号/手机号 查询月租卡信息
        /// </summary>
        [OperationContract]
        CardModel GetMemberCardByID(string id, IDType idType);

        /// <summary>
        /// 查询月租卡列表
        /// </summary>
        [OperationContract]
        List<CardModel> GetMemberCardList(CardConditionModel condition);

        /// <summary>
        /// 获取TIMS中月租卡名单的变更数据(卡名单从指定版本号开始的所有变化的数据,做删除标记的不处理)
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        [OperationContract]
        List<CardModel> GetMemberCardListAfter(int syncVersion);

        /// <summary>
        /// 获取TIMS中月租卡名单的变更数据(卡名单从指定版本号开始的所有变化的数据,获取指定数量的数据)
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        [OperationContract]
        List<CardModel> GetSpecCountMemberCardListAfter(int syncVersion, int maxReturnCount);
        #endregion 月租卡相关

        #region 卡状态查询

        /// <summary>
        /// 根据用户号查询月租卡状态
        /// </summary>
        [OperationContract]
        string GetCardStatusByUserNo(string userNo);

        /// <summary>
        /// 根据卡号查询月租卡状态
        /// </summary>
        [OperationContract]
        string GetCardStatus(string cardNo);

        /// <summary>
        /// 根据证件号/手机号 查询月租卡状态
        /// </summary>
        [OperationContract]
        string GetCardStatusByID(string id, IDType idType);

        #endregion

        /// <summary>
        /// 查询折扣规则描述
        /// </summary>
        /// <param name="type">检查项的数据类型,必须与此处定义的枚举一致[1-whiteCar,2-validDate,3-availableTimes,4-balance]</param>
        [OperationContract]
        string GetDiscountRuleDesc(string type);

        /// <summary>
        /// 获取有效的卡号段(只加载州内积分卡的无登录卡号段)
        /// </summary>
        [OperationContract]
        string[] GetValidCardNumNos();

        /// <summary>
        /// 获取卡绑定检查项
        /// </summary>
        /// <param name="parkCardType">卡类型(0-临停卡，1-预约预付卡，2-携车出场卡，3-集团抵扣卡，4-月租卡,5-免费预约车有密码,6-免费预约车无密码,7-成人票,8-儿童票)</param>
        /// <param name="cardNo">卡号</param>
        [OperationContract]
        ResResult GetCardBindCheckItem(ParkCardType parkCardType, string cardNo);

        /// <summary>
        /// 验证卡绑定检查项
        /// </summary>
        /// <param name="parkCardType">卡类型(0-临停卡，1-预约预付卡，2-携车出场卡，3-集团抵扣卡，4-月租卡,7-成人票,8-儿童票)</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="authValue">绑定验证值（传入的卡/票对应的车牌号等...）</param>
        [OperationContract]
        ResResult ValidateCardBindCheckItem(ParkCardType parkCardType, string cardNo, string authValue);

        /// <summary>
        /// 更新卡绑定信息(车牌号,有效起始日,有效截止日)
        /// </summary>
        [OperationContract]
        bool UpdateParkCardInfo(DateTime expiryDate, string cardNo);


        /// <summary>
        /// 更新卡绑定信息(车牌号,有效起始日,有效截止日,发送标志)
        /// </summary>
        [OperationContract]
        bool UpdateParkCardInfoSendFlag(DateTime expiryDate, string cardNo);

        #region  车辆授权信息

        /// <summary>
        /// 获取待授权卡列表，依据cardtype字段
        /// </summary>
        /// <param name="cardType">卡类型</param>
        [OperationContract]
        List<CardModel> GetUploadCarUserInfoList(ParkCardType cardType);

        /// <summary>
        /// 根据卡类型获取数据，数量由配置界面维护
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <param name="dataCount">数量</param>
        [OperationContract]
        List<CardModel> GetUploadCarUserListDataCount(ParkCardType cardType, int dataCount);

        /// <summary>
        /// 根据卡类型、数量、时间段 获取授权历史数据
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <param name="dataCount">显示条数</param>
        /// <param name="beginDate">起始时间</param>
        /// <param name="endDate">截止时间</param>
        [OperationContract]
        List<CardModel> GetUploadCarUserHistory(ParkCardType cardType, int dataCount, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 根据cardNo 和 carUserGrantIds更新授权历史数据
        /// </summary>
        /// <param name="cardNo">卡号</param>
        [OperationContract]
        bool UpdateUploadCarUserHistory(string cardNo);

        /// <summary>
        /// 根据cardNo 和 carUserGrantIds更新授权历史数据
        /// </summary>
        /// <param name="cardNo">卡号</param>
        [OperationContract]
        bool UpdateUploadCarUser(string cardNo);

        /// <summary>
        /// 上报状态
        /// </summary>
        [OperationContract]
        ResResult SyncCardInfo(PubCodeModel pcModel);
        #endregion

        #region 车主系统调用


        /// <summary>
        /// 新增或修改卡信息
        /// </summary>
        [OperationContract]
        bool SaveCard(CardModel model);


        /// <summary>
        /// This overload has no OperationContract, so WCF clients cannot call it. It is only
        /// reachable in process. WCF also needs distinct operation names, which is why only the
        /// model-based SaveCard is exposed.
        /// </summary>
        bool SaveCard(string userName, string licensePlate, DateTime startDate, DateTime expiryDate, int grantId, string mobile);
        #endregion

    }
}
