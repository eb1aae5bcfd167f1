/*
 * Business-layer facade for parking car data. Almost every public method passes its arguments
 * unchanged to one of five data-access objects and returns that object's result untouched. Each
 * data-access object is created lazily and then cached for the life of the instance. CarDao,
 * CarInDao and CarOutDao carry most of the calls, LockCarDao serves the lock list methods, and
 * WorkStationDao is used only to find a workstation's photo directory. Only CarOutDao receives the
 * resolved SystemType when it is created, so the first call that touches it fixes that type for
 * this instance. Apart from one method that supplies fixed filter arguments, only the photo
 * methods near the end do real work, reading image files from disk into CarInOutPhotoModel
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using tordenia.os.Park.WorkStation;
using tordenia.os.Pub;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Holds no state other than the cached data-access objects and the system type. A new instance
    /// therefore creates its data-access objects again through ObjectFactory on first use. Nothing
    /// is shared between instances by this class itself.
    /// </summary>
    public class CarBusiness : CarService
    {
        #region 成员变量

        /// <summary>
        /// Each data-access field starts null and is filled the first time its matching property is
        /// read. Code in this class should go through the property, because reading the field
        /// directly can still give null.
        /// </summary>
        private CarDao _carDao;
        private CarInDao _carInDao;
        private CarOutDao _carOutDao;
        private WorkStationDao _workStationDao;
        private LockCarDao _lockCarDao;
        /// <summary>
        /// Starts as Undefined, which the SystemType getter treats as a request to read
        /// Config.YktType on the next access.
        /// </summary>
        private SystemType _systemType = SystemType.Undefined;

        #endregion

        #region 属性定义

        /// <summary>
        /// Resolved lazily from Config.YktType the first time it is read while still Undefined. If that
        /// read or cast throws, BS is used instead. Once resolved, the value is cached and the
        /// config is not read again.
        /// </summary>
        protected SystemType SystemType
        {
            get
            {
                // Undefined means "not yet resolved". Setting Undefined through the setter makes the next
                // read consult the config again.
                if (_systemType == SystemType.Undefined)
                {
                    try
                    {
                        // The enum cast does no range check. A configured integer that matches no
                        // named SystemType member is stored as it is, and that value is returned
                        // on every later read.
                        _systemType = (SystemType)Config.YktType;
                    }
                    catch
                    {
                        // Any failure to read the configured type, whatever the exception, falls
                        // back to BS rather than propagating.
                        _systemType = SystemType.BS;
                    }
                }

                return _systemType;
            }
            // Assigns the value directly, with no validation. It has no effect on a CarOutDao that
            // already exists, because that object got its type when it was created.
            set { _systemType = value; }
        }

        /// <summary>
        /// Created by ObjectFactory.GetDao with no arguments the first time any CarDao-backed
        /// method runs, and reused by every later call on this instance.
        /// </summary>
        private CarDao CarDao
        {
            get
            {
                if (_carDao == null)
                {
                    _carDao = ObjectFactory.GetDao<CarDao>();
                }

                return _carDao;
            }
        }

        /// <summary>
        /// Lazily created the same way as CarDao. The entry-record methods and a few methods in the
        /// exit regions share this one instance.
        /// </summary>
        private CarInDao CarInDao
        {
            get
            {
                if (_carInDao == null)
                {
                    _carInDao = ObjectFactory.GetDao<CarInDao>();
                }

                return _carInDao;
            }
        }

        /// <summary>
        /// The only data-access property that depends on SystemType.
        /// </summary>
        private CarOutDao CarOutDao
        {
            get
            {
                if (_carOutDao == null)
                {
                    // The type passed is whatever SystemType holds at this first read, which may
                    // trigger the config lookup. Assigning SystemType later does not recreate this
                    // object.
                    _carOutDao = ObjectFactory.GetDao<CarOutDao>(SystemType);
                }

                return _carOutDao;
            }
        }

        /// <summary>
        /// Read only by the two photo lookup methods that start from a workstation number. Until
        /// one of them runs, no WorkStationDao is created.
        /// </summary>
        private WorkStationDao WorkStationDao
        {
            get
            {
                if (_workStationDao == null)
                {
                    _workStationDao = ObjectFactory.GetDao<WorkStationDao>();
                }

                return _workStationDao;
            }
        }

        /// <summary>
        /// Lazily created for the lock-car region and not used anywhere else in this class.
        /// </summary>
        private LockCarDao LockCarDao
        {
            get
            {
                if (_lockCarDao == null)
                {
                    _lockCarDao = ObjectFactory.GetDao<LockCarDao>();
                }

                return _lockCarDao;
            }
        }

        #endregion

        #region 构造与析构

        /// <summary>
        /// Leaves SystemType Undefined and creates no data-access object. All resolution waits
        /// until first use.
        /// </summary>
        public CarBusiness()
        {

        }

        /// <summary>
        /// Passing SystemType.Undefined behaves like the parameterless constructor, with the type
        /// resolved from config later.
        /// </summary>
        public CarBusiness(SystemType systemType)
        {
            // Goes through the property setter, so the value is stored without reading config. A
            // later read resolves from config only if Undefined was passed.
            SystemType = systemType;
        }

        #endregion

        #region 车辆信息

        /// <summary>
        /// 获取指定的车辆信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public CarModel GetCar(int cardId)
        {
            // Looks up a car by numeric card id. Whatever CarDao returns for an unknown id reaches
            // the caller unchanged.
            return CarDao.GetCar(cardId);
        }

        /// <summary>
        /// 根据卡号获取车辆信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CarModel GetCarByCardNo(string cardNo)
        {
            // Lookup by card number string. Empty or unmatched card numbers are handled entirely
            // by CarDao.
            return CarDao.GetCarByCardNo(cardNo);
        }

        /// <summary>
        /// Batch form of GetCarByCardNo. The list is handed over as it is, so empty or null lists
        /// are left to CarDao.
        /// </summary>
        public List<CarModel> GetCarsByCardNos(List<string> carNos)
        {
            return CarDao.GetCarsByCardNos(carNos);
        }

        /// <summary>
        /// 根据车牌号获取车辆信息
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CarModel GetCarByLicensePlate(string licensePlate)
        {
            // Lookup by plate text. No trimming or case change is applied here before the plate
            // reaches CarDao.
            return CarDao.GetCarByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 获取车辆列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<CarModel> GetCarList(CarConditionModel condition)
        {
            // The condition object is passed through as it is. Any paging or filtering it
            // describes is applied in CarDao.
            return CarDao.GetCarList(condition);
        }

        /// <summary>
        /// Passes the task, a row limit, an optional date window and an optional flag straight to
        /// CarDao. Null dates and a null hasCarDot are forwarded as null, and CarDao decides what
        /// they mean.
        /// </summary>
        public List<CarModel> GetCarListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate, bool? hasCarDot)
        {
            return CarDao.GetCarListByTask(task, count, startDate, endDate, hasCarDot);
        }

        /// <summary>
        /// Counterpart to GetCarListByTask that selects by explicit string record ids instead of by
        /// count and dates.
        /// </summary>
        public List<CarModel> GetCarListByIds(MQCommandGetTaskModel task, List<string> recordIds)
        {
            return CarDao.GetCarListByIds(task, recordIds);
        }

        /// <summary>
        /// Returns the controller number text for a car number exactly as CarDao produces it.
        /// </summary>
        public string GetInControllerNo(string carNumber)
        {
            return CarDao.GetInControllerNo(carNumber);
        }

        /// <summary>
        /// Like GetInControllerNo, but with an extra type string that is forwarded unchanged.
        /// </summary>
        public string GetOutControllerNo(string carNumber, string type)
        {
            return CarDao.GetOutControllerNo(carNumber, type);
        }

        /// <summary>
        /// Forwards to CarDao.UpdateCarUploadStatus. The public name keeps its own spelling, so
        /// callers must use UpdatCarUploadStatus.
        /// </summary>
        public bool UpdatCarUploadStatus(int carId, int status)
        {
            return CarDao.UpdateCarUploadStatus(carId, status);
        }

        /// <summary>
        /// The integer status is passed through without any mapping. The bool result is whatever
        /// CarDao reports.
        /// </summary>
        public bool UpdatCarDotUploadStatus(int carId, int status)
        {
            return CarDao.UpdatCarDotUploadStatus(carId, status);
        }

        /// <summary>
        /// This group of lookups by car number returns strings, including amounts and flags,
        /// exactly as CarDao formats them. Nothing is parsed or defaulted here.
        /// </summary>
        public string GetAmount(string carNumber)
        {
            return CarDao.GetAmount(carNumber);
        }

        public string GetIsFree(string carNumber)
        {
            // Returns text rather than a bool, so callers must interpret the string CarDao
            // produces.
            return CarDao.GetIsFree(carNumber);
        }

        public string GetCarType(string carNumber)
        {
            return CarDao.GetCarType(carNumber);
        }

        public string IsBookingCar(string carNumber)
        {
            // Also returns a string, not a bool. Its content comes straight from CarDao.
            return CarDao.IsBookingCar(carNumber);
        }

        public byte[] GetCarPhotoByCardNo(string cardNo)
        {
            // Gets photo bytes from CarDao, not from files on disk as the photo methods further
            // down do.
            return CarDao.GetCarPhotoByCardNo(cardNo);
        }

        public byte[] GetCarPhotoByLicensePlate(string licensePlate)
        {
            // Same as the card-number form but keyed by plate. A missing photo gives whatever
            // CarDao returns.
            return CarDao.GetCarPhotoByLicensePlate(licensePlate);
        }

        public string GetAeceivable(string carNumber)
        {
            return CarDao.GetAeceivable(carNumber);
        }

        public string GetDiscount(string carNumber)
        {
            return CarDao.GetDiscount(carNumber);
        }

        public string GetPlateColor(string carNumber)
        {
            return CarDao.GetPlateColor(carNumber);
        }

        public FreeCarModel GetFreeCarByCardNo(string cardNo)
        {
            // Free-car lookup by card number. It returns a FreeCarModel rather than a CarModel.
            return CarDao.GetFreeCarByCardNo(cardNo);
        }

        public FreeCarModel GetFreeCarByLicensePlate(string licensePlate)
        {
            return CarDao.GetFreeCarByLicensePlate(licensePlate);
        }

        public List<FreeCarModel> GetFreeCarList(FreeCarConditionModel condition)
        {
            // List form of the free-car lookups, filtered by the condition object inside CarDao.
            return CarDao.GetFreeCarList(condition);
        }

        public DataTable GetMonthCarList()
        {
            // Returns a DataTable whose columns are set by CarDao's query. Nothing in this class
            // depends on them.
            return CarDao.GetMonthCarList();
        }

        public int UpdateMonthUploadStatus()
        {
            // Takes no arguments, so CarDao alone decides which rows it marks. The returned int is
            // passed back as it is.
            return CarDao.UpdateMonthUploadStatus();
        }

        public bool UpdateItemIdForCar(Dictionary<string, string> list)
        {
            // Each dictionary entry is handed to CarDao as a string pair. Duplicate-key rules
            // follow Dictionary, which cannot hold the same key twice.
            return CarDao.UpdateItemIdForCar(list);
        }

        public DataTable GetParkCardOperator()
        {
            // Returns a DataTable produced by CarDao. Column meaning is defined there.
            return CarDao.GetParkCardOperator();
        }

        public bool UpdateCardOperateStatus(List<int> listAutoID)
        {
            // Passes the integer ids as a list. An empty list is left to CarDao to handle.
            return CarDao.UpdateCardOperateStatus(listAutoID);
        }

        public DataTable GetParkFixedCar()
        {
            // Returns a DataTable produced by CarDao. Column meaning is defined there.
            return CarDao.GetParkFixedCar();
        }

        public int UpdateFixedUploadStatus()
        {
            // Takes no arguments. CarDao decides which rows are marked, and the returned count is
            // passed back unchanged.
            return CarDao.UpdateFixedUploadStatus();
        }

        public bool UpdateMonthCarStatus(List<string> carNoList)
        {
            // Marks the given car numbers through CarDao. The bool result is CarDao's own.
            return CarDao.UpdateMonthCarStatus(carNoList);
        }

        public DataTable GetParkServiceDORVIREL()
        {
            // The methods named with DORVIREL read tables and counts from CarDao and return them
            // as they come.
            return CarDao.GetParkServiceDORVIREL();
        }

        public int GetParkServiceDORVIRELCount()
        {
            // Returns a count rather than the rows, so a caller can check size before fetching the
            // DataTable.
            return CarDao.GetParkServiceDORVIRELCount();
        }

        public bool UpdateServiceID(Dictionary<string, string> list)
        {
            // Each dictionary entry is forwarded to CarDao as a string pair.
            return CarDao.UpdateServiceID(list);
        }

        public bool UpdateParkServiceUploadStatus()
        {
            // No arguments are passed, so the rows affected are chosen entirely by CarDao.
            return CarDao.UpdateParkServiceUploadStatus();
        }

        public DataTable GetParkServiceOperatorDORVIREL(int type)
        {
            // The integer type is forwarded unchanged and selects behaviour inside CarDao.
            return CarDao.GetParkServiceOperatorDORVIREL(type);
        }

        public int UpdateParkSerOperStatus(int type, Dictionary<string, string> dicList, List<int> operIDList)
        {
            // Forwards the type, a string dictionary and a list of integer ids together. The
            // returned int is CarDao's.
            return CarDao.UpdateParkSerOperStatus(type, dicList, operIDList);
        }

        public DataTable GetParkEquipStatusDORVIREL(int type)
        {
            // The integer type is forwarded unchanged to CarDao.
            return CarDao.GetParkEquipStatusDORVIREL(type);
        }

        public DataTable GetParkBlackDORVIREL()
        {
            // Returns a DataTable produced by CarDao. Column meaning is defined there.
            return CarDao.GetParkBlackDORVIREL();
        }

        public DataTable GetExceptChargeDORVIREL(DateTime dtToday)
        {
            // The given date is forwarded as it is. Any truncation to a day happens in CarDao.
            return CarDao.GetExceptChargeDORVIREL(dtToday);
        }

        public DataTable GetSFGZJFTCC()
        {
            // Returns a DataTable from CarDao, as the neighbouring DataTable getters do.
            return CarDao.GetSFGZJFTCC();
        }

        public DataTable GetYXKTJFTCC()
        {
            // Returns a DataTable from CarDao, as the neighbouring DataTable getters do.
            return CarDao.GetYXKTJFTCC();
        }

        public int SetYXKTJFTCCStatus()
        {
            // Takes no arguments, and the returned int comes from CarDao.
            return CarDao.SetYXKTJFTCCStatus();
        }

        public bool UpdateYXKTJFTCCStatus(Dictionary<int, string> dic)
        {
            // Unlike the string-keyed update methods, this one takes integer keys.
            return CarDao.UpdateYXKTJFTCCStatus(dic);
        }

        public DataTable GetCarPositionRelaion()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetCarPositionRelaion();
        }

        public int UpdateCarPosition()
        {
            // No arguments are passed, so CarDao chooses the rows affected.
            return CarDao.UpdateCarPosition();
        }

        public int UpdateCarPositionStatus(List<string> carDotList)
        {
            // Takes the string list of positions and returns CarDao's integer result.
            return CarDao.UpdateCarPositionStatus(carDotList);
        }

        public DataTable GetBasePersonAreaDORVIREL()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetBasePersonAreaDORVIREL();
        }

        public DataTable GetBaseAreaInfo()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetBaseAreaInfo();
        }

        public bool UpdateAreaItemId(Dictionary<string, string> list)
        {
            // Each dictionary entry is forwarded to CarDao as a string pair.
            return CarDao.UpdateAreaItemId(list);
        }

        public DataTable GetJianfaDeviceAlarm()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetJianfaDeviceAlarm();
        }

        public bool UpdateDeviceAlarmStatus(Dictionary<int, string> dic)
        {
            // Integer-keyed, like UpdateYXKTJFTCCStatus. The bool result is CarDao's.
            return CarDao.UpdateDeviceAlarmStatus(dic);
        }

        public DataTable GetJianFaMonthCharge(DateTime dtStart, DateTime dtEnd)
        {
            // Both bounds are forwarded unchanged. Whether each end is inclusive is decided in
            // CarDao.
            return CarDao.GetJianFaMonthCharge(dtStart, dtEnd);
        }

        public DataTable GetJianFaCarInfo()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetJianFaCarInfo();
        }

        public int UpdateCarPositionInfo()
        {
            // A separate CarDao method from UpdateCarPosition, with the same shape of call.
            return CarDao.UpdateCarPositionInfo();
        }

        public int UpdateCarPositionStatusInfo(List<string> carDotList)
        {
            // A separate CarDao method from UpdateCarPositionStatus, with the same argument type.
            return CarDao.UpdateCarPositionStatusInfo(carDotList);
        }

        public DataTable GetJianFaFixedIncome(DateTime dtQuery)
        {
            // A single query date is forwarded unchanged.
            return CarDao.GetJianFaFixedIncome(dtQuery);
        }

        public DataTable GetJianfaShiftRecord()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetJianfaShiftRecord();
        }

        public bool UpdateShiftRecordStatus(List<int> workIDList)
        {
            // Takes integer ids and returns CarDao's bool.
            return CarDao.UpdateShiftRecordStatus(workIDList);
        }

        public DataTable GetCardServiceRelation()
        {
            // Returns a DataTable from CarDao.
            return CarDao.GetCardServiceRelation();
        }

        public List<DORVIRELTempSummaryItem> GetTempSummary(DateTime stratTime, DateTime endTime)
        {
            // The summary methods return typed item lists instead of DataTables. The two time
            // bounds pass through unchanged.
            return CarDao.GetTempSummary(stratTime, endTime);
        }

        public List<DORVIRELMcardSummaryItem> GetMcardSummary(DateTime stratTime, DateTime endTime)
        {
            // Same shape as GetTempSummary but returns DORVIRELMcardSummaryItem entries.
            return CarDao.GetMcardSummary(stratTime, endTime);
        }

        public List<DORVIRELBasicSummaryItem> GetBasicSummary()
        {
            // Takes no time range, unlike the other two summaries.
            return CarDao.GetBasicSummary();
        }

        #endregion

        #region 出入记录

        /// <summary>
        /// 获取指定的入场记录
        /// </summary>
        /// <param name="seqNo">记录号</param>
        /// <returns></returns>
        public CarInModel GetCarIn(int seqNo)
        {
            // The entry-record region reads through CarInDao only. It never touches SystemType, so
            // these calls leave the system type unresolved.
            return CarInDao.GetCarIn(seqNo);
        }

        /// <summary>
        /// 获取指定卡片最近入场记录
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CarInModel GetLastCarInByCardNo(string cardNo)
        {
            // The three "last" lookups differ only in their key: card number, user number or
            // plate.
            return CarInDao.GetLastCarInByCardNo(cardNo);
        }

        /// <summary>
        /// 获取指定用户号最近入场记录
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public CarInModel GetLastCarInByUserNo(string userNo)
        {
            return CarInDao.GetLastCarInByUserNo(userNo);
        }

        /// <summary>
        /// 获取指定车牌号最近入场记录
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CarInModel GetLastCarInByLicensePlate(string licensePlate)
        {
            return CarInDao.GetLastCarInByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 获取指定卡片当前入场记录
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CarInModel GetCurrCarInByCardNo(string cardNo)
        {
            // The three "current" lookups are separate CarInDao methods from the "last" ones.
            return CarInDao.GetCurrCarInByCardNo(cardNo);
        }

        /// <summary>
        /// 获取指定用户号当前入场记录
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public CarInModel GetCurrCarInByUserNo(string userNo)
        {
            return CarInDao.GetCurrCarInByUserNo(userNo);
        }

        /// <summary>
        /// 获取指定车牌号当前入场记录
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CarInModel GetCurrCarInByLicensePlate(string licensePlate)
        {
            return CarInDao.GetCurrCarInByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 通过车牌获取当前入场详细
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CarInDetailModel GetCurrCarInDetailByLicensePlate(string licensePlate)
        {
            // Returns the detail model for the current entry of a plate, not the plain CarInModel.
            return CarInDao.GetCurrCarInDetailByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 获取指定唯一键的当前入场详细
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public CarInDetailModel GetCurrCarInDetail(long autoId)
        {
            // Keyed by the numeric autoId instead of by plate.
            return CarInDao.GetCurrCarInDetail(autoId);
        }

        public CarInDetailModel GetCarInDetail(long cardInId, int sourceType)
        {
            // Takes an entry id and a sourceType integer, both forwarded. Its counterpart
            // GetCarOutDetail(long, int) goes to CarOutDao instead.
            return CarInDao.GetCarInDetail(cardInId, sourceType);
        }

        /// <summary>
        /// 获取需要上传的当前入场详细
        /// </summary>
        /// <returns></returns>
        public List<CarInDetailModel> GetAsyncUploadCurrCarInDetails()
        {
            // Takes no arguments. Which details count as waiting for upload is decided in
            // CarInDao.
            return CarInDao.GetAsyncUploadCurrCarInDetails();
        }

        /// <summary>
        /// 获取上传失败的当前入场详细
        /// </summary>
        /// <returns></returns>
        public List<CarInDetailModel> GetFailedUploadCurrCarInDetails()
        {
            // Same shape as GetAsyncUploadCurrCarInDetails, but for failed uploads.
            return CarInDao.GetFailedUploadCurrCarInDetails();
        }

        /// <summary>
        /// 获取当前入场记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>当前入场记录列表</returns>
        public List<CarInModel> GetCurrCarInList(CarInConditionModel condition)
        {
            // Condition-based list of current entries. It is a separate CarInDao method from
            // GetCarInList.
            return CarInDao.GetCurrCarInList(condition);
        }

        /// <summary>
        /// 获取入场记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<CarInModel> GetCarInList(CarInConditionModel condition)
        {
            return CarInDao.GetCarInList(condition);
        }

        /// <summary>
        /// 获取需要上传的入场详细
        /// </summary>
        /// <param name="count">数据条数</param>
        /// <returns></returns>
        public List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count)
        {
            // The count is forwarded as a row limit. Zero or negative values are left to CarInDao.
            return CarInDao.GetUploadCarInDetailListBySendFlag(count);
        }

        public List<CarInDetailModel> GetUploadCarInDetailListBySendFlag(int count, int dataType)
        {
            // Overload that adds a dataType integer. C# picks it only when two int arguments are
            // given.
            return CarInDao.GetUploadCarInDetailListBySendFlag(count, dataType);
        }
        /// <summary>
        /// 前一天未出场的数据
        /// </summary>
        /// <returns></returns>
        public List<CarInModel> GetAcrossDayNotLeaveData()
        {
            // Takes no arguments. The day boundary is computed inside CarInDao.
            return CarInDao.GetAcrossDayNotLeaveData();
        }

        /// <summary>
        /// 获取未出场数据
        /// </summary>
        /// <returns></returns>
        public string[] GetLicensePlatesIn()
        {
            // Returns a plain string array of plates rather than models.
            return CarInDao.GetLicensePlatesIn();
        }

        /// <summary>
        /// 08:30以后开始读取最近3-5天的数据，补数据策略
        /// </summary>
        /// <returns>历史入场数据</returns>
        public List<CarInModel> GetPrevCarIn()
        {
            // Takes no arguments. The window and time of day are chosen in CarInDao.
            return CarInDao.GetPrevCarIn();
        }

        /// <summary>
        /// 获取历史入场数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<CarInModel> GetPrevCarBeforDayIn(int dataCount)
        {
            // Only the row count is passed. The date window is fixed inside CarInDao.
            return CarInDao.GetPrevCarBeforDayIn(dataCount);
        }

        /// <summary>
        /// 获取上传的入场数据
        /// </summary>
        /// <param name="dataCount">需要上传的记录数</param>
        /// <param name="days">上传最近几天</param>
        /// <returns>上传记录集</returns>
        public List<CarInModel> GetUploadCarIn(int dataCount, int days)
        {
            // Both the row limit and the number of days are forwarded unchanged.
            return CarInDao.GetUploadCarIn(dataCount, days);
        }

        /// <summary>
        /// 根据任务获取入场数据
        /// </summary>
        /// <param name="task">当前任务</param>
        /// <param name="count">获取数量</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarInModel> GetCarInListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate)
        {
            // The sourceType integer comes second here, before count, unlike the car-list task
            // method.
            return CarInDao.GetCarInListByTask(task, sourceType, count, startDate, endDate);
        }

        /// <summary>
        /// 根据ID获取入场数据
        /// </summary>
        /// <param name="task">当前任务</param>
        /// <param name="recordIds">需要获取的记录ID</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarInModel> GetCarInListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds)
        {
            // Selects by explicit string ids within the task and sourceType.
            return CarInDao.GetCarInListByIds(task, sourceType, recordIds);
        }

        /// <summary>
        ///  获取入场数据信息
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public List<CarInModel> GetParkInDataByNullField(int dataCount, string field)
        {
            // The field name string is forwarded unchanged. Callers must supply a name CarInDao
            // accepts.
            return CarInDao.GetParkInDataByNullField(dataCount, field);
        }

        public List<CarInModel> GetParkInDataByNullField(int dataCount, string field, DateTime startTime, DateTime endTime)
        {
            // Adds a time window to the two-argument form. The bounds pass through unchanged.
            return CarInDao.GetParkInDataByNullField(dataCount, field, startTime, endTime);
        }

        /// <summary>
        ///  获取入场数据信息
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public List<CarInModel> GetParkInDataByField(int dataCount, string field, string fleidValue, DateTime startTime, DateTime endTime)
        {
            // Matches a field against the given value instead of testing it for null. The
            // parameter keeps its spelling fleidValue.
            return CarInDao.GetParkInDataByField(dataCount, field, fleidValue, startTime, endTime);
        }

        /// <summary>
        ///  更新入场数据guid主键和CarOut主键为空的字段
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateParkInItemId(Dictionary<string, string> list)
        {
            // Each dictionary entry is forwarded to CarInDao as a string pair.
            return CarInDao.UpdateParkInItemId(list);
        }

        /// <summary>
        /// 获取历史入场数据-加急上传
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<CarInModel> GetPrevCarBeforDayIn_DORTATIA(int dataCount)
        {
            // A separate CarInDao method from GetPrevCarBeforDayIn, with the same count argument.
            return CarInDao.GetPrevCarBeforDayIn_DORTATIA(dataCount);
        }

        /// <summary>
        /// 获取车辆修改车牌置顶记录
        /// </summary>
        /// <returns></returns>
        public List<CarInModel> GetPlateEditCarInList()
        {
            // Returns CarInModel entries. Its exit-side counterpart, GetPlateEditCarList, goes to
            // CarOutDao.
            return CarInDao.GetPlateEditCarInList();
        }

        /// <summary>
        /// 更新车辆入场数据表文件校核码
        /// </summary>
        /// <param name="carNo">车牌</param>
        /// <param name="carInDate">入场时间</param>
        /// <returns></returns>
        public bool UpdateUploadPrevCarInData(string carNo, string carInDate)
        {
            // The entry time is passed as a string, not a DateTime, so its format must match what
            // CarInDao expects.
            return CarInDao.UpdateUploadPrevCarInData(carNo, carInDate);
        }
        #endregion
        #region 入场信息

        /// <summary>
        /// 初始化入场信息
        /// </summary>
        /// <param name="projectFlag"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public bool InitializeUploadStatus(string projectFlag, DateTime beginDate, DateTime endDate)
        {
            // The project flag and both dates are forwarded unchanged. The result is CarInDao's
            // bool.
            return CarInDao.InitializeUploadStatus(projectFlag, beginDate, endDate);
        }

        /// <summary>
        /// 更新入场信息
        /// </summary>
        /// <param name="field"></param>
        /// <param name="carNo"></param>
        /// <param name="carInDate"></param>
        /// <returns></returns>
        public bool UpdateParkInDataUploadField(string field, string carNo, string carInDate)
        {
            // The field name, plate and entry time are all strings and are forwarded without
            // checks.
            return CarInDao.UpdateParkInDataUploadField(field, carNo, carInDate);
        }

        /// <summary>
        /// 更新入场出场数据
        /// </summary>
        /// <param name="field"></param>
        /// <param name="fieldValue"></param>
        /// <param name="CardInID"></param>
        /// <param name="inOutType"></param>
        /// <returns></returns>
        public bool UpdateParkInDataDetail(string field, string fieldValue, string CardInID, string inOutType)
        {
            // Every argument, including the in/out type, is a string passed straight to CarInDao.
            return CarInDao.UpdateParkInDataDetail(field, fieldValue, CardInID, inOutType);
        }

        /// <summary>
        /// 更新入场数据
        /// </summary>
        /// <param name="field"></param>
        /// <param name="fieldValue"></param>
        /// <param name="cardInID"></param>
        /// <returns></returns>
        public bool UpdateParkInData(string field, string fieldValue, string cardInID)
        {
            // The three-argument form, without an in/out type.
            return CarInDao.UpdateParkInData(field, fieldValue, cardInID);
        }
        #endregion

        #region 车辆修改车牌

        /// <summary>
        /// 获取车辆修改车牌置顶记录
        /// </summary>
        /// <param name="dataCount">记录数量</param>
        /// <returns></returns>
        public List<CarInModel> GetModifyCarPlateRecordList(int dataCount)
        {
            // The row limit is forwarded as it is.
            return CarInDao.GetModifyCarPlateRecordList(dataCount);
        }

        public bool UpdateCarModifyPlateUpLoadStatus(string carPlate, string cardInID)
        {
            // Takes the plate and the entry id as strings.
            return CarInDao.UpdateCarModifyPlateUpLoadStatus(carPlate, cardInID);
        }

        #endregion
        #region 出入详细记录
        /// <summary>
        /// 根据唯一键修改出入详细的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateCarInDetailUploadStatus(Int64 autoId, CarInOutUploadStatus uploadStatus)
        {
            // Sets one detail's status by autoId using the CarInOutUploadStatus enum.
            return CarInDao.UpdateCarInDetailUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 根据唯一键修改出入详细的上传状态
        /// </summary>
        /// <param name="autoIds"></param>
        /// <returns></returns>
        public int UpdateCarInDetailUploadStatus(List<Int64> autoIds)
        {
            // The list overload takes no status argument, so the value it writes is chosen in
            // CarInDao.
            return CarInDao.UpdateCarInDetailUploadStatus(autoIds);
        }

        /// <summary>
        /// 修改出入场的上传Flag
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="sendFlag"></param>
        /// <returns></returns>
        public int UpdateCarInSendFlag(Int64 autoId, bool sendFlag)
        {
            // Takes a bool flag and returns CarInDao's integer result.
            return CarInDao.UpdateCarInSendFlag(autoId, sendFlag);
        }

        /// <summary>
        /// 更新UploadStatus4CarIn表
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateUploadStatus4CarIn(Int64 seqNo, CarInOutUploadStatus uploadStatus)
        {
            // Keyed by seqNo, not by autoId, while taking the same enum as
            // UpdateCarInDetailUploadStatus.
            return CarInDao.UpdateUploadStatus4CarIn(seqNo, uploadStatus);
        }

        #endregion

        #region 出场信息

        /// <summary>
        /// 获取出场详细信息
        /// </summary>
        /// <param name="autoId">详细信息唯一键</param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetail(Int64 autoId)
        {
            // The first call here creates CarOutDao, which can resolve SystemType from config.
            return CarOutDao.GetCarOutDetail(autoId);
        }

        /// <summary>
        /// 确定入口是否传过数据
        /// </summary>
        /// <param name="cardInID"></param>
        /// <returns></returns>
        public bool InsertParkInOutGuIDValue(string cardInID, string strGuid)
        {
            // Sits in the exit region but goes to CarInDao. It pairs an entry id with a GUID
            // string.
            return CarInDao.InsertParkInOutGuIDValue(cardInID, strGuid);
        }

        /// <summary>
        /// 更新入口是否传过数据
        /// </summary>
        /// <param name="cardInID"></param>
        /// <returns></returns>
        public bool UpdateParkInOutGuIDValue(string cardInID, string strGuid)
        {
            // The update counterpart of InsertParkInOutGuIDValue, also through CarInDao.
            return CarInDao.UpdateParkInOutGuIDValue(cardInID, strGuid);
        }

        /// <summary>
        /// 根据流水号获取出场记录信息
        /// </summary>
        /// <param name="inSeqNo">入场流水序号</param>
        /// <returns></returns>
        public CarOutModel GetCarOutByInSeqNo(Int64 inSeqNo)
        {
            // Looks up the exit by the entry's sequence number.
            return CarOutDao.GetCarOutByInSeqNo(inSeqNo);
        }

        /// <summary>
        /// 根据记录号获取出场记录信息
        /// </summary>
        /// <param name="outSeqNo">出场记录号</param>
        /// <returns></returns>
        public CarOutModel GetCarOutByOutSeqNo(Int64 outSeqNo)
        {
            // Looks up the exit by its own sequence number. The List<int> overload below is picked
            // only when a list is passed.
            return CarOutDao.GetCarOutByOutSeqNo(outSeqNo);
        }

        /// <summary>
        /// 根据记录号获取出场记录信息
        /// </summary>
        /// <param name="outSeqNos">出场记录号</param>
        /// <returns></returns>
        public List<CarOutModel> GetCarOutByOutSeqNo(List<int> outSeqNos)
        {
            // The batch form takes int ids, while the single form takes Int64.
            return CarOutDao.GetCarOutByOutSeqNo(outSeqNos);
        }

        /// <summary>
        /// 获取指定卡片最近出场记录
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CarOutModel GetLastCarOutByCardNo(string cardNo)
        {
            // The three "last exit" lookups are keyed by card number, user number and plate.
            return CarOutDao.GetLastCarOutByCardNo(cardNo);
        }


        /// <summary>
        /// 扩展：获取指定卡片出场历史记录  
        /// 可以查询任意记录。其他不改变
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        public CarOutModel GetLastCarOutHistoryByCardNo(string cardNo)
        {
            // A separate CarOutDao method from GetLastCarOutByCardNo, with the same argument.
            return CarOutDao.GetLastCarOutHistoryByCardNo(cardNo);
        }

        /// <summary>
        /// 获取指定用户号最近出场记录
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public CarOutModel GetLastCarOutByUserNo(string userNo)
        {
            return CarOutDao.GetLastCarOutByUserNo(userNo);
        }

        /// <summary>
        /// 获取指定车牌号最近出场记录
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CarOutModel GetLastCarOutByLicensePlate(string licensePlate)
        {
            return CarOutDao.GetLastCarOutByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 获取出场记录列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<CarOutModel> GetCarOutList(CarOutConditionModel condition)
        {
            // Condition-based exit list, filtered in CarOutDao.
            return CarOutDao.GetCarOutList(condition);
        }


        /// <summary>
        /// 08:30以后开始读取最近3-5天的数据，补数据策略
        /// </summary>
        /// <returns>历史出场数据</returns>
        public List<CarOutModel> GetPrevCarOut()
        {
            // Takes no arguments. The time window is applied in CarOutDao.
            return CarOutDao.GetPrevCarOut();
        }

        /// <summary>
        /// 获取出场记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<CarOutModel> GetPrevCarOutByDataCount(int dataCount)
        {
            // Only the row count is passed.
            return CarOutDao.GetPrevCarOutByDataCount(dataCount);
        }

        public List<CarOutModel> GetCarInOutHistory(int dataCount, int inOut, DateTime beginDate, DateTime endDate)
        {
            // The inOut integer and both dates are forwarded unchanged, and the result is
            // CarOutModel entries.
            return CarOutDao.GetCarInOutHistory(dataCount, inOut, beginDate, endDate);
        }

        public List<CarOutModel> GetPrevCarOutByDataCountExt(int dataCount)
        {
            // A separate CarOutDao method from GetPrevCarOutByDataCount, with the same argument.
            return CarOutDao.GetPrevCarOutByDataCountExt(dataCount);
        }

        /// <summary>
        ///  获取要上传的出场记录
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns></returns>
        public List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount)
        {
            // The three GetUploadCarOutBySendFlag overloads differ by their extra arguments: none,
            // a dataType, or a time window.
            return CarOutDao.GetUploadCarOutBySendFlag(dataCount);
        }

        public List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, int dataType)
        {
            return CarOutDao.GetUploadCarOutBySendFlag(dataCount, dataType);
        }

        public List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, DateTime startTime, DateTime endTime)
        {
            return CarOutDao.GetUploadCarOutBySendFlag(dataCount, startTime, endTime);
        }

        /// <summary>
        /// 获取未反写成功的计费信息
        /// </summary>
        /// <param name="dataCount">数据条数</param>
        /// <returns></returns>
        public List<CarOutModel> GetUploadCarOutByUploaded(int dataCount)
        {
            // The three GetUploadCarOutByUploaded overloads follow the same pattern as the
            // send-flag ones.
            return CarOutDao.GetUploadCarOutByUploaded(dataCount);
        }

        public List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, int dataType)
        {
            return CarOutDao.GetUploadCarOutByUploaded(dataCount, dataType);
        }

        public List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, DateTime startTime, DateTime endTime)
        {
            return CarOutDao.GetUploadCarOutByUploaded(dataCount, startTime, endTime);
        }

        public List<CarOutModel> GetUploadCarOutByMaxPicUploadStatus(int dataCount, int dataType)
        {
            // Takes both a count and a dataType. It has no other overloads.
            return CarOutDao.GetUploadCarOutByMaxPicUploadStatus(dataCount, dataType);
        }

        /// <summary>
        ///  获取出场数据信息
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public List<CarOutModel> GetParkInOutDataByField(int dataCount, string field, string fieldValue)
        {
            // The field name and value are strings forwarded unchanged.
            return CarOutDao.GetParkInOutDataByField(dataCount, field, fieldValue);
        }

        /// <summary>
        /// 修改上传状态
        /// </summary>
        /// <param name="carInOutID"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool UploadSendFlag(long carInOutID, string flag = "1")
        {
            // Optional parameter defaults are compiled into each caller, so callers that omit flag
            // pass "1". If the default changes, those callers must be recompiled.
            return CarOutDao.UploadSendFlag(carInOutID, flag);
        }

        /// <summary>
        /// 获取历史停车记录，出场记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<CarOutModel> GetUploadCarOutByDataCount(int dataCount)
        {
            // Count-only form. The time-window overload follows.
            return CarOutDao.GetUploadCarOutByDataCount(dataCount);
        }

        /// <summary>
        /// 加急上传数据
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        /// <remarks>2016.01.15</remarks>
        public List<CarOutModel> GetUploadCarOutByDataCount(int dataCount, DateTime startTime, DateTime endTime)
        {
            // Adds start and end bounds, forwarded unchanged.
            return CarOutDao.GetUploadCarOutByDataCount(dataCount, startTime, endTime);
        }

        /// <summary>
        /// 获取删除出场记录
        /// </summary>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<CarOutModel> GetDeleteParkOutList(int dataCount)
        {
            // The row limit is forwarded as it is.
            return CarOutDao.GetDeleteParkOutList(dataCount);
        }

        /// <summary>
        /// 更新删除记录状态
        /// </summary>
        /// <param name="cardInOutID"></param>
        /// <returns></returns>
        public bool UpdateDeleteParkOutSendflag(long cardInOutID)
        {
            // Takes the long id of one exit record.
            return CarOutDao.UpdateDeleteParkOutSendflag(cardInOutID);
        }

        #endregion

        #region 出场详细

        /// <summary>
        /// 获取需要上传的出场信息详细
        /// </summary>
        /// <returns></returns>
        public List<CarOutDetailModel> GetAsyncUploadCarOutDetails()
        {
            // The exit-detail region goes through CarOutDao.
            return CarOutDao.GetAsyncUploadCarOutDetails();
        }

        /// <summary>
        /// 获取上传失败的详细数量
        /// </summary>
        /// <returns></returns>
        public int GetFailedUploadCount()
        {
            // Returns a count only. Use GetFailedUploadCarOutDetails for the rows.
            return CarOutDao.GetFailedUploadCount();
        }

        /// <summary>
        /// 获取上传失败的出场照片数量
        /// </summary>
        /// <returns></returns>
        public int GetFailedUploadParkOutPhotoCount()
        {
            // A count for exit photos, separate from GetFailedUploadCount.
            return CarOutDao.GetFailedUploadParkOutPhotoCount();
        }

        /// <summary>
        /// 获取上传失败的出场详细
        /// </summary>
        /// <returns></returns>
        public List<CarOutDetailModel> GetFailedUploadCarOutDetails()
        {
            return CarOutDao.GetFailedUploadCarOutDetails();
        }

        /// <summary>
        /// 获取历史停车记录，入场记录
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutDetailList(int count)
        {
            // Count-only form. The overload with a time window is further down.
            return CarOutDao.GetParkInOutDetailList(count);
        }

        /// <summary>
        /// 修改上传
        /// </summary>
        /// <param name="autoIds"></param>
        /// <returns></returns>
        public int GetParkInOutDetailStatus(List<Int64> autoIds)
        {
            // Despite the Get prefix it takes autoIds and returns an integer from CarOutDao.
            return CarOutDao.GetParkInOutDetailStatus(autoIds);
        }

        /// <summary>
        /// 获取历史停车信息-出场图片和时间
        /// </summary>
        /// <param name="count">数据条数</param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkOutDetailList(int count)
        {
            // The row limit is forwarded as it is.
            return CarOutDao.GetParkOutDetailList(count);
        }

        /// <summary>
        /// 更新历史停车信息-返写成功
        /// </summary>
        /// <param name="cardInOutId">唯一键</param>
        /// <returns></returns>
        public int UpdateParkOutDetailStatus(List<Int64> cardInOutId)
        {
            // Takes a list of Int64 ids and returns CarOutDao's integer.
            return CarOutDao.UpdateParkOutDetailStatus(cardInOutId);
        }

        /// <summary>
        /// 获取历史停车数据时间的，入场记录
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetParkInOutDetailList(int count, DateTime startTime, DateTime endTime)
        {
            // Overload of GetParkInOutDetailList that adds a time window.
            return CarOutDao.GetParkInOutDetailList(count, startTime, endTime);
        }

        /// <summary>
        /// 获取历史停车数据，入场出场记录
        /// </summary>
        /// <param name="dataCount">记录数量</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns> </returns>
        public List<CarOutDetailModel> GetParkInOutDetailHistoryList(int dataCount, DateTime beginDate, DateTime endDate)
        {
            // Count plus date range, forwarded unchanged.
            return CarOutDao.GetParkInOutDetailHistoryList(dataCount, beginDate, endDate);
        }

        /// <summary>
        /// 获取历史停车记录，入场出场记录 【缴费记录】
        /// </summary>
        /// <param name="count">记录数量</param>
        /// <returns> </returns>
        public List<CarOutDetailModel> GetParkInOutDetailListByView(int count)
        {
            // Count-only read through a view in CarOutDao.
            return CarOutDao.GetParkInOutDetailListByView(count);
        }

        public List<CarOutDetailModel> GetParkInOutChargeRecordByView(long cardInOutId)
        {
            // Keyed by one cardInOutId and returns a list, since there can be several detail rows
            // for one id.
            return CarOutDao.GetParkInOutChargeRecordByView(cardInOutId);
        }

        /// <summary>
        /// 获取待上传的出场详细
        /// </summary>
        /// <param name="isTemporary">
        /// 是否只是临停车记录，是为true，
        /// 否或者全部为false
        /// </param>
        /// <param name="count">获取的记录数量</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarOutDetailModel> GetParkInOutDetailListByType(bool isTemporary, int count)
        {
            // The bool is forwarded unchanged; its meaning is given in the summary above.
            return CarOutDao.GetParkInOutDetailListByType(isTemporary, count);
        }

        /// <summary>
        /// 根据任务获取出场详细
        /// </summary>
        /// <param name="task">当前任务</param>
        /// <param name="count">获取的记录数量</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarOutDetailModel> GetParkInOutDetailListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate)
        {
            // Takes both the isTemporary flag and an optional date window. Null dates are
            // forwarded as null.
            return CarOutDao.GetParkInOutDetailListByTask(task, isTemporary, count, startDate, endDate);
        }

        /// <summary>
        /// 根据ID获取出场详细
        /// </summary>
        /// <param name="task">当前任务</param>
        /// <param name="recordIds">需要获取的记录ID</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarOutDetailModel> GetParkInOutDetailListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds)
        {
            // Selects by explicit string ids, together with the isTemporary flag.
            return CarOutDao.GetParkInOutDetailListByIds(task, isTemporary, recordIds);
        }

        /// <summary>
        /// 新增数据同步异常跟踪
        /// </summary>
        /// <param name="model">数据同步异常模型数据</param>
        /// <returns>影响行数</returns>
        public int AddDataSyncAbnormalRecord(DataSyncAbnormalModel model)
        {
            // Returns the affected-row count from CarOutDao.
            return CarOutDao.AddDataSyncAbnormalRecord(model);
        }

        /// <summary>
        /// 获取数据同步异常跟踪记录
        /// </summary>
        /// <param name="syncType">同步类型</param>
        /// <param name="tableName">异常表名</param>
        /// <param name="lastDate">上次获取异常数据日期</param>
        /// <returns></returns>
        public List<DataSyncAbnormalModel> GetDataSyncAbnormal(int syncType, string tableName, DateTime lastDate)
        {
            // Takes syncType as an int, while DeleteDataSyncAbnormalRecord takes the DataSyncType
            // enum. Callers convert as needed.
            return CarOutDao.GetDataSyncAbnormal(syncType, tableName, lastDate);
        }

        /// <summary>
        /// 删除数据同步异常跟踪记录
        /// </summary>
        /// <param name="syncType">同步类型</param>
        /// <param name="dataId">数据ID</param>
        /// <returns>进影响行数</returns>
        public int DeleteDataSyncAbnormalRecord(DataSyncType syncType, long dataId)
        {
            // Returns the affected-row count from CarOutDao.
            return CarOutDao.DeleteDataSyncAbnormalRecord(syncType, dataId);
        }

        /// <summary>
        /// 获取出场图片、时间数据(出入场视图数据)
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarOutModel> GetParkOutDataByView(int count)
        {
            // The view methods all go through CarOutDao, including the ones that return entry
            // models.
            return CarOutDao.GetParkOutDataByView(count);
        }

        /// <summary>
        /// 获取入场图片、时间数据(出入场视图数据)
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<CarInModel> GetParkInDataByView(int count)
        {
            // Returns CarInModel entries, but is served by CarOutDao, not CarInDao.
            return CarOutDao.GetParkInDataByView(count);
        }

        /// <summary>
        /// 获取出场图片数据(出入场视图数据)
        /// </summary>
        /// <param name="lastDate"></param>
        /// <returns></returns>
        public List<CarOutModel> GetParkOutImageDataByView(DateTime lastDate)
        {
            // Keyed by a last date instead of a count.
            return CarOutDao.GetParkOutImageDataByView(lastDate);
        }

        /// <summary>
        /// 获取入场图片数据(出入场视图数据)
        /// </summary>
        /// <param name="lastDate"></param>
        /// <returns></returns>
        public List<CarInModel> GetParkInImageDataByView(DateTime lastDate)
        {
            // Entry-side counterpart of GetParkOutImageDataByView, also through CarOutDao.
            return CarOutDao.GetParkInImageDataByView(lastDate);
        }

        public CarInModel GetParkInDataModelByView(Int64 inOutId)
        {
            // Single entry model by in/out id, read from the view through CarOutDao.
            return CarOutDao.GetParkInDataModelByView(inOutId);
        }

        public CarOutModel GetParkOutDataModelByView(Int64 inOutId)
        {
            // Single exit model by in/out id.
            return CarOutDao.GetParkOutDataModelByView(inOutId);
        }

        /// <summary>
        /// 根据任务获取出场数据
        /// </summary>
        /// <param name="task">当前任务</param>
        /// <param name="count">获取数量</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarOutModel> GetCarOutListByTask(MQCommandGetTaskModel task, int sourceType, int count, DateTime? startDate, DateTime? endDate)
        {
            // Same argument order as GetCarInListByTask: task, sourceType, count and dates.
            return CarOutDao.GetCarOutListByTask(task, sourceType, count, startDate, endDate);
        }

        /// <summary>
        /// 根据ID获取出场数据
        /// </summary>
        /// <param name="task">当前任务</param>
        /// <param name="recordIds">需要获取的记录ID</param>
        /// <returns></returns>
        /// <remarks>2016.01.12</remarks>
        public List<CarOutModel> GetCarOutListByIds(MQCommandGetTaskModel task, int sourceType, List<string> recordIds)
        {
            // Selects exits by explicit string ids.
            return CarOutDao.GetCarOutListByIds(task, sourceType, recordIds);
        }

        /// <summary>
        /// 获取出入详细
        /// </summary>
        /// <param name="cardInId"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        /// <remarks>2016.01.15</remarks>
        public CarOutDetailModel GetCarOutDetail(long cardInId, int sourceType)
        {
            // Int64 and long are the same type, so a call with one long argument binds to the
            // autoId overload above. This one is chosen only when a sourceType is also passed.
            return CarOutDao.GetCarOutDetail(cardInId, sourceType);
        }

        /// <summary>
        /// 修改将临停车辆已经上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public bool UpdateInOutDataDetailHasSend(long autoId)
        {
            // Marks one detail row by autoId and returns CarOutDao's bool.
            return CarOutDao.UpdateInOutDataDetailHasSend(autoId);
        }

        /// <summary>
        /// 修改将临停车辆已经上传状态
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public bool UpdateInOutDataDetailHistory(long recordId, long cardInOutId)
        {
            // Takes a record id and a cardInOutId, both forwarded unchanged.
            return CarOutDao.UpdateInOutDataDetailHistory(recordId, cardInOutId);
        }

        /// <summary>
        /// 更新Park_InOut_Data_Detail表,将历史停车记录上传状态设置为1，已经上传
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public bool UpdateInOutDataDetailStatus(long cardInOutId)
        {
            // Keyed by cardInOutId only.
            return CarOutDao.UpdateInOutDataDetailStatus(cardInOutId);
        }

        /// <summary>
        /// 更新将删除的停车场记录上传状态设置为1，已经上传
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public bool UpdateDeleteParkOutStatus(string cardInOutId)
        {
            // Takes the id as a string, unlike UpdateDeleteParkOutSendflag, which takes a long.
            return CarOutDao.UpdateDeleteParkOutStatus(cardInOutId);
        }

        /// <summary>
        /// 获取车辆修改车牌置顶记录
        /// </summary>
        /// <returns></returns>
        public List<CarOutModel> GetPlateEditCarList()
        {
            // Exit-side counterpart of GetPlateEditCarInList.
            return CarOutDao.GetPlateEditCarList();
        }

        /// <summary>
        /// 更新车辆出场数据表文件校核码
        /// </summary>
        /// <param name="carNo">车牌</param>
        /// <param name="carOutDate">出场时间</param>
        /// <returns></returns>
        public bool UpdateUploadPrevCarOutData(string carNo, string carOutDate)
        {
            // The exit time is a string, so its format must match what CarOutDao expects.
            return CarOutDao.UpdateUploadPrevCarOutData(carNo, carOutDate);
        }

        /// <summary>
        /// 更新历史出入记录的上传状态
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="inOut"></param>
        /// <param name="cardInOutId"></param>
        /// <param name="carInOutDate"></param>
        /// <returns></returns>
        public bool UpdateUploadCarInOutHistoryStatus(string licensePlate, int inOut, long cardInOutId, DateTime carInOutDate)
        {
            // Combines the plate, the in/out integer, the id and the time in one call.
            return CarOutDao.UpdateUploadCarInOutHistoryStatus(licensePlate, inOut, cardInOutId, carInOutDate);
        }

        public bool UpdateUploadPrevCarOutDataExt(string carNo, string carOutDate)
        {
            // A separate CarOutDao method from UpdateUploadPrevCarOutData, with the same
            // arguments.
            return CarOutDao.UpdateUploadPrevCarOutDataExt(carNo, carOutDate);
        }
        #endregion
        #region 出或入详细

        /// <summary>
        /// 获取日进出车数据
        /// </summary>
        /// <returns>
        /// 最后一个字段是进（1）出（0）标识
        /// </returns>
        public DataTable GetDayInOutData()
        {
            // Returns a DataTable from CarOutDao. Callers read the in/out marker from its last
            // column.
            return CarOutDao.GetDayInOutData();
        }

        /// <summary>
        /// 根据唯一键修改出入详细的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateCarOutDetailUploadStatus(Int64 autoId, CarInOutUploadStatus uploadStatus)
        {
            // Sets one exit detail's status by autoId.
            return CarOutDao.UpdateCarOutDetailUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 根据进场唯一键修改出入详细表的记录
        /// </summary>
        /// <param name="cardInId"></param>
        /// <param name="inDatetime"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public bool UpdateCarInOutDetailUploadStatus(Int64 cardInId, DateTime inDatetime, CarInOutUploadStatus uploadStatus)
        {
            // Keyed by the entry id together with the entry time.
            return CarOutDao.UpdateCarInOutDetailUploadStatus(cardInId, inDatetime, uploadStatus);
        }


        /// <summary>
        /// 根据唯一键修改出场数据的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateCarOutDataUploadStatus(Int64 autoId, CarInOutUploadStatus uploadStatus)
        {
            // Targets exit data instead of exit details.
            return CarOutDao.UpdateCarOutDataUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 根据唯一键修改出入场照片的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateCarOutPhotoStatus(Int64 autoId, CarInOutUploadStatus uploadStatus)
        {
            // Targets photo upload status.
            return CarOutDao.UpdateCarOutPhotoStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 根据唯一键修改入场数据的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateUploadInDataRecord(Int64 autoId, CarInOutUploadStatus uploadStatus)
        {
            // Although it sits with the exit methods, it updates entry data, still through
            // CarOutDao.
            return CarOutDao.UpdateUploadInDataRecord(autoId, uploadStatus);
        }

        /// <summary>
        /// 根据车牌号获取出场详细信息
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetailByLicensePlate(string licensePlate)
        {
            // Looks up by plate through CarOutDao.
            return CarOutDao.GetCarOutDetailByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 根据入场记录ID获取出场详细信息
        /// </summary>
        /// <param name="CardInOutID">出入记录ID</param>
        /// <returns></returns>
        public CarOutDetailModel GetCarOutDetailByCardInOutID(long CardInOutID)
        {
            // Returns a single detail, while the next method returns every detail for the same id.
            return CarOutDao.GetCarOutDetailByCardInOutID(CardInOutID);
        }

        /// <summary>
        /// 根据入场记录ID获取出场详细信息列表
        /// </summary>
        /// <param name="CardInOutID">出入记录ID</param>
        /// <returns></returns>
        public List<CarOutDetailModel> GetCarOutDetailListByCardInOutID(long CardInOutID)
        {
            // The list is returned unchanged from CarOutDao.
            var carOutDetailModelList = CarOutDao.GetCarOutDetailListByCardInOutID(CardInOutID);
            return carOutDetailModelList;
        }

        /// <summary>
        /// 返回工作站中的出入场照片
        /// </summary>
        /// <param name="photoPath">图片存放位置</param>
        /// <returns></returns>
        public CarInOutPhotoModel GetCarInOutPhotoByPath(string photoPath)
        {
            // Returns null, without logging, for a null or empty path and for any path File.Exists
            // rejects, including missing files and paths the process cannot access. Only failures
            // after this check are logged and rethrown.
            if (string.IsNullOrEmpty(photoPath) || !File.Exists(photoPath))
                return null;

            CarInOutPhotoModel model = new CarInOutPhotoModel();
            try
            {
                // Name is the file name without its directory, so two photos with the same name in
                // different subdirectories get the same FileName.
                FileInfo fileInfo = new FileInfo(photoPath);
                model.FileName = fileInfo.Name;
                // Length is read here, before the content is loaded. If the file changes between
                // the two reads, TotalLength and the length of UploadContent can differ.
                // CompletedLength starts at 0.
                model.TotalLength = (int)fileInfo.Length;
                model.CompletedLength = 0;
                // The whole file is loaded into memory in one call, so memory use grows with file
                // size.
                model.UploadContent = File.ReadAllBytes(fileInfo.FullName);
                model.FileMD5 = string.Empty;//暂时不用到MD5
                // The file system's creation time in local time, not a time stored inside the
                // image.
                model.CreateDate = fileInfo.CreationTime;
            }
            catch (Exception e)
            {
                // The failure is logged together with the path before it is rethrown.
                Logger.GetRoot().Error(string.Format("读取停车场的车的出入照片{0}时出现错误。", photoPath), e);
                // Rethrown as a plain Exception with the original as InnerException. Callers that
                // catch specific IO exception types will not match it.
                throw new Exception(string.Format("读取停车场的车的出入照片{0}时出现错误。", photoPath), e);
            }

            return model;
        }

        public CarInOutPhotoModel GetCarInOutPhotoByName(string workStationNo, string photoName)
        {
            // An empty name returns null before WorkStationDao is used, so no workstation lookup
            // runs.
            if (string.IsNullOrEmpty(photoName))
                return null;

            //支持多个子目录  
            WorkStationModel workStationModel = WorkStationDao.GetWorkStation(workStationNo);
            // An unknown workstation, or one with no mapped directory, gives null rather than an
            // error.
            if (workStationModel == null || string.IsNullOrEmpty(workStationModel.MappedDirectory))
                return null;

            //由于后台会在子目录增加一个"食堂门前"目录，
            //所以，此处需要根据图片的文件名前缀得到里面的完整路径，而不是直接根据工作站路径读取
            string[] fileNames = FileUtil.GetFullName(workStationModel.MappedDirectory, photoName);
            // When FileUtil finds several matches, only the first is used, so the photo returned
            // depends on FileUtil's ordering. A null or empty result leaves fileName null.
            string fileName = fileNames != null && fileNames.Length >= 1 ? fileNames[0] : null;

            // A null fileName makes GetCarInOutPhotoByPath return null. Read errors still
            // propagate as the wrapped exception.
            return GetCarInOutPhotoByPath(fileName);
        }

        /// <summary>
        /// 获取某日期的工作站中的出入场照片
        /// </summary>
        /// <param name="workStationNo"></param>
        /// <param name="date">日期</param>
        /// <returns></returns>
        public List<CarInOutPhotoModel> GetCarInOutPhotoList(string workStationNo, DateTime date)
        {
            //支持多个子目录  
            WorkStationModel workStationModel = WorkStationDao.GetWorkStation(workStationNo);
            // An unknown workstation or empty mapped directory gives null. A date with no files
            // gives an empty list if FileUtil returns one, so callers must check for both.
            if (workStationModel == null || string.IsNullOrEmpty(workStationModel.MappedDirectory))
                return null;

            List<CarInOutPhotoModel> photoList = new List<CarInOutPhotoModel>();
            List<string> photoNameList = FileUtil.GetFullName(workStationModel.MappedDirectory, date);

            // Files are read fully, one after another. If any read throws, the exception
            // propagates and the photos already read are dropped. A file removed after listing
            // gives a null entry instead.
            foreach (string fileName in photoNameList)
            {
                photoList.Add(GetCarInOutPhotoByPath(fileName));
            }
            return photoList;
        }

        #endregion
        /// <summary>   
        /// 获取入场车辆照片名称  
        /// </summary>  
        ///<param name="carNumber">车牌</param>
        /// <returns></returns>
        public string GetPhotoIn(string carNumber)
        {
            // Returns the entry photo name text from CarInDao, not the image bytes.
            return CarInDao.GetPhotoIn(carNumber);
        }

        /// <summary>
        /// 根据车型ID得到车型名称
        /// </summary>
        /// <param name="carTypeId">车型ID</param>
        /// <returns></returns>
        public string GetCarTypeName(int carTypeId)
        {
            // Served by CarOutDao even though it only maps a car type id to a name.
            return CarOutDao.GetCarTypeName(carTypeId);
        }
        /// <summary>   
        /// 通过cardInID获取入场车辆guid
        /// </summary>
        /// <param name="cardInID">cardInID</param>
        /// <returns></returns>
        public string GetCarInGuid(string cardInID)
        {
            // The entry GUID is read through CarOutDao, while its insert and update go through
            // CarInDao.
            return CarOutDao.GetCarInGuid(cardInID);
        }
        /// <summary>
        /// 得到配置表中的停车时间
        /// </summary>
        /// <param name="yktType"></param>
        /// <returns></returns>
        public int GetFreeLeaveMinute(int yktType)
        {
            // Takes the system type as a plain int argument, so the value used can differ from
            // this instance's SystemType.
            return CarOutDao.GetFreeLeaveMinute(yktType);
        }

        public List<CarOutDetailModel> GetUploadParkInOutDetail(int typeId, List<int> listCardInOutID)
        {
            // The typeId and the integer id list are forwarded unchanged.
            return CarOutDao.GetUploadParkInOutDetail(typeId, listCardInOutID);
        }

        /// <summary>
        /// 获取车型信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioCarType()
        {
            // The Caltavio methods read DataTables from CarDao, and each has a matching status
            // update that takes the row id.
            return CarDao.GetCaltavioCarType();
        }

        /// <summary>
        /// 更新清空车型
        /// </summary>
        /// <param name="carTypeId"></param>
        /// <returns></returns>
        public int UpdateCarTypeStatus(int carTypeId)
        {
            // Takes the integer car type id and returns CarDao's integer.
            return CarDao.UpdateCarTypeStatus(carTypeId);
        }

        /// <summary>
        /// 获取要删除的车型信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioDelCarType()
        {
            // Returns a DataTable from CarDao, as the other Caltavio getters do.
            return CarDao.GetCaltavioDelCarType();
        }

        /// <summary>
        /// 更新清空车型
        /// </summary>
        /// <param name="carTypeId"></param>
        /// <returns></returns>
        public int UpdateDelCarTypeStatus(int carTypeId)
        {
            // Marks the deleted car type by id.
            return CarDao.UpdateDelCarTypeStatus(carTypeId);
        }

        /// <summary>
        /// 获取黑名单列表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioBlackList()
        {
            // Returns a DataTable from CarDao, as the other Caltavio getters do.
            return CarDao.GetCaltavioBlackList();
        }
        /// <summary>
        /// 更新黑名单操作状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public int UpdateBlackStatus(string autoID)
        {
            // The id is passed as a string, not an integer.
            return CarDao.UpdateBlackStatus(autoID);
        }

        /// <summary>
        /// 获取删除黑名单列表数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioDelBlackList()
        {
            // Returns a DataTable from CarDao, as the other Caltavio getters do.
            return CarDao.GetCaltavioDelBlackList();
        }

        /// <summary>
        /// 修改删除黑名单标志
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public int UpdateDelBlackStatus(string autoID)
        {
            // The id is passed as a string, as in UpdateBlackStatus.
            return CarDao.UpdateDelBlackStatus(autoID);
        }

        /// <summary>
        /// 获取车辆开闸和LED显示信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioOpenStrobe()
        {
            // Returns a DataTable from CarDao, as the other Caltavio getters do.
            return CarDao.GetCaltavioOpenStrobe();
        }

        /// <summary>
        /// 更新车辆开闸和LED显示信息状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public int UpdateOpenStrobeStatus(string autoID)
        {
            // The id is passed as a string.
            return CarDao.UpdateOpenStrobeStatus(autoID);
        }

        /// <summary>
        /// 获取入场记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioCarIn()
        {
            // Goes through CarDao, not CarInDao, unlike the other entry-record reads in this
            // class.
            return CarDao.GetCaltavioCarIn();
        }

        /// <summary>
        /// 更新入场记录
        /// </summary>
        /// <param name="cardInId"></param>
        /// <returns></returns>
        public int UpdateCarInStatus(string cardInId)
        {
            // The entry id is passed as a string.
            return CarDao.UpdateCarInStatus(cardInId);
        }
        
        /// <summary>
        /// 获取出入场记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetCaltavioCarInOut()
        {
            // Returns a DataTable from CarDao, as the other Caltavio getters do.
            return CarDao.GetCaltavioCarInOut();
        }

        /// <summary>
        /// 更新出入场记录
        /// </summary>
        /// <param name="cardInOutId"></param>
        /// <returns></returns>
        public int UpdateCarInOutStatus(string cardInOutId)
        {
            // The id is passed as a string.
            return CarDao.UpdateCarInOutStatus(cardInOutId);
        }

        /// <summary>
        /// 获取所有图片
        /// </summary>
        /// <param name="type">1-入，2-出，3-出统计抓拍图,4-出携带车主入场图</param>
        /// <returns></returns>
        public DataTable GetCaltavioPicFile(int type)
        {
            // The type integer is forwarded unchanged; its values are listed in the summary above.
            return CarDao.GetCaltavioPicFile(type);
        }

        /// <summary>
        /// 更新图片上传状态
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int UpdatePicFileStatus(int type, string cardId)
        {
            // Takes the same type integer together with a string id.
            return CarDao.UpdatePicFileStatus(type, cardId);
        }

        #region 锁定车辆

        /// <summary>
        /// 获取要锁定车辆集合
        /// </summary>
        /// <returns></returns>
        public List<LockCarModel> GetLockCars()
        {
            // The lock region goes through LockCarDao, which is created on first use here.
            return LockCarDao.GetLockCars();
        }

        /// <summary>
        /// 获取要解锁车辆集合
        /// </summary>
        /// <returns></returns>
        public List<LockCarModel> GetUnLockCars()
        {
            // Separate from GetLockCars, with the same return type.
            return LockCarDao.GetUnLockCars();
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="autoIds"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool UpdateUploadStatus(List<Int64> autoIds, int status)
        {
            // Takes Int64 ids and an integer status, both forwarded unchanged.
            return LockCarDao.UpdateUploadStatus(autoIds, status);
        }


        /// <summary>
        /// 添加解锁信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddLockCar(LockCarModel model)
        {
            // Returns LockCarDao's bool for the insert.
            return LockCarDao.AddLockCar(model);
        }
        #endregion
        //停车场出口缴费信息操作表
        public List<ParkLastWaitPayModel> GetParkLastWaitPay(string controllNo)
        {
            // Keyed by the controller number string, through CarOutDao.
            return CarOutDao.GetParkLastWaitPay(controllNo);
        }

        #region HDMS 计费系统

        /// <summary>
        /// 车辆是否办理月租
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <returns></returns>
        public bool IsMonthCar(string licensePlate)
        {
            // Returns CarDao's bool for the given plate.
            return CarDao.IsMonthCar(licensePlate);
        }

        #endregion


        #region 总金额
        public double GetSsMoney(DateTime start, DateTime end)
        {
            // Both time bounds are forwarded unchanged, and the amount comes back as a double.
            return CarDao.GetSsMoney(start, end);
        }
        #endregion

        #region 获取车辆停车时长
        public long GetParkTimeByPlateNo(string plateNo, long cardInOutId)
        {
            // Takes a plate and an in/out id together. The long result comes from CarDao.
            return CarDao.GetParkTimeByPlateNo(plateNo, cardInOutId);
        }
        #endregion

        public List<CarOutModel> GetCarOutByDataCountExt(int dataCount, DateTime startTime, DateTime endTime)
        {
            // Unlike the other forwarders, this one fixes the field name "SendFlag" and the value
            // "4" itself. Callers can only choose the count and the time window.
            return CarOutDao.GetCarOutByDataCountExt(dataCount, "SendFlag", "4", startTime, endTime);
        }
    }
}
