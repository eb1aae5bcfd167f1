using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.SyncTask;
using System.Data;



namespace tordenia.os.Park.Car
{
    /// <summary>
    /// WCF contract for the car service. Only members marked OperationContract are exposed to
    /// remote clients; the unmarked members are callable only where this interface is used
    /// in-process, so adding or removing the attribute changes the wire surface.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CarInDetailModel))]
    [ServiceKnownType(typeof(CarOutDetailModel))]
    public interface CarService
    {
        /// <summary>
        /// 获取指定ID的车辆
        /// </summary>
        /// <param name="cardId">车辆ID</param>
        /// <returns>车辆模型</returns>
        [OperationContract]
        CarModel GetCar(int cardId);

        /// <summary>
        /// 根据卡号获取车辆
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        CarModel GetCarByCardNo(string cardNo);

        /// <summary>
        /// Batch form of GetCarByCardNo. An empty list is passed straight to the implementation, so
        /// the caller should skip the call when there is nothing to look up.
        /// </summary>
        [OperationContract]
        List<CarModel> GetCarsByCardNos(List<string> carNos);

        /// <summary>
        /// Lookup by plate, the counterpart of GetCarByCardNo. It is exposed over WCF, so changing
        /// its signature breaks every remote client.
        /// </summary>
        [OperationContract]
        CarModel GetCarByLicensePlate(string licensePlate);

        /// <summary>
        /// Filtered car list. All filtering is carried by the condition model, so new filters are
        /// added to the model rather than to this signature.
        /// </summary>
        [OperationContract]
        List<CarModel> GetCarList(CarConditionModel condition);
        /// <summary>
        /// Pulls cars for a sync task, at most count rows. A null startDate, endDate or hasCarDot
        /// leaves that filter to the implementation.
        /// </summary>
        [OperationContract]
        List<CarModel> GetCarListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate, bool? hasCarDot);
        /// <summary>
        /// Re-fetches the cars of a sync task by record id. Ids travel as strings, so they must
        /// match the stored key text exactly.
        /// </summary>
        [OperationContract]
        List<CarModel> GetCarListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        /// <summary>
        /// 获取车辆入场指示灯编号
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetInControllerNo(string carNumber);

        /// <summary>
        /// 车辆出场控制器编号
        /// </summary>
        /// <param name="carNumber">车牌号码</param>
        /// <param name="type">返回出场落杆要求:0-刷卡通行；1-收费通行；2-抓拍放行/打开导流道，若出场需收费，请先删除入场数据\27-VIP通行</param>
        /// <returns></returns>
        string GetOutControllerNo(string carNumber, string type);

        /// <summary>
        /// 更新车辆是否已上传
        /// </summary>
        /// <param name="carId">车辆类型ID</param>
        /// <param name="status">上传状态:0-未上传，1-已上传</param>
        /// <returns>是否成功标志</returns>
        bool UpdatCarUploadStatus(int carId, int status);

        /// <summary>
        /// 更新车辆指纹是否已上传
        /// </summary>
        /// <param name="carId"></param>
        /// <param name="status">1 修改成功  0  失败</param>
        /// <returns></returns>
        bool UpdatCarDotUploadStatus(int carId, int status);

        /// <summary>
        /// This member and the string getters after it have no OperationContract, so they are
        /// reachable only in-process and never over WCF.
        /// </summary>
        string GetAeceivable(string carNumber);

        /// <summary>
        /// Returns a string, so the caller must parse the value itself.
        /// </summary>
        string GetDiscount(string carNumber);

        /// <summary>
        /// Returns a string, so the caller must parse the value itself.
        /// </summary>
        string GetAmount(string carNumber);

        /// <summary>
        /// Plate colour for the given car number, returned as text.
        /// </summary>
        string GetPlateColor(string carNumber);

        /// <summary>
        /// Free-car flag returned as text rather than bool, so the caller must parse it.
        /// </summary>
        string GetIsFree(string carNumber);

        /// <summary>
        /// Car type for the given car number, returned as text.
        /// </summary>
        string GetCarType(string carNumber);

        /// <summary>
        /// Booking-car flag returned as text despite the Is prefix.
        /// </summary>
        string IsBookingCar(string carNumber);

        /// <summary>
        /// Returns raw image bytes. Large photos are bounded by the binding's message-size quota.
        /// </summary>
        [OperationContract]
        byte[] GetCarPhotoByCardNo(string cardNo);

        /// <summary>
        /// Photo lookup by plate. The same message-size limit applies as for GetCarPhotoByCardNo.
        /// </summary>
        [OperationContract]
        byte[] GetCarPhotoByLicensePlate(string licensePlate);

        /// <summary>
        /// 根据卡号获取免费车
        /// </summary>
        /// <param name="cardNo">车卡号</param>
        /// <returns>类型ID</returns>
        [OperationContract]
        FreeCarModel GetFreeCarByCardNo(string cardNo);

