using System.Collections.Generic;

using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
#pragma warning disable 1591
namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// WCF contract for card and entry/exit records. CardBindCheckItem is declared as a known type
    /// because it travels inside ResResult, which the serializer cannot infer from the signatures.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CardBindCheckItem))]
    public interface CardService
    {
        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardModel GetCard(string cardNo);
        /// <summary>
        /// 根据用户编号获取卡
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardModel GetCardByUserNo(string userNo);
        /// <summary>
        /// 获取卡信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<CardModel> GetCardList(CardConditionModel condition);
        /// <summary>
        /// 获取卡绑定验证项目
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns>成功时返回规定的变量，失败时返回空</returns>
        [OperationContract]
        ResResult GetCardBindCheckItem(string cardNo);
        /// <summary>
        /// 验证卡绑定验证项目
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="authValue"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateCardBindCheckItem(string cardNo, string authValue);
        /// <summary>
        /// 更新卡信息上传标志
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateCardInfoUploadStatus(string cardNo, int uploadStatus);

        /// <summary>
        /// 获取未上传的入出记录
        /// </summary>
        /// <param name="num"></param>
        /// <returns>成功时返回GateIORecordModel，失败时返回空</returns>
        [OperationContract]
        ResResult GetUnuploadIORecord(int num);

        /// <summary>
        /// 更新入出记录
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateGat2IORecordUploaded(long autoID);

        /// <summary>
        /// 获取可显示报警的入出记录
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        [OperationContract]
        List<GateIORecordModel> GetRealtimeAlarmIORecordList(int num);

        /// <summary>
        /// 设置入出记录报警上传完输出
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="alarmUploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus);
    }
}
