using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Contract for car data: lookups by card, plate, group and task, plus per-plate fee queries
    /// and upload-status flags kept for each outside platform. Most sync members follow a
    /// fetch-then-mark pattern, where a Get returns pending rows and a matching Update marks them
    /// sent. Callers should only mark rows after the platform has accepted them, or records are
    /// lost from the next batch.
    /// </summary>
    public interface CarDao
    {
        /// <summary>
        /// 根据卡号获取车辆
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        CarModel GetCar(int cardId);

        /// <summary>
        /// 根据卡号取车辆
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        CarModel GetCarByCardNo(string cardNo);

        /// <summary>
        /// 根据卡号取车辆
        /// </summary>
        /// <param name="carNos">卡号集合</param>
        /// <returns></returns>
        List<CarModel> GetCarsByCardNos(List<string> carNos);

        /// <summary>
        /// 根据车牌取车辆
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        CarModel GetCarByLicensePlate(string licensePlate);

        /// <summary>
        /// 取车辆清单
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        List<CarModel> GetCarList(CarConditionModel condition);

        /// <summary>
        /// 按任务取车辆
        /// </summary>
        /// <param name="task"></param>
        /// <param name="count">取多少条</param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="hasCarDot"></param>
        /// <returns></returns>
        List<CarModel> GetCarListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate, bool? hasCarDot);

        /// <summary>
        /// 按主键取车辆
        /// </summary>
        /// <param name="task"></param>
        /// <param name="recordIds">主键集合</param>
        /// <returns></returns>
        List<CarModel> GetCarListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        /// <summary>
        /// 按组获取iCarID
        /// </summary>
        /// <param name="groupId">组ID</param>
        /// <returns></returns>
        string[] GetCarListByGroupID(int groupId);

        /// <summary>
        /// Returns the controller number for the entrance the given plate last came in through, as
        /// a string.
        /// </summary>
        string GetInControllerNo(string carNumber);

        /// <summary>
        /// Returns the controller number for the exit. The type argument is passed through as text,
        /// so its accepted values are set by the implementation, not by this contract.
        /// </summary>
        string GetOutControllerNo(string carNumber, string type);

        /// <summary>
        /// Sets the upload status of one car row. The return value tells the caller whether the
        /// update was applied, so a false result should leave the row for a later retry.
        /// </summary>
        bool UpdateCarUploadStatus(int carId, int status);

        /// <summary>
        /// Same as the car upload status, but for the car-space (dot) upload flag. The two flags
        /// are separate, so setting one never changes the other.
        /// </summary>
        bool UpdatCarDotUploadStatus(int carId, int status);

        /// <summary>
        /// 查询当前车牌的是否入场，若入场，则获取应收金额
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetAeceivable(string carNumber);

        /// <summary>
        /// 获取指定车牌的入场车牌颜色
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetPlateColor(string carNumber);

        /// <summary>
        /// 获取指定车牌的折扣金额
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetDiscount(string carNumber);

        /// <summary>
        /// 获取指定车牌的实收金额
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetAmount(string carNumber);

        /// <summary>
        /// 获取指定车牌的是否免费
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetIsFree(string carNumber);

        /// <summary>
        /// 获取指定车牌的入场车辆类型
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string GetCarType(string carNumber);

        /// <summary>
        /// 查询当前车牌的是否预约车辆
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        string IsBookingCar(string carNumber);

        /// <summary>
        /// Inserts a car and returns an int result from the store. Callers read it as the count or
        /// key the implementation reports, so check it before assuming the row exists.
        /// </summary>
        int AddCar(CarModel carInfo);

        /// <summary>
        /// 修改卡号
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        int UpdateCardNo(string licensePlate, string cardNo);

        /// <summary>
        /// 按卡取车辆图片
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>图片（字节数组）</returns>
        byte[] GetCarPhotoByCardNo(string cardNo);

        /// <summary>
        /// 按车牌取车辆图片
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns>图片（字节数组）</returns>
        byte[] GetCarPhotoByLicensePlate(string licensePlate);

        /// <summary>
        /// /根据压余卡号查询该卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        FreeCarModel GetFreeCarByCardNo(string cardNo);

        /// <summary>
        /// 根据压余车牌查询信息
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        FreeCarModel GetFreeCarByLicensePlate(string licensePlate);

        /// <summary>
        /// 获取压余卡清单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<FreeCarModel> GetFreeCarList(FreeCarConditionModel condition);

        /// <summary>
        /// 获取月租车信息集合
        /// </summary>
        /// <returns></returns>
        DataTable GetMonthCarList();

        /// <summary>
        /// 更新月租车上传状态
        /// </summary>
        /// <returns></returns>
        int UpdateMonthUploadStatus();

        /// <summary>
        /// 更新月租车对应的车辆ID
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdateItemIdForCar(Dictionary<string, string> list);

        /// <summary>
        /// 获取卡片调度信息集合
        /// </summary>
        /// <returns></returns>
        DataTable GetParkCardOperator();

        /// <summary>
        /// 更新卡片调度上传状态
        /// </summary>
        /// <param name="listAutoID"></param>
        /// <returns></returns>
        bool UpdateCardOperateStatus(List<int> listAutoID);

        /// <summary>
        /// 获取定额车行记录信息
        /// </summary>
        /// <returns></returns>
        DataTable GetParkFixedCar();

        /// <summary>
        /// 更新定额车上传状态
        /// </summary>
        /// <returns></returns>
        int UpdateFixedUploadStatus();

        /// <summary>
        /// 更新月租车上传状态
        /// </summary>
        /// <returns></returns>
        bool UpdateMonthCarStatus(List<string> carNoList);

        /// <summary>
        /// 获取区域信息集合
        /// </summary>
        /// <returns></returns>
        DataTable GetBaseAreaInfo();

        /// <summary>
        /// 更新区域对应的ID
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdateAreaItemId(Dictionary<string, string> list);

        /// <summary>
        /// 获取设备报警信息集合
        /// </summary>
        /// <returns></returns>
        DataTable GetAlnoroDeviceAlarm();

        /// <summary>
        /// 更新设备报警上传状态
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        DataTable GetJianfaDeviceAlarm();
        bool UpdateDeviceAlarmStatus(Dictionary<int, string> dic);
        DataTable GetJianFaMonthCharge(DateTime dtStart, DateTime dtEnd);
        DataTable GetJianFaCarInfo();
        DataTable GetJianFaFixedIncome(DateTime dtQuery);
        DataTable GetJianfaShiftRecord();

        /// <summary>
        /// 获取月租费信息集合
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        DataTable GetAlnoRoMonthCharge(DateTime dtStart, DateTime dtEnd);

        /// <summary>
        /// 获取车辆信息
        /// </summary>
        /// <returns></returns>
        DataTable GetAlnoRoCarInfo();

        /// <summary>
        /// 更新车辆信息中车牌对应车位ID成功后对应状态
        /// </summary>
        /// <returns></returns>
        int UpdateCarPositionInfo();

        /// <summary>
        /// 更新车辆信息中车牌对应车位ID上传状态状态
        /// </summary>
        /// <param name="carDotList"></param>
        /// <returns></returns>
        int UpdateCarPositionStatusInfo(List<string> carDotList);
        /// <summary>
        /// 获取定额扣费记录信息
        /// </summary>
        /// <returns></returns>
        DataTable GetAlnoRoFixedIncome(DateTime dtQuery);

        /// <summary>
        /// 获取服务电话信息
        /// </summary>
        /// <returns></returns>
        DataTable GetParkServiceDORVIREL();

        /// <summary>
        /// 获取服务电话总数
        /// </summary>
        /// <returns></returns>
        int GetParkServiceDORVIRELCount();

        /// <summary>
        /// 更新返回值结果到服务电话ID
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdateServiceID(Dictionary<string, string> list);

        /// <summary>
        /// 更新服务电话上传状态
        /// </summary>
        /// <returns></returns>
        bool UpdateParkServiceUploadStatus();

        /// <summary>
        /// 获取指定类型的机签、卡片调度信息
        /// </summary>
        /// <param name="type">0是卡片调度，1是机签</param>
        /// <returns></returns>
        DataTable GetParkServiceOperatorDORVIREL(int type);

        /// <summary>
        /// 更新调度或是机签上传状态
        /// </summary>
        /// <param name="type">0是卡片调度，1是机签</param>
        /// <param name="dicList">调度或是机签返回的结果</param>
        /// <param name="operIDList">调度或是机签的AUTO_ID</param>
        int UpdateParkSerOperStatus(int type, Dictionary<string, string> dicList, List<int> operIDList);

        /// <summary>
        /// 获取设备状态变更记录信息
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        DataTable GetParkEquipStatusDORVIREL(int type);

        /// <summary>
        /// 获取车牌黑名单信息
        /// </summary>
        /// <returns></returns>
        DataTable GetParkBlackDORVIREL();

        /// <summary>
        /// 查询出入场异常信息
        /// </summary>
        /// <param name="dtToday">当前时间</param>
        /// <returns></returns>
        DataTable GetExceptChargeDORVIREL(DateTime dtToday);

        /// <summary>
        /// 获取收费规则信息
        /// </summary>
        DataTable GetSFGZJFTCC();

        /// <summary>
        /// 拥堵阈值
        /// </summary>
        /// <returns></returns>
        DataTable GetYXKTJFTCC();

        /// <summary>
        /// 更新拥堵阈值上传状态
        /// </summary>
        /// <returns></returns>
        int SetYXKTJFTCCStatus();

        /// <summary>
        /// 更新拥堵阈值成功后返回值给拥堵阈值结果ID
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        bool UpdateYXKTJFTCCStatus(Dictionary<int, string> dic);

        /// <summary>
        /// 获取车辆停泊信息
        /// </summary>
        DataTable GetCarPositionRelaion();

        /// <summary>
        /// 更新系统中车辆停泊上传状态
        /// </summary>
        /// <returns></returns>
        int UpdateCarPosition();

        /// <summary>
        /// 更新系统中车辆停泊上传状态
        /// </summary>
        /// <returns></returns>
        int UpdateCarPositionStatus(List<string> carDotList);

        /// <summary>
        /// 获取注册用户区域
        /// </summary>
        /// <returns></returns>
        DataTable GetBasePersonAreaDORVIREL();

        /// <summary>
        /// 交接班结束上传后交接班表存储
        /// </summary>
        DataTable GetAlnoroShiftRecord();

        /// <summary>
        /// 更新交接班上传后交接班表
        /// </summary>
        /// <returns></returns>
        bool UpdateShiftRecordStatus(List<int> workIDList);

        /// <summary>
        /// 获取卡类与服务通道关联关系
        /// </summary>
        /// <returns></returns>
        DataTable GetCardServiceRelation();
        /// <summary>
        /// 获取指定时间段临停实收统计
        /// </summary>
        /// <param name="stratTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        List<DORVIRELTempSummaryItem> GetTempSummary(DateTime stratTime, DateTime endTime);

        /// <summary>
        /// 获取指定时间段月租实收统计
        /// </summary>
        /// <param name="stratTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        List<DORVIRELMcardSummaryItem> GetMcardSummary(DateTime stratTime, DateTime endTime);

        /// <summary>
        /// 获取停车场基础信息
        /// </summary>
        /// <returns></returns>
        List<DORVIRELBasicSummaryItem> GetBasicSummary();
        /// <summary>
        /// /获取车型授权记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioCarType();
        /// <summary>
        /// 更新车型信息
        /// </summary>
        /// <param name="carTypeId">车型ID</param>
        /// <returns></returns>
        int UpdateCarTypeStatus(int carTypeId);
        /// <summary>
        /// 获取删除车型授权记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioDelCarType();
        /// <summary>
        /// 更新删除车型授权
        /// </summary>
        /// <param name="carTypeId">车型ID</param>
        /// <returns></returns>
        int UpdateDelCarTypeStatus(int carTypeId);
        /// <summary>
        /// 获取黑名单授权记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioBlackList();
        /// <summary>
        /// 更新黑名单授权记录上传接结果
        /// </summary>
        /// <param name="autoID">记录ID</param>
        /// <returns></returns>
        int UpdateBlackStatus(string autoID);
        /// <summary>
        /// 获取删除黑名单授权记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioDelBlackList();
        /// <summary>
        /// /更新删除黑名单授权上传结果
        /// </summary>
        /// <param name="autoID">记录ID</param>
        /// <returns></returns>
        int UpdateDelBlackStatus(string autoID);
        /// <summary>
        /// 获取开启LED屏频闪记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioOpenStrobe();
        /// <summary>
        /// 更新开启LED屏频闪结果
        /// </summary>
        /// <param name="autoID">记录ID</param>
        /// <returns></returns>
        int UpdateOpenStrobeStatus(string autoID);
        /// <summary>
        /// 获取车辆入场记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioCarIn();
        /// <summary>
        /// 更新车辆入场记录
        /// </summary>
        /// <param name="cardInId">入场流水号</param>
        /// <returns></returns>
        int UpdateCarInStatus(string cardInId);
        /// <summary>
        /// 获取车辆出入场信息记录
        /// </summary>
        /// <returns></returns>
        DataTable GetCaltavioCarInOut();
        /// <summary>
        /// 更新车辆出入场记录
        /// </summary>
        /// <param name="cardInOutId">流水号</param>
        /// <returns></returns>
        int UpdateCarInOutStatus(string cardInOutId);
        /// <summary>
        /// 获取图片文件信息
        /// </summary>
        /// <param name="type">类型1-卡类结算优惠图片 2-卡类入场优惠图片 3-卡类退款图片 4-卡类挂失图片</param>
        /// <returns></returns>
        DataTable GetCaltavioPicFile(int type);
        /// <summary>
        /// 更新图片文件上传状态
        /// </summary>
        /// <param name="type">类型1-卡类结算优惠图片 2-卡类入场优惠图片 3-卡类退款图片 4-卡类挂失图片</param>
        /// <param name="cardId">记录ID</param>
        /// <returns></returns>
        int UpdatePicFileStatus(int type, string cardId);
        /// <summary>
        /// Tells whether the plate belongs to a monthly-rental car. Callers use this to decide
        /// whether the temporary-parking fee path applies.
        /// </summary>
        bool IsMonthCar(string licensePlate);

        /// <summary>
        /// 微停付
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        double GetSsMoney(DateTime start, DateTime end);

        /// <summary>
        /// 根据车牌查询本次停车时长
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        long GetParkTimeByPlateNo(string plateNo, long cardInOutId);
    }
}
