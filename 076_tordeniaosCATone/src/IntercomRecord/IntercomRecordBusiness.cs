/*
 * Runs intercom calls between park devices and operator terminals, keeping three things in step:
 * intercom requests, intercom records and each controller's intercom status. A per-user
 * subscription queue is kept alongside them. The plain query, add and update methods each wrap one
 * DAO call and turn any exception into a ResResult with ErrCode 1 and the exception message. The
 * call-flow methods change request, record and controller status together: CallDevice,
 * ConnectIntercomRequest, RequestIntercom, StopIntercom, the two ignore methods and the private
 * UpdateIntercomRecord. Most of them open a transaction on each of the three DAOs and register or
 * remove the request with IntercomRequestValidator. After a state change, NoticeOtherTerminal
 * queues subscription rows for the other operator terminals, and ConsumeIntercomSubscribeRecords
 * returns those rows to a user and deletes them.
 */
using System;
using System.Collections.Generic;
using log4net;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using tordenia.os.CATone.Controller;
using tordenia.os.CATone.IntercomAdminDevice;
using tordenia.os.CATone.SysInfoSet;
using tordenia.os.CATone.User;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 对讲记录业务类
    /// </summary>
    public class IntercomRecordBusiness : IntercomRecordService
    {
        /// <summary>
        /// Backing field for the lazily created DAO below; it stays null until the property is
        /// first read, and the other DAO properties in this class follow the same pattern.
        /// </summary>
        private IntercomRecordDao _intercomRecordDao;
        /// <summary>
        /// 对讲记录数据操作对象
        /// </summary>
        private IntercomRecordDao IntercomRecordDao
        {
            // Creates the DAO through ObjectFactory on first use and caches it, so every method on
            // this instance works with one IntercomRecordDao object, the same one on which
            // BeginTransaction and CommitTransaction are called.
            get
            {
                if (_intercomRecordDao == null)
                {
                    _intercomRecordDao = ObjectFactory.GetDao<IntercomRecordDao>();
                }
                return _intercomRecordDao;
            }
        }

        /// <summary>
        /// The call-flow methods begin, commit and roll back transactions on this cached instance,
        /// so code must reach it through the property rather than the field, which may still be
        /// null.
        /// </summary>
        private IntercomRequestDao _intercomRequestDao;
        /// <summary>
        /// 对讲请求数据操作对象
        /// </summary>
        private IntercomRequestDao IntercomRequestDao
        {
            get
            {
                if (_intercomRequestDao == null)
                {
                    _intercomRequestDao = ObjectFactory.GetDao<IntercomRequestDao>();
                }
                return _intercomRequestDao;
            }
        }
        /// <summary>
        /// Subscription DAO, used by NoticeOtherTerminal and AllIgnoreIntercomRequest to queue rows
        /// and by the consume and list methods to read them.
        /// </summary>
        private IntercomSubscribeDao _intercomSubscribeDao;
        /// <summary>
        /// 对讲订阅记录数据操作对象
        /// </summary>
        private IntercomSubscribeDao IntercomSubscribeDao
        {
            get
            {
                if (_intercomSubscribeDao == null)
                {
                    _intercomSubscribeDao = ObjectFactory.GetDao<IntercomSubscribeDao>();
                }
                return _intercomSubscribeDao;
            }
        }
        /// <summary>
        /// Controller DAO; the call flows look a device up by area and number and write its
        /// intercom status together with the user tied to it.
        /// </summary>
        private ControllerDao _controllerDao;
        /// <summary>
        /// 控制器数据操作对象
        /// </summary>
        private ControllerDao ControllerDao
        {
            get
            {
                if (_controllerDao == null)
                {
                    _controllerDao = ObjectFactory.GetDao<ControllerDao>();
                }
                return _controllerDao;
            }
        }
        /// <summary>
        /// Operator terminal DAO, used to find the terminals that serve an area's device and to
        /// fetch one user's terminal name.
        /// </summary>
        private IntercomAdminDeviceDao _intercomAdminDeviceDao;
        /// <summary>
        /// 对讲工作站数据操作对象
        /// </summary>
        private IntercomAdminDeviceDao IntercomAdminDeviceDao
        {
            get
            {
                if (_intercomAdminDeviceDao == null)
                {
                    _intercomAdminDeviceDao = ObjectFactory.GetDao<IntercomAdminDeviceDao>();
                }
                return _intercomAdminDeviceDao;
            }
        }
        private UserDao _userDao;
        /// <summary>
        /// 用户数据操作对象
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>();
                }
                return _userDao;
            }
        }

        /// <summary>
        /// 获取指定的对讲记录
        /// </summary>
        /// <param name="recordId">指定的对讲记录ID</param>
        /// <returns></returns>
        public ResResult GetIntercomRecord(long recordId)
        {
            // Every simple method in this block starts from a fresh ResResult and sets ErrCode
            // only when the DAO call throws.
            ResResult result = new ResResult();
            try
            {
                // No existence check is made here, so the error code stays unset unless the DAO
                // throws; Data2 carries whatever the DAO returns.
                result.Data2 = IntercomRecordDao.GetIntercomRecord(recordId);
            }
            catch (Exception eError)
            {
                // Failures are reported as ErrCode 1 with the raw exception message, and logged
                // with the record ID for tracing.
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("查询对讲记录【{0}】时出现错误", recordId), eError);
            }

            return result;
        }
        /// <summary>
        /// 根据条件查询对讲记录
        /// </summary>
        /// <param name="model">对讲记录实体</param>
        /// <param name="queryFormat">数据库查询参数</param>
        /// <returns></returns>
        public ResResult GetIntercomRecordList(IntercomRecordModel model, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // queryFormat may be null, as its default shows; it is passed to the DAO
                // unchanged.
                var listResult = IntercomRecordDao.GetIntercomRecordList(model, queryFormat);
                if (listResult != null)
                {
                    // The list is copied into a new List<ResultData> only when it has items; for a
                    // null or empty list result.List keeps its default, while RowIndex and Total
                    // are still copied below so paging information reaches the caller.
                    if (listResult.List != null
                        && listResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(listResult.List);
                    }
                    result.RowIndex = listResult.RowIndex;
                    result.Total = listResult.Total;
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error("根据条件查询对讲记录时出现错误", eError);
            }

            return result;
        }
        /// <summary>
        /// 添加对讲记录
        /// </summary>
        /// <param name="model">对讲记录实体</param>
        /// <returns></returns>
        public ResResult AddIntercomRecord(IntercomRecordModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // The model is handed to the DAO as given; no field is filled in or checked here.
                IntercomRecordDao.AddIntercomRecord(model);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error("添加对讲记录时出现错误", eError);
            }

            return result;
        }
        /// <summary>
        /// 更新对讲记录的对讲状态
        /// </summary>
        /// <param name="recordId">指定的对讲记录ID</param>
        /// <param name="status">对讲状态：0=待应答（未定义）；1=对讲完成；2=用户忽略；3=处理中；4=设备忙；5=呼叫失败；6=超时</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRecordStatus(long recordId, int status)
        {
            ResResult result = new ResResult();
            try
            {
                // Only a status is passed, which selects the (long, int) DAO overload; the next
                // method passes a string and reaches the room-ID overload instead.
                IntercomRecordDao.UpdateIntercomRecord(recordId, status);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲记录的对讲状态时出现错误【recordId={0},status={1}】",
                    recordId, status), eError);
            }

            return result;
        }
        /// <summary>
        /// 更新对讲记录的对讲房间号
        /// </summary>
        /// <param name="recordId">指定的对讲记录ID</param>
        /// <param name="roomId">对讲房间号</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRecordRoomID(long recordId, string roomId)
        {
            ResResult result = new ResResult();
            try
            {
                // The string argument selects the DAO overload that takes a room ID; no status or
                // responder is passed.
                IntercomRecordDao.UpdateIntercomRecord(recordId, roomId);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲记录的对讲房间号时出现错误【recordId={0},roomId={1}】",
                    recordId, roomId), eError);
            }

            return result;
        }
        /// <summary>
        /// 更新对讲记录的对讲状态、响应用户、对讲房间号
        /// </summary>
        /// <param name="recordId">指定的对讲记录ID</param>
        /// <param name="roomId">对讲房间号</param>
        /// <param name="status">对讲状态：0=待应答（未定义）；1=对讲完成；2=用户忽略；3=处理中；4=设备忙；5=呼叫失败；6=超时</param>
        /// <param name="responseUserID">响应用户</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRecordResponseUserID(long recordId, string roomId, int status, int responseUserID)
        {
            ResResult result = new ResResult();
            try
            {
                // Writes room, status and responder in one DAO call; unlike the call-flow methods
                // it opens no transaction and touches neither the request row nor the controller.
                IntercomRecordDao.UpdateIntercomRecord(recordId, roomId, status, responseUserID);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲记录的响应用户时出现错误【recordId={0},roomId={1},status={2},responseUserID={3}】",
                    recordId, roomId, status, responseUserID), eError);
            }

            return result;
        }

        /// <summary>
        /// 获取指定的对讲请求
        /// </summary>
        /// <param name="requestId">指定的对讲请求ID</param>
        /// <returns></returns>
        public ResResult GetIntercomRequest(long requestId)
        {
            // The request methods below mirror the record methods above, using IntercomRequestDao
            // and logging the request ID instead.
            ResResult result = new ResResult();
            try
            {
                result.Data2 = IntercomRequestDao.GetIntercomRequest(requestId);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("查询对讲请求【{0}】时出现错误", requestId), eError);
            }

            return result;
        }
        /// <summary>
        /// 根据条件查询对讲请求
        /// </summary>
        /// <param name="model">对讲请求实体</param>
        /// <param name="queryFormat">数据库查询参数</param>
        /// <returns></returns>
        public ResResult GetIntercomRequestList(IntercomRequestModel model, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                var listResult = IntercomRequestDao.GetIntercomRequestList(model, queryFormat);
                if (listResult != null)
                {
                    if (listResult.List != null
                        && listResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(listResult.List);
                    }
                    result.RowIndex = listResult.RowIndex;
                    result.Total = listResult.Total;
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error("根据条件查询对讲请求时出现错误", eError);
            }

            return result;
        }

        /// <summary>
        /// 添加对讲请求
        /// </summary>
        /// <param name="model">对讲请求实体</param>
        /// <returns></returns>
        public ResResult AddIntercomRequest(IntercomRequestModel model)
        {
            ResResult result = new ResResult();
            try
            {
                IntercomRequestDao.AddIntercomRequest(model);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error("添加对讲请求时出现错误", eError);
            }

            return result;
        }
        /// <summary>
        /// 更新对讲请求的对讲状态
        /// </summary>
        /// <param name="requestId">指定的对讲请求ID</param>
        /// <param name="status">对讲状态：0=待应答（未定义）；1=对讲完成；2=用户忽略；3=处理中；4=设备忙；5=呼叫失败；6=超时</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRequestStatus(long requestId, int status)
        {
            ResResult result = new ResResult();
            try
            {
                IntercomRequestDao.UpdateIntercomRequest(requestId, status);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲请求的对讲状态时出现错误【requestId={0},status={1}】",
                    requestId, status), eError);
            }

            return result;
        }
        /// <summary>
        /// 更新对讲请求的对讲房间号
        /// </summary>
        /// <param name="requestId">指定的对讲请求ID</param>
        /// <param name="roomId">对讲房间号</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRequestRoomID(long requestId, string roomId)
        {
            ResResult result = new ResResult();
            try
            {
                IntercomRequestDao.UpdateIntercomRequest(requestId, roomId);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲请求的对讲房间号时出现错误【requestId={0},roomId={1}】",
                    requestId, roomId), eError);
            }

            return result;
        }
        /// <summary>
        /// 更新对讲记录的对讲状态、响应用户、对讲房间号
        /// </summary>
        /// <param name="requestId">指定的对讲请求ID</param>
        /// <param name="roomId">对讲房间号</param>
        /// <param name="status">对讲状态：0=待应答（未定义）；1=对讲完成；2=用户忽略；3=处理中；4=设备忙；5=呼叫失败；6=超时</param>
        /// <param name="responseUserID">响应用户</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRequestResponseUserID(long requestId, string roomId, int status, int responseUserID)
        {
            ResResult result = new ResResult();
            try
            {
                // Only the request row is written; the matching record and the controller status
                // are left to the caller.
                IntercomRequestDao.UpdateIntercomRequest(requestId, roomId, status, responseUserID);
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲请求的响应用户时出现错误【requestId={0},roomId={1},status={2},responseUserID={3}】",
                    requestId, roomId, status, responseUserID), eError);
            }

            return result;
        }


        /// <summary>
        /// 把对讲记录通知到响应用户之外的其他对讲终台
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private bool NoticeOtherTerminal(IntercomRecordModel record)
        {
            // Starts false so that any exception, which the catch only logs, yields false; callers
            // in this class run it after their commits, so a failure here never undoes a committed
            // state change.
            bool blReturn = false;
            try
            {
                // Terminals are looked up by area, device number and the responding user ID; each
                // returned terminal gets one subscription row.
                List<IntercomAdminDeviceModel> listAdminDevice = IntercomAdminDeviceDao.GetOtherIntercomAdminDeviceList(record.AreaID, record.DeviceNo, record.ResponseUserID);
                // No terminals means there is nothing to send, which counts as success.
                if (listAdminDevice == null || listAdminDevice.Count == 0) return true;

                // DeviceName is overwritten per terminal inside the loop and put back after it, so
                // the caller's record ends with its own name.
                string oldDeviceName = record.DeviceName;

                foreach (var adminDevice in listAdminDevice)
                {
                    record.DeviceName = adminDevice.DeviceName;
                    // Empty response and finish times are filled with the current time on the
                    // record itself, so these values remain on the caller's object after the call.
                    if (DateUtil.IsEmpty(record.ResponseDateTime)) record.ResponseDateTime = DateTime.Now;
                    if (DateUtil.IsEmpty(record.FinishDateTime)) record.FinishDateTime = DateTime.Now;

                    // A JSON round trip builds a separate IntercomSubscribeModel from the record's
                    // current values, including the terminal name just set; the subscription then
                    // gets its own creation time and the terminal's user as subscriber.
                    IntercomSubscribeModel model = ObjectFactory.JsonDeserialize<IntercomSubscribeModel>(ObjectFactory.JsonSerialize(record));
                    model.CDateTime = DateTime.Now;
                    model.Subscriber = adminDevice.UserID;

                    // One row per terminal, written through the subscription DAO, which none of
                    // the callers include in their transactions.
                    IntercomSubscribeDao.AddIntercomSubscribe(model);
                }

                record.DeviceName = oldDeviceName;

                blReturn = true;
            }
            catch (Exception eError)
            {
                Logger.GetRoot().Error(string.Format("把对讲记录通知到响应用户之外的其他对讲终台时出现错误【areaId={0},deviceNo={1},响应用户={2}】",
                    record.AreaID, record.DeviceNo, record.ResponseUserID), eError);
            }
            return blReturn;
        }


        /// <summary>
        /// 呼叫对讲设备
        /// </summary>
        /// <param name="areaId">片区ID</param>
        /// <param name="caller">邀请发起人用户ID</param>
        /// <param name="deviceNo">设备编号</param>
        /// <returns></returns>
        public ResResult CallDevice(int areaId, int caller, string deviceNo)
        {
            // On success Data2 holds the new record with status 3; after an exception that happens
            // once the record is built, it holds the same record with status 5 in memory;
            // validation failures return a separate ResResult without Data2.
            ResResult result = new ResResult();
            // DataObject 中装载 IntercomRecordModel
            IntercomRecordModel record = null;

            try
            {
                // The device must exist in the area and have controller intercom status 1; any
                // other value is reported to the caller as the device being in a call.
                ControllerModel controller = ControllerDao.GetControllerByNo(areaId, deviceNo);
                if (controller == null)
                {
                    return new ResResult(1, string.Format("呼叫失败，设备不存在[{0},{1}]", areaId, deviceNo));
                }
                if (controller.IntercomStatus != 1)
                {
                    return new ResResult(1, string.Format("呼叫失败，设备正在通话中[{0},{1}]", areaId, deviceNo));
                }

                // 生成对讲房间号
                SysInfoSetService serviceSysInfoSet = ObjectFactory.GetService<SysInfoSetService>();
                // CreateIntercomRoomID reports the new room ID through ErrMsg when ErrCode is 0; a
                // non-zero code is returned to the caller unchanged.
                ResResult resRoom = serviceSysInfoSet.CreateIntercomRoomID();
                if (resRoom.ErrCode != 0)
                {
                    return resRoom;
                }
                string roomId = resRoom.ErrMsg;

                // Each of the three DAOs opens its own transaction; they are committed one after
                // another in this same order, and the catch rolls back all three.
                IntercomRequestDao.BeginTransaction();
                IntercomRecordDao.BeginTransaction();
                ControllerDao.BeginTransaction();

                record = new IntercomRecordModel();
                record.AreaID = areaId;
                record.DeviceNo = deviceNo;
                // RequestSource 2 marks records created here; RequestIntercom and
                // UpdateIntercomRecord test this value to choose how a failed call is recorded.
                record.RequestSource = 2;
                record.RequestDateTime = DateTime.Now;
                // The call opens directly in status 3 with the caller as responder and all three
                // times equal to the request time, so RequestIntercom, which requires status 3,
                // can follow at once.
                record.Status = 3;
                record.ResponseUserID = caller;
                record.ResponseDateTime = record.RequestDateTime;
                record.FinishDateTime = record.RequestDateTime;
                record.RoomID = roomId;

                // The same model is written as both the request and the record, then the
                // controller is set to status 3 and tied to the caller.
                IntercomRequestDao.AddIntercomRequest(record);
                IntercomRecordDao.AddIntercomRecord(record);
                ControllerDao.UpdateIntercomStatus(areaId, deviceNo, 3, caller);

                // The request is registered with IntercomRequestValidator before the commits; the
                // private UpdateIntercomRecord removes it again for the statuses it lists.
                IntercomRequestValidator.GetManager().AddRequest(record);

                IntercomRequestDao.CommitTransaction();
                IntercomRecordDao.CommitTransaction();
                ControllerDao.CommitTransaction();

                // Runs only after all three commits, so the other terminals hear about a call
                // whose rows are already stored.
                NoticeOtherTerminal(record);
            }
            catch (Exception eError)
            {
                IntercomRequestDao.RollbackTransaction();
                IntercomRecordDao.RollbackTransaction();
                ControllerDao.RollbackTransaction();

                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("呼叫对讲设备时出现错误【areaId={0},caller={1},deviceNo={2}】",
                    areaId, caller, deviceNo), eError);

                if (record != null)
                {
                    // After the rollback, status 5 exists only on the returned object.
                    record.Status = 5;
                }
            }
            result.Data2 = record;
            return result;
        }
        /// <summary>
        /// 邀请设备开始对讲
        /// </summary>
        /// <param name="recordId">对讲记录ID</param>
        /// <returns></returns>
        public ResResult RequestIntercom(long recordId, string roomId)
        {
            // Sends the invitation for an existing record to the device through the central
            // service; if that fails after the record was loaded, a second, separate try moves
            // request, record and controller to a failed state.
            ResResult result = new ResResult();
            // DataObject 中装载 IntercomRecordModel
            IntercomRecordModel record = null;
            // Declared outside the try so the log lines and the clean-up block can still use them
            // after an exception.
            int areaId = 0;
            int uid = 0;
            string deviceNo = null;

            try
            {
                record = IntercomRecordDao.GetIntercomRecord(recordId);
                if (record == null)
                {
                    return new ResResult(1, "对讲记录不存在");
                }
                // Only a record in status 3, as CallDevice and ConnectIntercomRequest leave it,
                // may be invited; other statuses return early and skip the clean-up block below.
                if (record.Status != 3)
                {
                    return new ResResult(1, string.Format("记录状态[{0}]异常，对讲邀请失败", IntercomRecordUtil.GetIntercomStatusName(record.Status)));
                }
                areaId = record.AreaID;
                uid = record.ResponseUserID;
                deviceNo = record.DeviceNo;

                // Area parameters supply the central service URL, the app secret and the protocol
                // used for the device call.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // The room sent to the device comes from the roomId argument, not from the stored
                // record.
                ResJsonPacket callResult = CaCenterUtil.RequestIntercom(
                    centerUrl, areaParams.AppSecret, deviceNo, roomId, areaParams.Protocol, areaParams.AreaID);
                if (!callResult.Status)
                {
                    Logger.GetRoot().Error(string.Format("向设备发送对讲邀请失败【areaId={0},caller={1},deviceNo={2},roomId={3},recordId={4}】：{5}",
                        areaId, uid, deviceNo, roomId, recordId, callResult.Message));

                    // A failed call with Code 0 is mapped to ErrCode 1, so ErrCode is non-zero
                    // whenever Status is false and the clean-up below always runs for it.
                    result.ErrCode = callResult.Code == 0 ? 1 : callResult.Code;
                    result.ErrMsg = callResult.Message;
                }

                // Data2 is set even on a failed call, so the caller gets the record with the
                // status the clean-up writes into it.
                result.Data2 = record;
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("向设备发送对讲邀请时出现错误【areaId={0},caller={1},deviceNo={2},roomId={3},recordId={4}】",
                    areaId, uid, deviceNo, roomId, recordId), eError);
            }
            try
            {
                // Runs for a failed call and for an exception thrown after the record was loaded;
                // early returns inside the first try never reach here.
                if (record != null && result.ErrCode != 0)
                {
                    // Example: a record from CallDevice (RequestSource 2) gets status 5, its
                    // request 5 and its controller 1; any other source gets status 2 in memory,
                    // request 2 and controller 2. The stored record is given 5 in both cases.
                    record.Status = (record.RequestSource == 2) ? 5 : 2;
                    record.FinishDateTime = DateTime.Now;

                    IntercomRequestDao.BeginTransaction();
                    IntercomRecordDao.BeginTransaction();
                    ControllerDao.BeginTransaction();

                    IntercomRequestDao.UpdateIntercomRequest(record.RequestID, (record.RequestSource == 2) ? 5 : 2);
                    IntercomRecordDao.UpdateIntercomRecord(record.RecordID, 5);
                    // uid is the record's responder, so the controller stays tied to that user.
                    ControllerDao.UpdateIntercomStatus(areaId, deviceNo, (record.RequestSource == 2) ? 1 : 2, uid);

                    IntercomRequestDao.CommitTransaction();
                    IntercomRecordDao.CommitTransaction();
                    ControllerDao.CommitTransaction();

                    // The other terminals are sent the record's in-memory status and finish time.
                    NoticeOtherTerminal(record);
                }
            }
            catch (Exception eError)
            {
                // Failures in the clean-up are only logged; the caller still receives the result
                // of the invitation step.
                IntercomRequestDao.RollbackTransaction();
                IntercomRecordDao.RollbackTransaction();
                ControllerDao.RollbackTransaction();

                Logger.GetRoot().Error(string.Format("向设备发送对讲邀请失败后更新对讲记录时出现错误【areaId={0},caller={1},deviceNo={2},roomId={3},recordId={4}】",
                    areaId, uid, deviceNo, roomId, recordId), eError);
            }

            return result;
        }

        /// <summary>
        /// 根据相关的处理状态更新数据库中的对讲记录
        /// </summary>
        /// <param name="record">对讲记录</param>
        /// <param name="status">对讲状态：0=待应答（未定义）；1=对讲完成；2=用户忽略；3=处理中；4=设备忙；5=呼叫失败；6=超时</param>
        /// <returns>包含更新后的对讲记录</returns>
        private ResResult UpdateIntercomRecord(IntercomRecordModel record, int status)
        {
            // Central status transition: writes one status to record, request and controller under
            // the three transactions, then adjusts IntercomRequestValidator and notifies the other
            // terminals. Besides 0 to 6 it accepts 99, which is stored as 5.
            ResResult result = new ResResult();

            try
            {
                IntercomRequestDao.BeginTransaction();
                IntercomRecordDao.BeginTransaction();
                ControllerDao.BeginTransaction();

                // The model is changed before the writes, so if they fail and roll back, the
                // caller's object still carries the new status and finish time.
                record.Status = status;
                record.FinishDateTime = DateTime.Now;

                // The record stores 5 for 99 and the given status otherwise, together with the
                // record's Remark, which StopIntercom may have set.
                IntercomRecordDao.UpdateIntercomRecord(record.RecordID, (status == 99) ? 5 : status, record.Remark);

                // Request mapping: 5 becomes 5 for RequestSource 2 and 2 for any other source; 99
                // becomes 5; every other status is written as is.
                if (status == 5)
                {
                    if (record.RequestSource == 2)
                    {
                        IntercomRequestDao.UpdateIntercomRequest(record.RequestID, 5);
                    }
                    else
                    {
                        IntercomRequestDao.UpdateIntercomRequest(record.RequestID, 2);
                    }
                }
                else if (status == 99)
                {
                    IntercomRequestDao.UpdateIntercomRequest(record.RequestID, 5);
                }
                else
                {
                    IntercomRequestDao.UpdateIntercomRequest(record.RequestID, status);
                }

                // Controller mapping, with the user reset to 0: 5 gives 1 for RequestSource 2 and
                // 2 otherwise; 1, 6 and 99 give 1; any other status, such as 4, is written as is.
                if (status == 5)
                {
                    if (record.RequestSource == 2)
                    {
                        ControllerDao.UpdateIntercomStatus(record.AreaID, record.DeviceNo, 1, 0);
                    }
                    else
                    {
                        ControllerDao.UpdateIntercomStatus(record.AreaID, record.DeviceNo, 2, 0);
                    }
                }
                else if (status == 1 || status == 6 || status == 99)
                {
                    ControllerDao.UpdateIntercomStatus(record.AreaID, record.DeviceNo, 1, 0);
                }
                else
                {
                    ControllerDao.UpdateIntercomStatus(record.AreaID, record.DeviceNo, status, 0);
                }

                IntercomRequestDao.CommitTransaction();
                IntercomRecordDao.CommitTransaction();
                ControllerDao.CommitTransaction();

                // && binds tighter than ||, so the request leaves the validator for 1, 4, 6 and
                // 99, and for 5 only when RequestSource is 1. Example: status 5 with RequestSource
                // 2 keeps it registered.
                if (status == 1 || status == 4 || status == 5 && record.RequestSource == 1 || status == 6 || status == 99)
                {
                    IntercomRequestValidator.GetManager().RemoveRequest(record.RequestID);
                }
                // Status 4 puts the record under the validator's heart check and status 1 takes it
                // off; other statuses leave it as it is.
                if (status == 4)
                {
                    IntercomRequestValidator.GetManager().AddHeartCheck(record);
                }
                else if (status == 1)
                {
                    IntercomRequestValidator.GetManager().RemoveHeartCheck(record.RequestID);
                }

                // Only 1, 5 and 99 are sent to the other terminals; 4 and 6 are not.
                if (status == 1 || status == 5 || status == 99)
                {
                    NoticeOtherTerminal(record);
                }

                // Data2 carries the same object the caller passed in, now with the new status and
                // finish time.
                result.Data2 = record;
            }
            catch (Exception eError)
            {
                IntercomRequestDao.RollbackTransaction();
                IntercomRecordDao.RollbackTransaction();
                ControllerDao.RollbackTransaction();

                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新对讲记录的对讲状态时出现错误【recordId={0},status={1}】",
                    record.RecordID, status), eError);
            }

            return result;
        }
        /// <summary>
        /// 根据指定的对讲记录ID更新数据库中的对讲记录
        /// </summary>
        /// <param name="recordId">对讲记录ID</param>
        /// <param name="status">对讲状态：0=待应答（未定义）；1=对讲完成；2=用户忽略；3=处理中；4=设备忙；5=呼叫失败</param>
        /// <returns></returns>
        public ResResult UpdateIntercomRecord(long recordId, int status)
        {
            // Loads the record by ID and hands it to the private overload; that overload catches
            // its own errors, so this catch only sees failures of the load.
            ResResult result = new ResResult();

            try
            {
                IntercomRecordModel record = IntercomRecordDao.GetIntercomRecord(recordId);
                if (record == null)
                {
                    return new ResResult(1, "对讲记录不存在");
                }

                // The whole result of the private overload is returned, including its Data2 with
                // the updated record.
                result = UpdateIntercomRecord(record, status);
            }
            catch (Exception eError)
            {
                result = new ResResult(1, eError.Message);

                Logger.GetRoot().Error(string.Format("更新对讲记录的对讲状态时出现错误【recordId={0},status={1}】",
                    recordId, status), eError);
            }

            return result;
        }

        /// <summary>
        /// 接通对讲请求
        /// </summary>
        /// <param name="requestId">指定的对讲请求的ID</param>
        /// <param name="userId">请求对象的用户ID号</param>
        /// <returns></returns>
        public ResResult ConnectIntercomRequest(long requestId, int userId)
        {
            // Lets operator userId answer a pending request: the request moves to status 3 with a
            // new room, a record is added for it, the controller is tied to the user, and the
            // other terminals are notified.
            ResResult result = new ResResult();

            // DataObject 中装载 IntercomRecordModel
            IntercomRecordModel record = null;

            try
            {
                IntercomRequestModel request = IntercomRequestDao.GetIntercomRequest(requestId);
                if (request == null)
                {
                    return new ResResult(1, "接通失败，对讲请求不存在");
                }
                // Only a request in status 2 can be answered; any other status, including 3 for
                // one already answered, is refused with its status name.
                if (request.Status != 2)
                {
                    return new ResResult(1, string.Format("接通失败，对讲请求的状态为{0}[{1}]", IntercomRecordUtil.GetIntercomStatusName(request.Status), requestId));
                }

                // The user must have a terminal for the request's area and device; its name is
                // copied onto the request and so into the new record.
                IntercomAdminDeviceModel adminDevice = IntercomAdminDeviceDao.GetIntercomAdminDevice(userId, request.AreaID, request.DeviceNo);
                if (adminDevice == null)
                {
                    return new ResResult(1, "接通失败，对讲设备不存在");
                }

                // 生成对讲房间号
                SysInfoSetService serviceSysInfoSet = ObjectFactory.GetService<SysInfoSetService>();
                ResResult resRoom = serviceSysInfoSet.CreateIntercomRoomID();
                if (resRoom.ErrCode != 0)
                {
                    return resRoom;
                }
                string roomId = resRoom.ErrMsg;

                IntercomRequestDao.BeginTransaction();
                IntercomRecordDao.BeginTransaction();
                ControllerDao.BeginTransaction();

                request.DeviceName = adminDevice.DeviceName;
                request.Status = 3;
                request.ResponseUserID = userId;
                request.ResponseDateTime = DateTime.Now;
                // FinishDateTime is set to the request time, not to now; UpdateIntercomRecord
                // replaces it when the call ends through that method.
                request.FinishDateTime = request.RequestDateTime;
                request.RoomID = roomId;

                // Writes room, status 3 and responder to the request row; the other in-memory
                // changes, such as DeviceName, only reach the record added next.
                IntercomRequestDao.UpdateIntercomRequest(request.RequestID, request.RoomID, request.Status, request.ResponseUserID);

                // The record is added from the request model, so it carries the request's IDs,
                // room and responder; the new record ID comes back separately.
                long recordID = IntercomRecordDao.AddIntercomRecord(request);

                // A JSON round trip copies the request's values into an IntercomRecordModel, and
                // RecordID is then taken from the insert.
                record = ObjectFactory.JsonDeserialize<IntercomRecordModel>(ObjectFactory.JsonSerialize(request));

                record.RecordID = recordID;

                // Data2 is set before the commits, so if they throw, the result still carries this
                // record alongside ErrCode 1.
                result.Data2 = record;

                ControllerDao.UpdateIntercomStatus(request.AreaID, request.DeviceNo, 3, userId);

                IntercomRequestDao.CommitTransaction();
                IntercomRecordDao.CommitTransaction();
                ControllerDao.CommitTransaction();

                NoticeOtherTerminal(record);
            }
            catch (Exception eError)
            {
                IntercomRequestDao.RollbackTransaction();
                IntercomRecordDao.RollbackTransaction();
                ControllerDao.RollbackTransaction();

                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("接通对讲请求时出现错误【recordId={0}】",
                    requestId), eError);
            }

            return result;
        }
        /// <summary>
        /// 挂断对讲
        /// </summary>
        /// <param name="recordId">对讲记录ID</param>
        /// <returns></returns>
        public ResResult StopIntercom(long recordId)
        {
            // Delegates with a null remark, so the record's loaded Remark is written back
            // unchanged.
            return StopIntercom(recordId, null);
        }
        /// <summary>
        /// 挂断对讲
        /// </summary>
        /// <param name="recordId">对讲记录ID</param>
        /// <returns></returns>
        public ResResult StopIntercom(long recordId, string remark)
        {
            // Asks the central service to end the call, then marks the record finished through
            // UpdateIntercomRecord with status 1 whenever the record was loaded.
            ResResult result = new ResResult();
            // DataObject 中装载 IntercomRecordModel
            IntercomRecordModel record = null;

            try
            {
                record = IntercomRecordDao.GetIntercomRecord(recordId);
                if (record == null)
                {
                    return new ResResult(1, "对讲记录不存在");
                }
                // Records already in status 1, 5 or 6 are refused before any device call; other
                // statuses such as 2, 3 or 4 go on.
                if (record.Status == 1)
                {
                    return new ResResult(1, "对讲已完成");
                }
                if (record.Status == 5)
                {
                    return new ResResult(1, "对讲已呼叫失败");
                }
                if (record.Status == 6)
                {
                    return new ResResult(1, "对讲已忽略");
                }

                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(record.AreaID);
                string centerUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                ResJsonPacket callResult = CaCenterUtil.StopIntercom(
                    centerUrl, areaParams.AppSecret, record.DeviceNo, areaParams.Protocol, areaParams.AreaID);
                // A failed hang-up at the device is only a warning: ErrCode stays 0 and the record
                // is still closed below.
                if (!callResult.Status)
                {
                    Logger.GetRoot().Warn(string.Format("通知设备挂断对讲失败【areaId={0},caller={1},deviceNo={2},roomId={3},recordId={4}】：{5}",
                        record.AreaID, record.ResponseUserID, record.DeviceNo, record.RoomID, recordId, callResult.Message));
                    result.ErrMsg = "通知设备挂断对讲失败";
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("通知设备挂断对讲时出现错误【recordId={0}】",
                    recordId), eError);
            }

            try
            {
                // This block runs whenever the record was loaded, even if the device call threw,
                // so the call is closed locally when the device cannot be reached.
                if (record != null)
                {
                    if (remark != null)
                    {
                        // A null remark leaves the stored one, while an empty string replaces it.
                        record.Remark = remark;
                    }
                    // result is replaced by the transition's own result, so on success the caller
                    // sees that result rather than the message from the device step.
                    result = UpdateIntercomRecord(record, 1);
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("更新挂断的对讲记录时出现错误【recordId={0}】",
                    recordId), eError);
            }

            return result;
        }

        /// <summary>
        /// Records that one operator declines a request by adding a status 6 record for userId.
        /// Once IntercomRecordDao reports that all have declined, it also moves the request to 6,
        /// frees the controller and drops the request from the validator. These writes run without
        /// transactions.
        /// </summary>
        public ResResult IgnoreIntercomRequest(int userId, long requestId)
        {
            ResResult result = new ResResult();
            try
            {
                IntercomRequestModel request = IntercomRequestDao.GetIntercomRequest(requestId);
                if (request == null)
                {
                    return new ResResult(1, "对讲请求不存在");
                }

                // A missing terminal is tolerated here, unlike in ConnectIntercomRequest; the
                // request then keeps its own DeviceName.
                IntercomAdminDeviceModel adminDevice = IntercomAdminDeviceDao.GetIntercomAdminDevice(userId, request.AreaID, request.DeviceNo);
                if (adminDevice != null)
                {
                    request.DeviceName = adminDevice.DeviceName;
                }
                request.Status = 6;
                request.ResponseUserID = userId;
                request.ResponseDateTime = DateTime.Now;
                request.FinishDateTime = request.ResponseDateTime;

                // The decline record is built from the request through a JSON round trip, so it
                // carries the request's IDs and the responder and times set just above.
                IntercomRecordModel record = ObjectFactory.JsonDeserialize<IntercomRecordModel>(ObjectFactory.JsonSerialize(request));

                IntercomRecordDao.AddIntercomRecord(record);

                // The check runs after this user's record was added, so the current decline counts
                // toward it.
                if (IntercomRecordDao.CheckAllIgnore(requestId))
                {
                    IntercomRequestDao.UpdateIntercomRequest(request.RequestID, request.Status);
                    // The controller is set back to status 1 but tied to the user whose decline
                    // completed the set.
                    ControllerDao.UpdateIntercomStatus(request.AreaID, request.DeviceNo, 1, userId);

                    IntercomRequestValidator.GetManager().RemoveRequest(request.RequestID);
                }

                result.Data2 = record;
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("忽略对讲请求时出现错误【userId={0},requestId={1}】",
                    userId, requestId), eError);
            }

            return result;
        }

        /// <summary>
        /// Closes a request nobody answered: request to 6, controller to 1 with no user, then a
        /// status 6 record and a subscription row for each operator terminal of that device that
        /// has no such record yet.
        /// </summary>
        public ResResult AllIgnoreIntercomRequest(IntercomRequestModel request)
        {
            ResResult result = new ResResult();

            try
            {
                request.Status = 6;
                IntercomRequestDao.UpdateIntercomRequest(request.RequestID, request.Status);
                ControllerDao.UpdateIntercomStatus(request.AreaID, request.DeviceNo, 1, 0);
                {
                    List<IntercomAdminDeviceModel> listAdminDevice = IntercomAdminDeviceDao.GetIntercomAdminDeviceList(request.AreaID, request.DeviceNo);
                    // No terminals ends the method with success, after the request and controller
                    // were already updated.
                    if (listAdminDevice == null || listAdminDevice.Count == 0) return result;

                    foreach (var adminDevice in listAdminDevice)
                    {
                        // Users who already hold a record for this request and status, such as
                        // those who declined through IgnoreIntercomRequest, are skipped, so nobody
                        // gets two records.
                        if (!IntercomRecordDao.ExistsIntercomRecord(adminDevice.UserID, request.RequestID, request.Status))
                        {
                            // The same request object is reused for every terminal; the JSON round
                            // trip below snapshots it, so each record and subscription holds that
                            // terminal's name, user and times.
                            request.DeviceName = adminDevice.DeviceName;
                            request.ResponseUserID = adminDevice.UserID;
                            request.ResponseDateTime = DateTime.Now;
                            request.FinishDateTime = request.ResponseDateTime;
                            request.Remark = "所有人忽略";

                            IntercomRecordModel record = ObjectFactory.JsonDeserialize<IntercomRecordModel>(ObjectFactory.JsonSerialize(request));

                            IntercomRecordDao.AddIntercomRecord(record);

                            // The subscription is built from the record, then gets its own
                            // creation time and the terminal's user as subscriber.
                            IntercomSubscribeModel model = ObjectFactory.JsonDeserialize<IntercomSubscribeModel>(ObjectFactory.JsonSerialize(record));
                            model.CDateTime = DateTime.Now;
                            model.Subscriber = adminDevice.UserID;

                            IntercomSubscribeDao.AddIntercomSubscribe(model);
                        }
                    }
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error(string.Format("所有人忽略对讲请求时出现错误【requestId={0}】",
                    request.RequestID), eError);
            }

            return result;
        }

        #region 对讲订阅记录

        /// <summary>
        /// 消费对讲订阅记录
        /// </summary>
        /// <param name="consumeInfo">消费条件</param>
        /// <returns></returns>
        public ResResult ConsumeIntercomSubscribeRecords(IntercomConsumeModel consumeInfo)
        {
            // Returns a user's pending subscription rows and deletes them, so a later call does
            // not return the same rows; it can also refresh the validator's heart check for a call
            // in progress.
            ResResult result = new ResResult();

            try
            {
                // The heart refresh happens before the read, and only when it is asked for and
                // RequestID is positive.
                if (consumeInfo.RefreshHeart && consumeInfo.RequestID > 0)
                {
                    IntercomRequestValidator.GetManager().RefreshHeart(consumeInfo.RequestID);
                }

                var listModel = IntercomSubscribeDao.GetIntercomSubscribeList(consumeInfo.UserID);
                if (listModel != null)
                {
                    // identity collects the AutoIDs of the returned rows as a comma-separated
                    // list; for rows 12, 15 and 20 it becomes 12,15,20.
                    string identity = string.Empty;
                    // A non-null but empty list still yields an empty result.List rather than the
                    // default, and nothing is deleted.
                    result.List = new List<ResultData>();
                    foreach (var model in listModel)
                    {
                        if (identity.Length > 0) identity += ",";
                        identity += model.AutoID;
                        result.List.Add(model);
                    }
                    if (identity.Length > 0)
                    {
                        // Deletion happens after the rows were added to result.List; if it throws,
                        // the catch reports an error while the rows stay stored.
                        IntercomSubscribeDao.DeleteIntercomSubscribes(identity);
                    }
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                // A fixed message is returned instead of the exception text; the log line carries
                // the user ID, or 0 when consumeInfo is null.
                result.ErrMsg = "消费对讲订阅记录时出现错误";

                Logger.GetRoot().Error(string.Format("[{0}]消费对讲订阅记录时出现错误",
                    consumeInfo == null ? 0 : consumeInfo.UserID), eError);
            }

            return result;
        }
        /// <summary>
        /// 根据条件查询对讲订阅记录
        /// </summary>
        /// <param name="model">对讲订阅记录实体</param>
        /// <param name="queryFormat">数据库查询参数</param>
        /// <returns></returns>
        public ResResult GetIntercomSubscribeRecordList(IntercomSubscribeModel model, DBQueryFormat queryFormat = null)
        {
            ResResult result = new ResResult();
            try
            {
                // Unlike the consume method, this query leaves the subscription rows in place.
                var listResult = IntercomSubscribeDao.GetIntercomSubscribeList(model, queryFormat);
                if (listResult != null)
                {
                    if (listResult.List != null
                        && listResult.List.Count > 0)
                    {
                        result.List = new List<ResultData>(listResult.List);
                    }
                    result.RowIndex = listResult.RowIndex;
                    result.Total = listResult.Total;
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error("根据条件查询对讲订阅记录时出现错误", eError);
            }

            return result;
        }
        /// <summary>
        /// 查询某个用户的对讲订阅记录
        /// </summary>
        /// <param name="userId">指定的用户ID</param>
        /// <returns></returns>
        public ResResult GetIntercomSubscribeRecordListByUser(int userId)
        {
            ResResult result = new ResResult();
            try
            {
                // Reads the same per-user list as ConsumeIntercomSubscribeRecords without deleting
                // it; an empty list leaves result.List at its default.
                var listModel = IntercomSubscribeDao.GetIntercomSubscribeList(userId);
                if (listModel != null && listModel.Count > 0)
                {
                    result.List = new List<ResultData>(listModel);
                }
            }
            catch (Exception eError)
            {
                result.ErrCode = 1;
                result.ErrMsg = eError.Message;

                Logger.GetRoot().Error("根据条件查询对讲订阅记录时出现错误", eError);
            }

            return result;
        }

        #endregion
    }
}
