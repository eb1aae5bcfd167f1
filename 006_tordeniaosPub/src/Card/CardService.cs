using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// Card lookup, bind check and cancellation contract. CardBindCheckItem is registered as a
    /// known type so WCF can serialize it when it is returned through a member not declared as that
    /// type, such as inside a ResResult. Removing the attribute breaks deserialization of that
    /// payload on the client.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CardBindCheckItem))]
    public interface CardService
    {
        /// <summary>
        /// 根据卡号，获取人员卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardModel GetCard(string cardNo);

        /// <summary>
        /// 根据用户编号，获取人员卡信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardModel GetCardByUserNo(string userNo);

        /// <summary>
        /// 根据条件查询卡信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<CardModel> GetCardList(CardConditionModel condition);

        /// <summary>
        /// 卡绑定前获取验证信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCardBindCheckItem(string cardNo);

        /// <summary>
        /// 验证用户信息是否正确
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="authValue"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateCardBindCheckItem(string cardNo, string authValue);

        /// <summary>
        /// 绑定后更新卡上传状态
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateCardInfoUploadStatus(string cardNo, int uploadStatus);

        /// <summary>
        /// 根据人员编号，注销其名下所有卡。
        /// </summary>
        /// <param name="personCode"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult InvalidateCardInfoByPersonCode(string personCode);

        /// <summary>
        /// 注销卡
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult LogoutCard(string cardNo);

    }
}
