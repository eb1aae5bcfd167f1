using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 出场
    /// </summary>
    public interface CarOutDao
    {
        /// <summary>
        /// 出场详情
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        CarOutDetailModel GetCarOutDetail(long autoId);

        /// <summary>
        /// 出场按入场流水号
        /// </summary>
        /// <param name="inSeqNo"></param>
        /// <returns></returns>
        CarOutModel GetCarOutByInSeqNo(long inSeqNo);

        /// <summary>
        /// 出场按出场流水号
        /// </summary>
        /// <param name="outSeqNo"></param>
        /// <returns></returns>
        CarOutModel GetCarOutByOutSeqNo(long outSeqNo);

        /// <summary>
        /// 出场按出场流水号
        /// </summary>
        /// <param name="outSeqNos"></param>
        /// <returns></returns>
        List<CarOutModel> GetCarOutByOutSeqNo(List<int> outSeqNos);

        /// <summary>
        /// 上次出場车辆
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        CarOutModel GetLastCarOutByCardNo(string cardNo);

        /// <summary>
        /// 上次出場车辆历史记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        CarOutModel GetLastCarOutHistoryByCardNo(string cardNo);

        /// <summary>
        /// 上次出場车辆
        /// </summary>
        /// <param name="userNo">车主编号</param>
        /// <returns></returns>
        CarOutModel GetLastCarOutByUserNo(string userNo);

        /// <summary>
        /// 上次出場车辆
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        CarOutModel GetLastCarOutByLicensePlate(string licensePlate);

        /// <summary>
        /// 出场车辆清单
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        List<CarOutModel> GetCarOutList(CarOutConditionModel condition);

        /// <summary>
        /// 当前车辆详情
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        List<CarOutDetailModel> GetCarOutDetailList(long seqNo);

        /// <summary>
        /// 车辆出场详情
        /// </summary>
        /// <param name="billSN">出场出场流水号</param>
        /// <returns></returns>
        CarOutDetailModel GetCarOutDetail(string billSN);

        /// <summary>
        ///从ParkOutInfo和dBO.ParkOutInfoHistory中获取有图片还没传的出场记录的前10条数据
        /// </summary>
        /// <returns></returns>
        List<CarOutModel> GetPrevCarOut();

        /// <summary>
        ///从ParkOutInfo和dBO.ParkOutInfoHistory中获取有图片还没传的出场记录的前若干条数据
        /// </summary>
        /// <returns></returns>
        List<CarOutModel> GetPrevCarOutByDataCount(int dataCount);

        /// <summary>
        /// 获取特殊车辆出入场图像数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="inOut">入场：1  出场：2</param>
        /// <param name="beginDate">检索开始时间</param>
        /// <param name="endDate">检索结束时间</param>
        /// <returns></returns>
        List<CarOutModel> GetCarInOutHistory(int dataCount, int inOut, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 按任务获取出场图片状态为0出场记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<CarOutModel> GetPrevCarOutByDataCountExt(int dataCount);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, int dataType);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="startTime">出场开始时间</param>
        /// <param name="endTime">出场结束时间</param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByUploaded(int dataCount);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, int dataType);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="startTime">出场开始时间</param>
        /// <param name="endTime">出场结束时间</param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 按任务获取出场图片状态为0出场记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByMaxPicUploadStatus(int dataCount, int dataType);

        /// <summary>
        /// 从出入口数据表中获取 xxx字段满足条件的数据
        /// </summary>
        /// <param name="dataCount">数据量</param>
        /// <param name="field">满足条件的字段名称</param>
        /// <param name="fieldValue">字段值</param>
        /// <returns></returns>
        List<CarOutModel> GetParkInOutDataByField(int dataCount, string field, string fieldValue);

        /// <summary>
        /// 上传成功后更新两个数据表中的对应数据的sendflag字段
        /// </summary>
        /// <returns></returns>
        bool UploadSendFlag(long cardInOutId, string flag = "1");

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByDataCount(int dataCount);

        /// <summary>
        /// 获取上传的出场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="startTime">出场开始时间</param>
        /// <param name="endTime">出场结束时间</param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByDataCount(int dataCount, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 获取修改车牌的出场数据
        /// </summary>
        /// <returns></returns>
        List<CarOutModel> GetPlateEditCarList();

        /// <summary>
        /// 更新历史车辆出入场详情上传状态
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <param name="uploadStatus">状态</param>
        int UpdateCarOutDetailUploadStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新已出出场数据出入场详情上传状态
        /// </summary>
        /// <param name="cardInId">入场记录ID</param>
        /// <param name="inDatetime">入场时间</param>
        /// <param name="uploadStatus">状态</param>
        bool UpdateCarInOutDetailUploadStatus(long cardInId, DateTime inDatetime, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新完整出入场数据记录上传状态
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <param name="uploadStatus">状态</param>
        int UpdateCarOutDataUploadStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新出场照片状态
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <param name="uploadStatus">状态</param>
        int UpdateCarOutPhotoStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新入场记录上传状态
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <param name="uploadStatus">状态</param>
        int UpdateUploadInDataRecord(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 获取删除的出场数据
        /// </summary>
        /// <param name="dataCount">获取数量</param>
        /// <returns></returns>
        List<CarOutModel> GetDeleteParkOutList(int dataCount);

        /// <summary>
        /// 更新删除的出场数据记录为已经上传
        /// </summary>
        /// <param name="cardInOutID">记录ID</param>
        /// <returns></returns>
        bool UpdateDeleteParkOutSendflag(long cardInOutID);

        /// <summary>
        ///  获取PicUloadStatus为0的出/入场明细记录
        /// </summary>
        List<CarOutDetailModel> GetAsyncUploadCarOutDetails();

        /// <summary>
        /// 获取上传失败的已出场数据个数
        /// </summary>
        /// <returns></returns>
        int GetFailedUploadCount();

        /// <summary>
        /// 获取上传失败的出场详情图片数据个数
        /// </summary>
        /// <returns></returns>
        int GetFailedUploadParkOutPhotoCount();

        /// <summary>
        /// 获取失败的出场数据
        /// </summary>
        List<CarOutDetailModel> GetFailedUploadCarOutDetails();

        /// <summary>
        /// 按指标获取入场记录
        /// </summary>
        /// <param name="count">获取条数</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailList(int count);

        /// <summary>
        /// 按指标获取出场记录
        /// </summary>
        /// <param name="count">获取条数</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkOutDetailList(int count);

        /// <summary>
        /// 按状态返回数据
        /// </summary>
        /// <param name="autoIds"></param>
        /// <returns></returns>
        int GetParkInOutDetailStatus(List<long> autoIds);

        /// <summary>
        /// 按指标获取入场记录
        /// </summary>
        /// <param name="count">获取条数</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailList(int count, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 获取特殊车辆出入场详情信息
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="beginDate">检索开始时间</param>
        /// <param name="endDate">检索结束时间</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailHistoryList(int dataCount, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 按指标获取出入场记录
        /// </summary>
        /// <param name="count">获取条数</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailListByView(int count);

        /// <summary>
        /// 同一ID出场图片状态从2变1如何修改CarOut为正常收费结果
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutChargeRecordByView(long cardInOutId);

        /// <summary>
        /// 按类型获取入场记录
        /// </summary>
        /// <param name="isTemporary">是否是临停</param>
        /// <param name="count">获取条数</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailListByType(bool isTemporary, int count);

        /// <summary>
        /// 按指标获取出入场记录
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="isTemporary">是否是临停</param>
        /// <param name="count">获取条数</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 按指标获取出入场记录
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="isTemporary">是否是临停</param>
        /// <param name="recordIds">主键集合</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetParkInOutDetailListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds);

        /// <summary>
        /// Records a row that failed to sync so it can be retried later. Each recorded row is
        /// removed with DeleteDataSyncAbnormalRecord once it syncs, or it will be picked up again.
        /// </summary>
        int AddDataSyncAbnormalRecord(DataSyncAbnormalModel model);

        /// <summary>
        /// Returns failed-sync records of one sync type and table, dated after lastDate. The caller
        /// advances lastDate to page forward.
        /// </summary>
        List<DataSyncAbnormalModel> GetDataSyncAbnormal(int syncType, string tableName, DateTime lastDate);

        /// <summary>
        /// Removes a failed-sync record once its data has been synced. This is the counterpart of
        /// AddDataSyncAbnormalRecord, keyed by sync type plus data id.
        /// </summary>
        int DeleteDataSyncAbnormalRecord(DataSyncType syncType, long dataId);

        /// <summary>
        /// Reads exit rows pending upload through a database view, returning at most count rows.
        /// </summary>
        List<CarOutModel> GetParkOutDataByView(int count);

        /// <summary>
        /// Reads entry rows pending upload through a database view, returning at most count rows.
        /// </summary>
        List<CarInModel> GetParkInDataByView(int count);

        /// <summary>
        /// Returns exit rows with images dated after lastDate. Callers advance lastDate to the
        /// newest row returned so the next call does not resend the same images.
        /// </summary>
        List<CarOutModel> GetParkOutImageDataByView(DateTime lastDate);

        /// <summary>
        /// Returns entry rows with images dated after lastDate. Callers advance lastDate in the
        /// same way as for exit images.
        /// </summary>
        List<CarInModel> GetParkInImageDataByView(DateTime lastDate);

        /// <summary>
        /// Fetches a single entry record through the view, by its entry/exit id.
        /// </summary>
        CarInModel GetParkInDataModelByView(long inOutId);

        /// <summary>
        /// Fetches a single exit record through the view, by its entry/exit id.
        /// </summary>
        CarOutModel GetParkOutDataModelByView(long inOutId);

        /// <summary>
        /// Marks one entry/exit detail row as sent, by its auto id.
        /// </summary>
        bool UpdateInOutDataDetailHasSend(long autoId);

        /// <summary>
        /// Links a history detail row, given by recordId, to its entry/exit record.
        /// </summary>
        bool UpdateInOutDataDetailHistory(long recordId, long cardInOutId);

        /// <summary>
        /// Sets the status of every detail row that belongs to one entry/exit record.
        /// </summary>
        bool UpdateInOutDataDetailStatus(long cardInOutId);
        /// <summary>
        /// Marks a deleted exit record as handled. It takes the id as a string, while
        /// UpdateDeleteParkOutSendflag takes it as a long.
        /// </summary>
        bool UpdateDeleteParkOutStatus(string CardInOutID); 
        /// <summary>
        /// 查询当天出入详情
        /// </summary>
        /// <returns></returns>
        DataTable GetDayInOutData();

        /// <summary>
        /// 按车牌获取出入场详情
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        CarOutDetailModel GetCarOutDetailByLicensePlate(string licensePlate);

        /// <summary>
        /// 按CardInOutID获取出入场详情
        /// </summary>
        /// <param name="CardInOutID"></param>
        /// <returns></returns>
        CarOutDetailModel GetCarOutDetailByCardInOutID(long CardInOutID);

        /// <summary>
        /// 按CardInOutID获取出入场详情
        /// </summary>
        /// <param name="CardInOutID"></param>
        /// <returns></returns>
        List<CarOutDetailModel> GetCarOutDetailListByCardInOutID(long CardInOutID);

        /// <summary>
        /// 监护版本更新已出场车辆信息数据的上一条数据UploadStatus字段
        /// </summary>
        /// <returns></returns>
        bool UpdateUploadPrevCarOutData(string carNo, string carOutDate);

        /// <summary>
        /// 监护版本更新特殊车辆出入场历史记录UploadStatus状态
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="inOut"></param>
        /// <param name="cardInOutId"></param>
        /// <param name="carInOutDate"></param>
        /// <returns></returns>
        bool UpdateUploadCarInOutHistoryStatus(string licensePlate, int inOut, long cardInOutId, DateTime carInOutDate);

        /// <summary>
        /// 监护版本更新预计费不足车辆信息数据的上一条数据的UploadStatus字段
        /// </summary>
        /// <param name="carNo"></param>
        /// <param name="carOutDate"></param>
        /// <returns></returns>
        bool UpdateUploadPrevCarOutDataExt(string carNo, string carOutDate);

        /// <summary>
        /// 根据车型ID获取车型名称
        /// </summary>
        /// <param name="carTypeId">车型ID</param>
        /// <returns></returns>
        string GetCarTypeName(int carTypeId);

        /// <summary>
        /// Returns the Guid stored for an entry id through InsertParkInOutGuIDValue. It is used to
        /// tie later detail uploads to the same entry.
        /// </summary>
        string GetCarInGuid(string cardInID);
        /// <summary>
        /// Returns the free-leave grace period, in minutes, for the given card type.
        /// </summary>
        int GetFreeLeaveMinute(int yktType);

        /// <summary>
        /// 获取出入场数据（按类型）
        /// </summary>
        /// <param name="typeId">0 平台入场流水记录，1 平台出场流水记录，2 历史记录流水</param>
        /// <param name="topNum">数据条数</param>
        /// <returns></returns>
        List<CarOutModel> GetUploadParkInOut(int typeId, int topNum);
        /// <summary>
        /// Checks whether a record of the given type already exists by its entry/exit id. Call this
        /// before SyncParkInOut so that rows are not inserted twice. The typeId values are the same
        /// as in GetUploadParkInOut.
        /// </summary>
        bool ExistParkInOutByCardInOutID(int typeId, int cardInOutID);
        /// <summary>
        /// Marks one entry/exit record of the given type as uploaded. Call this only after the sync
        /// succeeds.
        /// </summary>
        bool UpdateParkInOutUploadStatus(int typeId, int cardInOutID);
        /// <summary>
        /// Writes one entry/exit record into the table chosen by typeId.
        /// </summary>
        bool SyncParkInOut(int typeId, CarOutModel model);

        /// <summary>
        /// 获取出入场详情数据(按类型)
        /// </summary>
        /// <param name="typeId">0 平台入场流水记录，1 平台出场流水记录，2 历史记录流水</param>
        /// <param name="listCardInOutID">出入场数据集合</param>
        /// <returns></returns>
        List<CarOutDetailModel> GetUploadParkInOutDetail(int typeId, List<int> listCardInOutID);
        /// <summary>
        /// Checks whether a detail row of the given type exists by its auto id, before
        /// SyncParkInOutDetail runs.
        /// </summary>
        bool ExistParkInOutDetailByCardInOutID(int typeId, int autoId);
        /// <summary>
        /// Writes one detail row into the table chosen by typeId. Pair it with the existence check
        /// so repeated runs do not duplicate rows.
        /// </summary>
        bool SyncParkInOutDetail(int typeId, CarOutDetailModel model);

        /// <summary>
        /// 更新已出出场数据出入场详情
        /// </summary>
        /// <param name="cardInOutId">cardInOutId</param>
        int UpdateParkOutDetailStatus(List<long> cardInOutId);

        /// <summary>
        /// 按任务获取出场记录
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="sourceType">0,当前数据; 1,历史数据</param>
        /// <param name="count">获取条数</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        List<CarOutModel> GetCarOutListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 按主键获取出场记录
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="sourceType">0,当前数据; 1,历史数据</param>
        /// <param name="recordIds">主键集合</param>
        /// <returns></returns>
        List<CarOutModel> GetCarOutListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds);

        /// <summary>
        /// 按入场流水ID获取出场详情
        /// </summary>
        /// <param name="cardInId">入场流水ID</param>
        /// <param name="sourceType">0,当前数据; 1,历史数据</param>
        /// <returns></returns>
        CarOutDetailModel GetCarOutDetail(long cardInId, int sourceType);

        /// <summary>
        /// 获取等待回传状态的入场流水ID
        /// </summary>
        /// <param name="controllNo">出口相机号</param>
        /// <returns></returns>
        List<ParkLastWaitPayModel> GetParkLastWaitPay(string controllNo);

        /// <summary>
        /// 获取字段值不等于fieldValue的出场记录(入场时间在startTime与endTime之间)
        /// </summary>
        List<CarOutModel> GetCarOutByDataCountExt(int dataCount, string field, string fieldValue, DateTime startTime, DateTime endTime);
    }
}
