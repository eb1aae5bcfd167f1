using System;
using System.Collections.Generic;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 出入场枚举
    /// </summary>
   public enum CarInOutUploadStatus
   {
       /// <summary>
       /// 未定义
       /// </summary>
       Undefined = -1,

       /// <summary>
       /// 未发送
       /// </summary>
       Unsend = 0,

       /// <summary>
       /// 成功发送
       /// </summary>
       Sended = 1,

       /// <summary>
       /// 发送中
       /// </summary>
       Sending = 2,

       /// <summary>
       /// 发送失败
       /// </summary>
       SendFailed = 3,

       // the mark ClientCommunicatorVELRELIO (017) writes on the records it has uploaded (their readers take UpLoaded null as
       // pending); no number stands for it in the tree, so it follows on SendFailed
       UploadSN = 4,

       // the name the RalraVia car-out upload (017) gives a record it has sent: Sended
       Uploaded = Sended
    }

    /// <summary>
    /// 入场
    /// </summary>
    public interface CarInDao
    {
        /// <summary>
        /// 入场
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        CarInModel GetCarIn(long seqNo);

        /// <summary>
        /// 上次入場车辆
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        CarInModel GetLastCarInByCardNo(string cardNo);

        /// <summary>
        /// 上次入場车辆
        /// </summary>
        /// <param name="userNo">车主编号</param>
        /// <returns></returns>
        CarInModel GetLastCarInByUserNo(string userNo);

        /// <summary>
        /// 上次入場车辆
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        CarInModel GetLastCarInByLicensePlate(string licensePlate);

        /// <summary>
        /// 当前入场车辆
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        CarInModel GetCurrCarInByCardNo(string cardNo);

        /// <summary>
        /// 当前入场车辆
        /// </summary>
        /// <param name="userNo">车主编号</param>
        /// <returns></returns>
        CarInModel GetCurrCarInByUserNo(string userNo);

        /// <summary>
        /// 当前入场车辆
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        CarInModel GetCurrCarInByLicensePlate(string licensePlate);

        /// <summary>
        /// 当前入场车辆
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        List<CarInModel> GetCurrCarInList(CarInConditionModel condition);

        /// <summary>
        /// 入场车辆清单
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        List<CarInModel> GetCarInList(CarInConditionModel condition);

        /// <summary>
        /// 获取当前跨天未出场数据
        /// </summary>
        /// <returns></returns>
        List<CarInModel> GetAcrossDayNotLeaveData();

        /// <summary>
        /// 当前在场车牌
        /// </summary>
        /// <returns></returns>
        string[] GetLicensePlatesIn();

        /// <summary>
        /// 获取当前在场车辆出入场详情
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        CarInDetailModel GetCurrCarInDetailByLicensePlate(string licensePlate);

        /// <summary>
        /// 获取当前在场车辆出入场详情按自动ID
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <returns></returns>
        CarInDetailModel GetCurrCarInDetail(long autoId);

        /// <summary>
        /// 获取按CardInID、sourceType号查询CarInDetailModel详情
        /// </summary>
        /// <param name="cardInId">cardInId</param>
        /// <param name="sourceType">0,当前数据; 1,历史数据; 2,已出场数据 </param>
        /// <returns></returns>
        CarInDetailModel GetCarInDetail(long cardInId, int sourceType);

        /// <summary>
        /// 获取未上传的当前车辆详情
        /// </summary>
        /// <returns></returns>
        List<CarInDetailModel> GetAsyncUploadCurrCarInDetails();

        /// <summary>
        /// 上传失败的当前车辆详情
        /// </summary>
        /// <returns></returns>
        List<CarInDetailModel> GetFailedUploadCurrCarInDetails();

        /// <summary>
        /// 根据上传状态获取入场出场历史车辆详情
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count);

        /// <summary>
        /// 根据上传状态获取入场出场历史车辆详情
        /// </summary>
        /// <param name="count">数量</param>
        /// <param name="dataType">0,当前数据; 1,历史数据; 2,已出场数据</param>
        /// <returns></returns>
        List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count, int dataType);

        /// <summary>
        /// 获取入场数据修改车牌记录
        /// </summary>
        /// <param name="dataCount">获取条数</param>
        /// <returns></returns>
        List<CarInModel> GetModifyCarPlateRecordList(int dataCount);

        /// <summary>
        /// 更新车牌修改入场数据上传状态
        /// </summary>
        /// <param name="plate">车牌</param>
        /// <param name="cardInID">入车记录ID</param>
        bool UpdateCarModifyPlateUpLoadStatus(string plate, string cardInID);

        /// <summary>
        /// 保存入场数据Guid对应记录
        /// </summary>
        /// <param name="cardInID">入车记录ID</param>
        /// <param name="strGuid">入车数据Guid</param>
        bool InsertParkInOutGuIDValue(string cardInID, string strGuid);

        /// <summary>
        /// 更新关联车辆出入场详情
        /// </summary>
        /// <param name="cardInID">入车记录ID</param>
        /// <param name="strGuid">入车数据Guid</param>
        bool UpdateParkInOutGuIDValue(string cardInID, string strGuid);

        /// <summary>
        /// 更新车辆出入场详情上传状态
        /// </summary>
        /// <param name="autoIds">自动ID</param>
        /// <returns></returns>
        int UpdateCarInDetailUploadStatus(List<long> autoIds);

        /// <summary>
        /// 查询车辆出入场详情清单
        /// </summary>
        /// <param name="inSeqNo"></param>
        /// <returns></returns>
        List<CarInDetailModel> GetCarInDetailList(long inSeqNo);

        /// <summary>
        /// 获取前10条数据
        /// </summary>
        /// <returns></returns>
        List<CarInModel> GetPrevCarIn();

        /// <summary>
        /// 获取前若干条数据
        /// </summary>
        /// <returns></returns>
        List<CarInModel> GetPrevCarBeforDayIn(int dataCount);

        /// <summary>
        /// 获取上传的入场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        List<CarInModel> GetUploadCarIn(int dataCount, int days);

        /// <summary>
        /// 按任务获取入场记录
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="sourceType">源类型：0 在场 1 入场历史 2 出场历史</param>
        /// <param name="count">获取条数</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        List<CarInModel> GetCarInListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 按主键获取入场记录
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="sourceType">源类型：0 在场 1 入场历史 2 出场历史</param>
        /// <param name="recordIds">主键集合</param>
        /// <returns></returns>
        List<CarInModel> GetCarInListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds);

        /// <summary>
        /// 从入口数据表中获取 xxx字段为空的数据
        /// </summary>
        /// <returns></returns>
        List<CarInModel> GetParkInDataByNullField(int dataCount, string field);

        /// <summary>
        /// 从入口数据表中获取 xxx字段为空的数据
        /// </summary>
        /// <param name="dataCount">数据量</param>
        /// <param name="field">字段名</param>
        /// <param name="startTime">入场开始时间</param>
        /// <param name="endTime">入场结束时间</param>
        /// <returns></returns>
        List<CarInModel> GetParkInDataByNullField(int dataCount, string field, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Like GetParkInDataByNullField, but selects rows whose named field equals fieldValue,
        /// within the entry-time window. The field is a column name given as text, so it must match
        /// a real column of the entry table.
        /// </summary>
        List<CarInModel> GetParkInDataByField(int dataCount, string field, string fieldValue, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 更新入场数据
        /// </summary>
        /// <param name="list">返回结果集</param>
        /// <returns></returns>
        bool UpdateParkInItemId(Dictionary<string, string> list);

        /// <summary>
        /// Variant of GetPrevCarBeforDayIn for a separate upload target. It takes the same
        /// dataCount limit, and its rows are kept apart from the general batch.
        /// </summary>
        List<CarInModel> GetPrevCarBeforDayIn_DORTATIA(int dataCount);

        /// <summary>
        /// 获取修改车牌的数据
        /// </summary>
        /// <returns></returns>
        List<CarInModel> GetPlateEditCarInList();

        /// <summary>
        /// 更新车辆信息的上一条数据UploadStatus字段
        /// </summary>
        /// <returns></returns>
        bool UpdateUploadPrevCarInData(string carNo, string carInDate);

        /// <summary>
        /// 监护版上传操作方式：初始化所有数据
        /// </summary>
        /// <param name="projectFlag"></param>
        /// <returns></returns>
        bool InitializeUploadStatus(string projectFlag, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 更新入场数据XX字段上传状态
        /// </summary>
        /// <param name="field">XX字段</param>
        /// <param name="carNo">车牌</param>
        /// <param name="carInDate">入场时间</param>
        /// <returns></returns>
        bool UpdateParkInDataUploadField(string field, string carNo, string carInDate);

        /// <summary>
        /// 上传入场数据
        /// </summary>
        /// <param name="field">XX字段</param>
        /// <param name="CardInID">当前入场ID</param>
        /// <returns></returns>
        bool UpdateParkInData(string field, string fieldValue, string CardInID);
        /// <summary>
        /// Like UpdateParkInData, but writes to the entry/exit detail rows. inOutType picks which
        /// detail row for the CardInID is changed, so one entry with both in and out details is
        /// updated one side at a time.
        /// </summary>
        bool UpdateParkInDataDetail(string field, string fieldValue, string CardInID, string inOutType);

        /// <summary>
        /// 获取指定车牌的入场车辆图片
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetPhotoIn(string carNumber);

        /// <summary>
        /// 更新当前/历史车辆出入场详情上传状态
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <param name="uploadStatus">状态</param>
        int UpdateCarInDetailUploadStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新当前/历史车辆出入场详情上传状态
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <param name="sendFlag">是否成功发送</param>
        int UpdateCarInSendFlag(long autoId, bool sendFlag);

        /// <summary>
        /// 更新记录的入场数据状态
        /// </summary>
        /// <param name="seqNo">入场流水号</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns></returns>
        int UpdateUploadStatus4CarIn(long seqNo, CarInOutUploadStatus uploadStatus);
    }
}