        /// <summary>
        /// Free-car lookup by plate, the counterpart of GetFreeCarByCardNo.
        /// </summary>
        [OperationContract]
        FreeCarModel GetFreeCarByLicensePlate(string licensePlate);

        /// <summary>
        /// 根据车辆使用类型，获取车辆列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        List<FreeCarModel> GetFreeCarList(FreeCarConditionModel condition);


        #region 固定车数据上传

        /// <summary>
        /// 取得包月车数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetMonthCarList();

        /// <summary>
        /// 更新发送状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int UpdateMonthUploadStatus();

        /// <summary>
        /// 更新车辆编号
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateItemIdForCar(Dictionary<string, string> list);

        /// <summary>
        /// Reads pending card-operation rows. UpdateCardOperateStatus marks them once they have
        /// been sent.
        /// </summary>
        [OperationContract]
        DataTable GetParkCardOperator();

        /// <summary>
        /// Marks the card-operation rows with these AutoIDs as uploaded. Call it only after the
        /// upload succeeds, or those rows are lost.
        /// </summary>
        [OperationContract]
        bool UpdateCardOperateStatus(List<int> listAutoID);

        /// <summary>
        /// 取得固定车数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetParkFixedCar();

        /// <summary>
        /// 更新发送状态
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int UpdateFixedUploadStatus();

        /// <summary>
        /// Not exposed over WCF. It takes car numbers rather than row ids.
        /// </summary>
        bool UpdateMonthCarStatus(List<string> carNoList);

        /// <summary>
        /// The attribute here sits before the XML doc comment, so the summary may not be attached
        /// to the member by documentation tools.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 获取基础区域信息
        /// </summary>       
        DataTable GetBaseAreaInfo();
        /// <summary>
        /// Applies the id mapping returned by the outside platform to area rows; the dictionary key
        /// and value are both strings.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新基础区域信息
        /// </summary>       
        bool UpdateAreaItemId(Dictionary<string, string> list);


        /// <summary>
        /// Pending device alarms. UpdateDeviceAlarmStatus takes their ids as int keys.
        /// </summary>
        [OperationContract]
        DataTable GetJianfaDeviceAlarm();
        /// <summary>
        /// Keys are alarm row ids and values are the status text to write.
        /// </summary>
        [OperationContract]
        bool UpdateDeviceAlarmStatus(Dictionary<int, string> dic);

        /// <summary>
        /// Monthly charge rows within the given start and end time range.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 获取包月信息
        /// </summary>       
        DataTable GetJianFaMonthCharge(DateTime dtStart, DateTime dtEnd);

        /// <summary>
        /// Car position rows awaiting upload. Their status is set afterwards by
        /// UpdateCarPositionInfo or UpdateCarPositionStatusInfo.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 获取车辆位置
        /// </summary>       
        DataTable GetJianFaCarInfo();

        /// <summary>
        /// 更新车辆信息
        /// </summary>       
        [OperationContract]
        int UpdateCarPositionInfo();
        /// <summary>
        /// Marks only the listed car positions, unlike the parameterless UpdateCarPositionInfo.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新车辆信息
        /// </summary>       
        int UpdateCarPositionStatusInfo(List<string> carDotList);
        /// <summary>
        /// Result is keyed to the single query date passed in.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 获取包月车白名单
        /// </summary>       
        DataTable GetJianFaFixedIncome(DateTime dtQuery);

        /// <summary>
        /// Pairs with GetParkServiceDORVIRELCount. The count can differ from the returned rows if data
        /// changes between the two calls.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得停车证数据
        /// </summary>       
        DataTable GetParkServiceDORVIREL();

        /// <summary>
        /// Row count only, usable to decide whether a fetch is worth doing.
        /// </summary>
        [OperationContract]
        int GetParkServiceDORVIRELCount();

        /// <summary>
        /// Keys and values are both strings. This updates service ids as returned from upload.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新停车证编号
        /// </summary>       
        bool UpdateServiceID(Dictionary<string, string> list);

        /// <summary>
        /// Takes no ids, so it updates status across the table rather than for chosen rows.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新停车证状态
        /// </summary>       
        bool UpdateParkServiceUploadStatus();

        /// <summary>
        /// The type argument selects which operator set is read. The same value should be passed to
        /// UpdateParkSerOperStatus.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得停车证Operotor
        /// </summary>       
        DataTable GetParkServiceOperatorDORVIREL(int type);

        /// <summary>
        /// Applies both the returned id mapping and the status for the operator ids, under the same
        /// type used for the read.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新停车证Operotor
        /// </summary>       
        int UpdateParkSerOperStatus(int type, Dictionary<string, string> dicList, List<int> operIDList);

        /// <summary>
        /// The type argument selects which status signals are read.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得状态信号数据
        /// </summary>       
        DataTable GetParkEquipStatusDORVIREL(int type);

        /// <summary>
        /// Blacklist rows, which per the summary are expired monthly cars.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得黑名单（即包月过期车辆）数据
        /// </summary>       
        DataTable GetParkBlackDORVIREL();

