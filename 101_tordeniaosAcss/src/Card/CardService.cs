using tordenia.os.Common;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// ICardService 的摘要说明
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CardBindCheckItem))]
    public interface CardService
    {
        #region 卡片
        /// <summary>
        /// 根据卡号获取卡片信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardModel GetCard(string cardNo);
        /// <summary>
        /// 根据用户编号获取卡片对象
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        CardModel GetCardByUserNo(string userNo);
        /// <summary>
        /// 根据查询条件获取卡片信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CardModel> GetCardList(CardConditionModel condition);

        /// <summary>
        /// 获取卡片绑定检查项信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCardBindCheckItem(string cardNo);

        /// <summary>
        /// 验证卡片绑定检查项
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateCardBindCheckItem(string cardNo, string authValue);

        /// <summary>
        /// 更新卡片人员处理状态（上传人脸或指纹）
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateCardInfoUploadStatus(string cardNo, int uploadStatus);

        /// <summary>
        /// 注销卡片
        /// </summary>
        /// <param name="personCode"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult InvalidateCardInfo(string personCode);

        /// <summary>
        /// 保存卡片信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SaveCard(CardModel model);
        #endregion

        #region 出入记录
        /// <summary>
        /// 根据序号获取 出入记录 对象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        [OperationContract]
        IORecordModel GetIORecord(long seqNo);
        /// <summary>
        /// 根据卡序列号（UID）获取 出入记录 对象
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [OperationContract]
        IORecordModel GetLastIORecordByCardID(string cardID);
        /// <summary>
        /// 根据用户编号获取最后一条出入记录对象
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        IORecordModel GetLastIORecordByUserNo(string userNo);
        /// <summary>
        /// 根据查询条件获取最后一条出入记录对象
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<IORecordModel> GetLastIORecordList(IORecordConditionModel condition);
        /// <summary>
        /// 根据卡序列号获取出入记录列表（卡片使用历史）
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [OperationContract]
        List<IORecordModel> GetIORecordListByCardID(string cardID);
        /// <summary>
        /// 根据用户编号获取出入记录列表（一般用于考勤）
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        List<IORecordModel> GetIORecordListByUserNo(string userNo);
        /// <summary>
        /// 根据查询条件获取出入记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<IORecordModel> GetIORecordList(IORecordConditionModel condition);
        /// <summary>
        /// 获取未上传出入记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUnuploadIORecordList();

        [OperationContract(Name = "__GetUnuploadIORecordList")]
        ResResult GetUnuploadIORecordList(int num);

        /// <summary>
        /// 更新出入记录上传状态
        /// </summary>
        [OperationContract]
        ResResult UpdateUploadStatus(long seqNo,int uploadStatus);
        /// <summary>
        /// 更新考勤上传状态
        /// </summary>
        [OperationContract]
        ResResult UpdateUploadedAttendance(long seqNo, int status);
        #endregion
        /// <summary>
        /// 获取未上传出入记录
        /// </summary>
        /// <returns></returns>
        ResResult GetUnuploadVIORecord(int num);
        /// <summary>
        /// 获取视频历史纪录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        ResResult GetVIORecordList(VIORecordConditionModel condition);
        /// <summary>
        /// 更新Pub_VIORecord上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        ResResult UpdateUpload_Pub_VIORecord(long autoID);
        /// <summary>
        /// 获取报警信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<IORecordModel> GetRealtimeAlarmIORecordList(int num);
        /// <summary>
        /// 获取报警信息
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        [OperationContract]
        List<IORecordModel> GetUnuploadAlarmIORecordList(int num);
        /// <summary>
        /// 获取报警视频图象
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        [OperationContract]
        System.Collections.Generic.List<VIORecordModel> GetUnuploadAlarmVIORecordList(int num);

        /// <summary>
        /// 更新报警信息上传状态
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="alarmUploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus);
        /// <summary>
        /// 更新报警图象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="alarmUploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateAlarmVIOUploadStatus(long seqNo, int alarmUploadStatus);
        /// <summary>
        /// 获取抓拍图象
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        List<VIORecordModel> GetUnuploadSnapVIORecordList(int num);
        /// <summary>
        /// 更新抓拍图象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="snapUploadStatus"></param>
        /// <returns></returns>
        bool UpdateSnapVIOUploadStatus(long seqNo, int snapUploadStatus);
    }
}
