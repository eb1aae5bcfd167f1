using System.Collections.Generic;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 出入记录访问接口
    /// </summary>
    public interface IORecordDao
    {
        /// <summary>
        /// 根据序号获取出入记录对象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        IORecordModel GetIORecord(long seqNo);
        /// <summary>
        /// 根据卡序列号（UID）获取 出入记录 对象
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        IORecordModel GetLastIORecordByCardID(string cardID);
        /// <summary>
        /// 根据用户编号获取最后一条出入记录对象
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        IORecordModel GetLastIORecordByUserNo(string userNo);
        /// <summary>
        /// 根据查询条件获取最后一条出入记录对象
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<IORecordModel> GetLastIORecordList(IORecordConditionModel condition);
        /// <summary>
        /// 根据卡序列号获取出入记录列表
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        List<IORecordModel> GetIORecordListByCardID(string cardID);
        /// <summary>
        /// 根据用户编号获取出入记录列表
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        List<IORecordModel> GetIORecordListByUserNo(string userNo);
        /// <summary>
        /// 根据查询条件获取出入记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<IORecordModel> GetIORecordList(IORecordConditionModel condition);
        /// <summary>
        /// 获取未上传出入记录
        /// </summary>
        /// <returns></returns>
        List<IORecordModel> GetUnuploadIORecordList();
        /// <summary>
        /// 获取未上传出入记录
        /// </summary>
        /// <returns></returns>
        List<IORecordModel> GetUnuploadIORecordList(int num);
        /// <summary>
        /// 更新未上传出入记录
        /// </summary>
        /// <returns></returns>
        int UpdateUploadStatus(long seqNo,int uploadStatus);

        /// <summary>
        /// Records attendance upload state separately from UpdateUploadStatus, so one record
        /// carries two flags that change on their own. Returns an int that the service turns into a
        /// ResResult.
        /// </summary>
        int UpdateUploadedAttendance(long seqNo, int status);

        /// <summary>
        /// 获取未上传出入记录
        /// </summary>
        /// <returns></returns>
        List<tordenia.os.Acss.Card.VIORecordModel> GetUnuploadVIORecord(int num);


        /// <summary>
        /// 获取视频历史纪录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<tordenia.os.Acss.Card.VIORecordModel> GetVIORecordList(VIORecordConditionModel condition);
        /// <summary>
        /// 更新Pub_VIORecord上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        int UpdateUpload_Pub_VIORecord(long autoID);
        #region 报警信息
        /// <summary>
        /// Takes no count, unlike the other alarm queries, so the whole matching set comes back in
        /// one call.
        /// </summary>
        List<IORecordModel> GetUploadedAlarmIORecordList();
        /// <summary>
        /// At most num alarm records not yet uploaded; a caller uploads them and then marks each
        /// with UpdateAlarmIOUploadStatus.
        /// </summary>
        List<IORecordModel> GetUnuploadAlarmIORecordList(int num);
        /// <summary>
        /// Video and image side of the alarms; marked separately through
        /// UpdateAlarmVIOUploadStatus, keyed by seqNo.
        /// </summary>
        List<tordenia.os.Acss.Card.VIORecordModel> GetUnuploadAlarmVIORecordList(int num);
        /// <summary>
        /// Returns bool rather than the row count that UpdateUploadStatus returns, so callers only
        /// learn whether the update took effect.
        /// </summary>
        bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus);
        bool UpdateAlarmVIOUploadStatus(long seqNo, int alarmUploadStatus);
        #endregion
        /// <summary>
        /// 获取抓拍图象
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        List<tordenia.os.Acss.Card.VIORecordModel> GetUnuploadSnapVIORecordList(int num);

        /// <summary>
        /// 更新抓拍图象
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="snapUploadStatus"></param>
        /// <returns></returns>
        bool UpdateSnapVIOUploadStatus(long seqNo, int snapUploadStatus);
    }
}