        /// <summary>
        /// Abnormal charges for the given day.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得异常收费数据
        /// </summary>       
        DataTable GetExceptChargeDORVIREL(DateTime dtToday);

        /// <summary>
        /// Manual charge-on-account rows awaiting upload.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得手动挂账数据
        /// </summary>       
        DataTable GetSFGZJFTCC();

        /// <summary>
        /// Monthly card refund rows. Their status is set by SetYXKTJFTCCStatus or
        /// UpdateYXKTJFTCCStatus.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 取得月卡退款数据
        /// </summary>       
        DataTable GetYXKTJFTCC();

        /// <summary>
        /// Parameterless bulk status set. It returns the number of rows affected.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新月卡退款状态
        /// </summary>       
        int SetYXKTJFTCCStatus();

        /// <summary>
        /// Per-row variant: the key is the refund row id and the value is the text to store.
        /// </summary>
        [OperationContract]
        /// <summary>
        /// 更新月卡退款
        /// </summary>       
        bool UpdateYXKTJFTCCStatus(Dictionary<int, string> dic);

        #endregion

        #region 车辆位置上传

        /// <summary>
        /// 获取车辆位置关系表数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        System.Data.DataTable GetCarPositionRelaion();

        /// <summary>
        /// 修改车辆位置关系表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int UpdateCarPosition();


        /// <summary>
        /// 更新车辆信息
        /// </summary>     
        [OperationContract]
        int UpdateCarPositionStatus(List<string> carDotList);

        #endregion

        #region 停车收费员班次记录上传
        /// <summary>
        /// Collector area relations used by the shift upload.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetBasePersonAreaDORVIREL();

        /// <summary>
        /// Shift records pending upload. Mark them with UpdateShiftRecordStatus afterwards.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetJianfaShiftRecord();

        /// <summary>
        /// Marks only the listed work ids as sent.
        /// </summary>
        [OperationContract]
        bool UpdateShiftRecordStatus(List<int> workIDList);
        #endregion

        #region 卡类型转停车服务关系表上传

        /// <summary>
        /// Card-type to parking-service relation rows.
        /// </summary>
        [OperationContract]
        System.Data.DataTable GetCardServiceRelation();

        #endregion

        #region 收费员各班次营收汇总
        /// <summary>
        /// Each returned item summarises revenue for the span from stratTime to endTime.
        /// </summary>
        [OperationContract]
        List<DORVIRELTempSummaryItem> GetTempSummary(DateTime stratTime, DateTime endTime);

        /// <summary>
        /// Not exposed over WCF, unlike the temp and basic summaries beside it.
        /// </summary>
        List<DORVIRELMcardSummaryItem> GetMcardSummary(DateTime stratTime, DateTime endTime);

        /// <summary>
        /// Takes no time range.
        /// </summary>
        [OperationContract]
        List<DORVIRELBasicSummaryItem> GetBasicSummary();
        #endregion

        #region 进场记录
        /// <summary>
        /// 获取进场记录
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <returns>进场记录</returns>
        [OperationContract]
        CarInModel GetCarIn(int seqNo);

        /// <summary>
        /// Last entry by card number, which may be an entry whose car has since left, unlike the
        /// GetCurrCarIn lookups.
        /// </summary>
        [OperationContract]
        CarInModel GetLastCarInByCardNo(string cardNo);

        /// <summary>
        /// Last entry by staff number, including entries whose car has since left.
        /// </summary>
        [OperationContract]
        CarInModel GetLastCarInByUserNo(string userNo);

        /// <summary>
        /// Last entry by plate, including entries whose car has since left.
        /// </summary>
        [OperationContract]
        CarInModel GetLastCarInByLicensePlate(string licensePlate);

        /// <summary>
        /// 取得当前入场信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>进场信息</returns>
        [OperationContract]
        CarInModel GetCurrCarInByCardNo(string cardNo);
        /// <summary>
        /// Returns the detail model rather than CarInModel. It is listed as a ServiceKnownType so
        /// that it serialises over WCF.
        /// </summary>
        [OperationContract]
        CarInDetailModel GetCurrCarInDetailByLicensePlate(string licensePlate);
        /// <summary>
        /// 获取进场明细记录数据（保证唯一性）
        /// </summary>
        /// <param name="typeId">当前场权限标识</param>
        /// <param name="listCardInOutID">车场流水号集合</param>
        /// <returns>数据</returns>
        [OperationContract]
        System.Collections.Generic.List<CarOutDetailModel> GetUploadParkInOutDetail(int typeId, List<int> listCardInOutID);


        /// <summary>
        /// 获取当前入场明细信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        [OperationContract]
        CarInDetailModel GetCurrCarInDetail(long autoId);

        /// <summary>
        /// 获取入场明细信息
        /// </summary>
        /// <param name="cardInId"></param>
        /// <returns></returns>
        [OperationContract]
        CarInDetailModel GetCarInDetail(long cardInId, int sourceType);

        /// <summary>
        /// 获取异步上传的入场明细信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CarInDetailModel> GetAsyncUploadCurrCarInDetails();

        /// <summary>
        /// 获取上传失败的入场明细信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CarInDetailModel> GetFailedUploadCurrCarInDetails();

        /// <summary>
        /// 取得当前进场记录
        /// </summary>
        /// <param name="userNo">员工号</param>
        /// <returns>进场记录</returns>
        [OperationContract]
        CarInModel GetCurrCarInByUserNo(string userNo);

        /// <summary>
        /// 取得当前进场记录
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>进场记录</returns>
        [OperationContract]
        CarInModel GetCurrCarInByLicensePlate(string licensePlate);

        /// <summary>
        /// 取得当前进场记录列表
        /// </summary>
        /// <param name="condition">条件模型</param>
        /// <returns>进场记录列表</returns>
        [OperationContract]
        List<CarInModel> GetCurrCarInList(CarInConditionModel condition);

        /// <summary>
        /// 取得当前进场记录列表
        /// </summary>
        /// <param name="condition">条件模型</param>
        /// <returns>进场记录列表</returns>
        [OperationContract]
        List<CarInModel> GetCarInList(CarInConditionModel condition);

        /// <summary>
        /// 取得当天未出场的车辆记录
        /// </summary>
        /// <returns>进场记录列表</returns>
        [OperationContract]
        List<CarInModel> GetAcrossDayNotLeaveData();

        /// <summary>
        /// 取得当前出场车辆车牌号码数组
        /// </summary>
        /// <returns>车牌号码数组</returns>
        [OperationContract]
        string[] GetLicensePlatesIn();

        /// <summary>
        /// 取得上期残留进场记录
        /// </summary>
        /// <returns>进场记录列表</returns>
        [OperationContract]
        List<CarInModel> GetPrevCarIn();

        /// <summary>
        /// 取得数据库中（若3天则是三天内）的进场记录
        /// </summary>
        /// <param name="dataCount">指定数据条数</param>
        /// <returns>进场记录列表</returns>
        [OperationContract]
        List<CarInModel> GetPrevCarBeforDayIn(int dataCount);

        /// <summary>
        /// 取得等待上传的进场记录
        /// </summary>
        /// <param name="dataCount">指定数据条数</param>
        /// <param name="days">将要检索的天数</param>
        /// <returns>进场记录</returns>
        [OperationContract]
        List<CarInModel> GetUploadCarIn(int dataCount, int days);

        /// <summary>
        /// Task-driven fetch of at most count rows. sourceType selects the source, and the null
        /// dates leave the range to the implementation.
        /// </summary>
        [OperationContract]
        List<CarInModel> GetCarInListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate);
        /// <summary>
        /// Re-fetch by id for retrying a task. The ids are strings.
        /// </summary>
        [OperationContract]
        List<CarInModel> GetCarInListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds);

        /// <summary>
        /// field names a column and is passed as text, so it must name an existing column.
        /// </summary>
        [OperationContract]
        List<CarInModel> GetParkInDataByNullField(int dataCount, string field);

        /// <summary>
        /// Overload bounded by time. It is not exposed over WCF.
        /// </summary>
        List<CarInModel> GetParkInDataByNullField(int dataCount, string field, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Matches a column named by field against fieldValue within the time range.
        /// </summary>
        [OperationContract]
        List<CarInModel> GetParkInDataByField(int dataCount, string field, string fieldValue, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Writes back the item ids returned by the platform, keyed by record id as a string.
        /// </summary>
        [OperationContract]
        bool UpdateParkInItemId(Dictionary<string, string> list);

        /// <summary>
        /// A parallel form of GetPrevCarBeforDayIn with the same dataCount cap.
        /// </summary>
        [OperationContract]
        List<CarInModel> GetPrevCarBeforDayIn_DORTATIA(int dataCount);

        /// <summary>
        /// Entries whose plate has been edited.
        /// </summary>
        [OperationContract]
        List<CarInModel> GetPlateEditCarInList();

        /// <summary>
        /// 取得上传标识0 以及数据日期小于今天的数据
        /// </summary>
        /// <param name="count"></param>
        [OperationContract]
        List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count);

        /// <summary>
        /// dataType narrows the records returned. This overload is not exposed over WCF.
        /// </summary>
        List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count, int dataType);
        #endregion

        #region 进出场记录明细 
        /// <summary>
        /// Reads from a view, at most count rows.
        /// </summary>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutDetailListByView(int count);

        /// <summary>
        /// Charge rows for one in/out record. The result may hold several entries.
        /// </summary>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutChargeRecordByView(long cardInOutId);
        #endregion

        #region 数据调整
        /// <summary>
        /// 添加数据同步失败记录
        /// </summary>
        /// <param name="count"></param>
        [OperationContract]
        int AddDataSyncAbnormalRecord(DataSyncAbnormalModel model);

        /// <summary>
        /// 获取数据同步失败记录
        /// </summary>
        /// <param name="syncType"></param>
        /// <param name="dataId"></param>
        [OperationContract]
        List<DataSyncAbnormalModel> GetDataSyncAbnormal(int syncType, string tableName, DateTime lastDate);

        /// <summary>
        /// 删除数据同步失败记录
        /// </summary>
        /// <param name="syncType"></param>
        /// <param name="dataId"></param>
        [OperationContract]
        int DeleteDataSyncAbnormalRecord(DataSyncType syncType, long dataId);

        /// <summary>
        /// 查询出场完全数据
        /// </summary>
        /// <param name="count"></param>
        [OperationContract]
        List<CarOutModel> GetParkOutDataByView(int count);

        /// <summary>
        /// 查询进场完全数据
        /// </summary>
        /// <param name="count"></param>
        [OperationContract]
        List<CarInModel> GetParkInDataByView(int count);

        /// <summary>
        /// 查询出场影像数据（MQTT）
        /// </summary>
        /// <param name="count"></param>
        [OperationContract]
        List<CarOutModel> GetParkOutImageDataByView(DateTime lastDate);

        /// <summary>
        /// 查询进场影像数据（MQTT）
        /// </summary>
        /// <param name="count"></param>
        [OperationContract]
        List<CarInModel> GetParkInImageDataByView(DateTime lastDate);
        /// <summary>
        /// 查询车场数据完全数据
        /// </summary>
        /// <param name="inOutId"></param>
        [OperationContract]
        CarInModel GetParkInDataModelByView(long inOutId);

        /// <summary>
        /// 查询车场数据完全数据
        /// </summary>
        /// <param name="inOutId"></param>
        [OperationContract]
        CarOutModel GetParkOutDataModelByView(long inOutId);

        /// <summary>
        /// 取得车场明细数据
        /// </summary>
        /// <param name="count"></param>
        /// <param name="sendFlag"></param>
        /// <returns></returns>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutDetailList(int count);

        /// <summary>
        /// 取得车场明细数据
        /// </summary>
        /// <param name="count"></param>
        /// <param name="sendFlag"></param>
        /// <returns></returns>
        [OperationContract]
        int GetParkInOutDetailStatus(List<long> autoIds);

        /// <summary>
        /// 取得出场明细数据
        /// </summary>
        /// <param name="count"></param>
        /// <param name="sendFlag"></param>
        /// <returns></returns>
        [OperationContract]
        List<CarOutDetailModel> GetParkOutDetailList(int count);

        /// <summary>
        /// 更新出场明细数据状态
        /// </summary>
        /// <param name="count"></param>
        /// <param name="sendFlag"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateParkOutDetailStatus(List<long> cardInOutId);
        #endregion

        #region 停车场明细数据表
        /// <summary>
        /// Overload bounded by time. Unlike the count-only form, it is not exposed over WCF.
        /// </summary>
        List<CarOutDetailModel> GetParkInOutDetailList(int count, DateTime startTime, DateTime endTime);
        /// <summary>
        /// 取得出入场明细表里，历史的未上传数据记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutDetailHistoryList(int dataCount, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 取得停车场出入场记录明细表中的数据
        /// </summary>
        /// <param name="isTemporary">是否临时车</param>
        /// <returns>出入场记录明细表数据</returns>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutDetailListByType(bool isTemporary, int count);

        /// <summary>
        /// Task-driven fetch. isTemporary splits temporary cars from the rest.
        /// </summary>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutDetailListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// Re-fetch of the task records by string id.
        /// </summary>
        [OperationContract]
        List<CarOutDetailModel> GetParkInOutDetailListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds);

        /// <summary>
        /// 更新出入场记录明细表中进入场时间
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <param name="carInDate">进场时间</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUploadPrevCarInData(string carNo, string carInDate);

        /// <summary>
        /// 初始化停车场已上传的SendFlag=1,UpLoadStatus=0为SendFlag=0,UpLoadStatus=0
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool InitializeUploadStatus(string projectFlag, DateTime beginDate, DateTime endDate);
        #endregion

        #region 进场记录

        /// <summary>
        /// 获取车牌修改记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        [OperationContract]
        List<CarInModel> GetModifyCarPlateRecordList(int dataCount);

        /// <summary>
        /// 更新车牌修改记录的上传状态1.已上传 0，1代表未上传
        /// </summary>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateCarModifyPlateUpLoadStatus(string carPlate, string cardInID);

        /// <summary>
        /// 修改进场记录
        /// </summary>
        /// <returns></returns>
        bool UpdateParkInDataUploadField(string field, string carNo, string carInDate);

        /// <summary>
        /// 修改进场记录
        /// </summary>
        /// <returns></returns>
        bool UpdateParkInDataDetail(string field, string fieldValue, string CardInID,string inOutType);
       
        /// <summary>
        /// 修改进场记录
        /// </summary>
        /// <returns></returns>
        bool UpdateParkInData(string field, string fieldValue, string cardInID);
      
        /// <summary>
        /// 加入guid数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool InsertParkInOutGuIDValue(string cardInID, string strGuid);

        /// <summary>
        /// 修改guid数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool UpdateParkInOutGuIDValue(string cardInID, string strGuid);

        /// <summary>
        /// 更新进场明细记录
        /// </summary>
        /// <param name="inOutId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateCarInDetailUploadStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// Bulk overload with no status argument, so the status written is fixed by the
        /// implementation. Not exposed over WCF.
        /// </summary>
        int UpdateCarInDetailUploadStatus(List<long> autoIds);

        /// <summary>
        /// Not exposed over WCF. Sets the send flag of a single detail row.
        /// </summary>
        int UpdateCarInSendFlag(long autoId, bool sendFlag);

        /// <summary>
        /// 更新细节数据
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <param name="uploadStatus">上传状态标志</param>
        /// <returns>是否成功标志</returns>
        [OperationContract]
        int UpdateUploadStatus4CarIn(long seqNo, CarInOutUploadStatus uploadStatus);
        #endregion

        #region 出场记录
        /// <summary>
        /// 获取出场明细
        /// </summary>
        /// <param name="autoId">自增长ID</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutDetailModel GetCarOutDetail(long autoId);

        /// <summary>
        /// 获取出场记录
        /// </summary>
        /// <param name="inSeqNo">进场序列号</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutModel GetCarOutByInSeqNo(long inSeqNo);

        /// <summary>
        /// 获取出场记录
        /// </summary>
        /// <param name="outSeqNo">出场序列号</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutModel GetCarOutByOutSeqNo(long outSeqNo);

        /// <summary>
        /// Batch overload that takes int sequence numbers, whereas the single form takes long. Not
        /// exposed over WCF.
        /// </summary>
        List<CarOutModel> GetCarOutByOutSeqNo(List<int> outSeqNos);

        /// <summary>
        /// 取得按卡号最后的出场记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutModel GetLastCarOutByCardNo(string cardNo);

        /// <summary>
        /// 取得按卡号最后的出场记录
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutModel GetLastCarOutHistoryByCardNo(string cardNo);

        /// <summary>
        /// 取得按工作人员最后的出场记录
        /// </summary>
        /// <param name="userNo">员工号</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutModel GetLastCarOutByUserNo(string userNo);

        /// <summary>
        /// 取得按车牌号最后的出场记录
        /// </summary>
        /// <param name="licensePlate">卡号</param>
        /// <returns>出场记录</returns>
        [OperationContract]
        CarOutModel GetLastCarOutByLicensePlate(string licensePlate);

        /// <summary>
        /// 取得出场记录列表
        /// </summary>
        /// <param name="condition">条件模型</param>
        /// <returns>出场记录列表</returns>
        [OperationContract]
        List<CarOutModel> GetCarOutList(CarOutConditionModel condition);

        /// <summary>
        /// 取得上期残留出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns>出场记录列表</returns>
        [OperationContract]
        List<CarOutModel> GetPrevCarOut();

        /// <summary>
        /// 取得范围内的出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns>出场记录列表</returns>
        [OperationContract]
        List<CarOutModel> GetPrevCarOutByDataCount(int dataCount);

        /// <summary>
        /// 取得范围内的进出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns>出场记录列表</returns>
        [OperationContract]
        List<CarOutModel> GetCarInOutHistory(int dataCount, int inOut, DateTime beginDate, DateTime endDate);

        /// <summary>
        /// 取得范围内的出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns>出场记录列表</returns>
        [OperationContract]
        List<CarOutModel> GetPrevCarOutByDataCountExt(int dataCount);

        /// <summary>
        /// 取得可上传的出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns>出场记录列表</returns>
        [OperationContract]
        List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount);

        /// <summary>
        /// Overloads of this method and the GetUploadCarOutByUploaded group are not exposed over
        /// WCF, so remote callers get only the dataCount form.
        /// </summary>
        List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, int dataType);

        /// <summary>
        /// Range-bounded variant, still capped by dataCount.
        /// </summary>
        List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 取得可上传（老系统标准上传）的出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns>出场记录列表</returns>
        List<CarOutModel> GetUploadCarOutByUploaded(int dataCount);

        /// <summary>
        /// Narrowed by dataType.
        /// </summary>
        List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, int dataType);

        /// <summary>
        /// Range-bounded variant, still capped by dataCount.
        /// </summary>
        List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, DateTime startTime, DateTime endTime);

        /// <summary>
        /// 取得图片上传状态大于0或
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<CarOutModel> GetUploadCarOutByMaxPicUploadStatus(int dataCount, int dataType);

        /// <summary>
        /// field is a column name passed as text and compared with fieldValue.
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetParkInOutDataByField(int dataCount, string field, string fieldValue);

        /// <summary>
        /// Exposed form. The time-bounded overload below is in-process only.
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetUploadCarOutByDataCount(int dataCount);

        /// <summary>
        /// Not exposed over WCF.
        /// </summary>
        List<CarOutModel> GetUploadCarOutByDataCount(int dataCount, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Exit records whose plate has been edited.
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetPlateEditCarList();

        /// <summary>
        /// Voided exit records pending upload. Clear each one with UpdateDeleteParkOutSendflag
        /// after it is sent.
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetDeleteParkOutList(int dataCount);

        /// <summary>
        /// Same task pattern as the entry fetch, at most count rows.
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetCarOutListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate);
        /// <summary>
        /// Re-fetch of the task records by string id.
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetCarOutListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds);

        /// <summary>
        /// Overload taking a source type, unlike the autoId form. Not exposed over WCF.
        /// </summary>
        CarOutDetailModel GetCarOutDetail(long cardInId, int sourceType);

        /// <summary>
        /// 修改出场数据作废发送状态
        /// </summary>
        /// <param name="cardInOutID"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateDeleteParkOutSendflag(long cardInOutID);

        /// <summary>
        /// 取得异步上传的出场明细信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CarOutDetailModel> GetAsyncUploadCarOutDetails();

        /// <summary>
        /// 获取CarOut_Detail中失败上传的数据数量
        /// </summary>
        /// <returns></returns>
        int GetFailedUploadCount();

        /// <summary>
        /// Photo-specific failure count. Not exposed over WCF.
        /// </summary>
        int GetFailedUploadParkOutPhotoCount();

        /// <summary>
        /// 获取上传失败的出场明细信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<CarOutDetailModel> GetFailedUploadCarOutDetails();
        #endregion

        #region 进出场记录
        /// <summary>
        /// 更新出场明细发送标志
        /// </summary>
        /// <param name="cardInOutId">自动增长ID</param>
        /// <returns>是否成功标志</returns>
        [OperationContract]
        bool UpdateInOutDataDetailHasSend(long cardInOutId);

        /// <summary>
        /// Links a history record id to an in/out id.
        /// </summary>
        [OperationContract]
        bool UpdateInOutDataDetailHistory(long recordId, long cardInOutId);

        /// <summary>
        /// 更新出场明细发送标志
        /// </summary>
        /// <param name="cardInOutId">自动增长ID</param>
        /// <returns>是否成功标志</returns>
        [OperationContract]
        bool UpdateInOutDataDetailStatus(long cardInOutId);

        /// <summary>
        /// 作废出场记录
        /// </summary>
        /// <param name="CardInOutID">记录ID</param>
        /// <returns>是否成功标志</returns>
        [OperationContract]
        bool UpdateDeleteParkOutStatus(string CardInOutID);

        /// <summary>
        /// 更新出入场记录表中进入场时间
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <param name="carOutDate">出场时间</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUploadPrevCarOutData(string carNo, string carOutDate);

        /// <summary>
        /// 更新出入场记录表里的进出场数据
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="inOut">进出场标识</param>
        /// <param name="cardInOutId">停车场记录编号</param>
        /// <param name="carInOutDate">进出场记录时间</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUploadCarInOutHistoryStatus(string licensePlate, int inOut, long cardInOutId, DateTime carInOutDate);

        /// <summary>
        /// Ext variant of UpdateUploadPrevCarOutData. It is exposed over WCF as well.
        /// </summary>
        [OperationContract]
        bool UpdateUploadPrevCarOutDataExt(string carNo, string carOutDate);

        /// <summary>
        /// flag defaults to "1". Optional parameter defaults are fixed into callers at compile
        /// time, so changing the default does not reach callers already built.
        /// </summary>
        bool UploadSendFlag(long cardInOutId, string flag = "1");
        #endregion

        /// <summary>
        /// 获取未上传的进出场记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetDayInOutData();

        #region 出场记录明细

        /// <summary>
        /// 根据车牌查询出场信息
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        [OperationContract]
        CarOutDetailModel GetCarOutDetailByLicensePlate(string licensePlate);

        /// <summary>
        /// 根据进出场流水号取得出场明细
        /// </summary>
        /// <param name="CardInOutID">进出场流水号</param>
        /// <returns>CarOutDetailModel</returns>
        [OperationContract]
        CarOutDetailModel GetCarOutDetailByCardInOutID(long CardInOutID);

        /// <summary>
        /// The list form may return several rows for one in/out id, unlike the single lookup above.
        /// </summary>
        [OperationContract]
        List<CarOutDetailModel> GetCarOutDetailListByCardInOutID(long CardInOutID);
        #endregion

        #region 出场时的后台处理
        /// <summary>
        /// 更新出场数据（不包括图片）记录
        /// </summary>
        /// <param name="autoId">自动增长ID</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns>是否成功标志</returns>
        [OperationContract]
        int UpdateCarOutDetailUploadStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新进场出场图片信息
        /// </summary>
        /// <param name="cardInId">进场编号</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns>是否更新成功</returns>
        [OperationContract]
        bool UpdateCarInOutDetailUploadStatus(long cardInId, DateTime inDatetime, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新出场数据记录
        /// </summary>
        /// <param name="autoId">自动增长ID</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns>是否成功标志</returns>
        [OperationContract]
        int UpdateCarOutDataUploadStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新出场照片状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateCarOutPhotoStatus(long autoId, CarInOutUploadStatus uploadStatus);

        /// <summary>
        /// 更新入场数据上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateUploadInDataRecord(long autoId, CarInOutUploadStatus uploadStatus);
        #endregion

        #region 图片管理
        /// <summary>
        /// Photo metadata found by file path.
        /// </summary>
        [OperationContract]
        CarInOutPhotoModel GetCarInOutPhotoByPath(string photoPath);

        /// <summary>
        /// Photo names are looked up within a workstation, so the same name may exist at other
        /// workstations.
        /// </summary>
        [OperationContract]
        CarInOutPhotoModel GetCarInOutPhotoByName(string workStationNo, string photoName);

        /// <summary>
        /// 取得某天指定工作站的照片列表（如果workStationNo为null或@则返回所有工作站的照片列表）
        /// </summary>
        /// <param name="workStationNo">工作站编号</param>
        /// <param name="date">日期</param>
        /// <returns></returns>
        [OperationContract]
        List<CarInOutPhotoModel> GetCarInOutPhotoList(string workStationNo, DateTime date);
        #endregion

        /// <summary>
        /// Returns the photo as a string rather than bytes, unlike the byte-array photo calls.
        /// </summary>
        [OperationContract]
        string GetPhotoIn(string carNumber);

        /// <summary>
        /// Name for a car type id.
        /// </summary>
        [OperationContract]
        string GetCarTypeName(int carTypeId);

        /// <summary>
        /// Guid of an entry, kept as text. It is set by InsertParkInOutGuIDValue and
        /// UpdateParkInOutGuIDValue.
        /// </summary>
        [OperationContract]
        string GetCarInGuid(string cardInID);

        /// <summary>
        /// Free-leave minutes for a card type.
        /// </summary>
        [OperationContract]
        int GetFreeLeaveMinute(int yktType);

        /// <summary>
        /// 获取特殊字段
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioCarType();

        /// <summary>
        /// 更新车类型上传状态
        /// </summary>
        /// <param name="carTypeId"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateCarTypeStatus(int carTypeId);


        /// <summary>
        /// 获取残留未上传的记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioDelCarType();

        /// <summary>
        /// 更新车类型上传状态
        /// </summary>
        /// <param name="carTypeId"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateDelCarTypeStatus(int carTypeId);

        /// <summary>
        /// 获取车黑名单记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioBlackList();

        /// <summary>
        /// 更新黑名单上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateBlackStatus(string autoID);


        /// <summary>
        /// 获取车黑名单记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioDelBlackList();

        /// <summary>
        /// 更新删除黑名单上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateDelBlackStatus(string autoID);


        /// <summary>
        /// 获取黄灯记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioOpenStrobe();

        /// <summary>
        /// 更新黄灯记录状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateOpenStrobeStatus(string autoID);

        /// <summary>
        /// 获取进场数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioCarIn();

        /// <summary>
        /// 更新进场状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateCarInStatus(string cardInId);

        /// <summary>
        /// 获取出场数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioCarInOut();

        /// <summary>
        /// 更新一次性计费发送状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdateCarInOutStatus(string cardInOutId);

        /// <summary>
        /// 获取图片记录
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable GetCaltavioPicFile(int type);

        /// <summary>
        /// 更新图片状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        [OperationContract]
        int UpdatePicFileStatus(int type, string cardId);

        /// <summary>
        /// This method and the lock-car members below mirror LockCarDao and are not exposed over
        /// WCF.
        /// </summary>
        bool UpdateUploadStatus(List<long> autoIds, int status);

        /// <summary>
        /// Locked cars.
        /// </summary>
        List<LockCarModel> GetLockCars();

        /// <summary>
        /// Unlocked cars.
        /// </summary>
        List<LockCarModel> GetUnLockCars();

        /// <summary>
        /// Adds a lock record.
        /// </summary>
        bool AddLockCar(LockCarModel model);

        /// <summary>
        /// 上一辆车信息查询
        /// </summary>
        /// <param name="controllNo">出口LED屏号码</param>
        /// <returns></returns>
        [OperationContract]
        List<ParkLastWaitPayModel> GetParkLastWaitPay(string controllNo);

        /// <summary>
        /// Monthly-car check by plate.
        /// </summary>
        [OperationContract]
        bool IsMonthCar(string licensePlate);

        /// <summary>
        /// 获取今日收费时间范围的收入
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        [OperationContract]
        double GetSsMoney(DateTime start, DateTime end);

        /// <summary>
        /// 通过车牌获取入场时间
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        [OperationContract]
        long GetParkTimeByPlateNo(string plateNo, long cardInOutId);


        /// <summary>
        /// Exit records within the entry-time window whose SendFlag is not yet 4 (the mark
        /// ClientCommunicatorDORVIREL sets through UploadSendFlag once their entry is uploaded).
        /// </summary>
        [OperationContract]
        List<CarOutModel> GetCarOutByDataCountExt(int dataCount, DateTime startTime, DateTime endTime);
    }
}
