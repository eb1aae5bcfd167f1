/*
 * Presents device (toll booth) status and berth status through one StatusModel shape, and handles
 * the upload of alarm packages. Single-record and list queries pick the source by object type: 1
 * goes to DeviceStatusService and 6 goes to BerthStatusDao. Each result is converted with
 * StatusModel.From. The merged list queries first call CheckCondition, which sets two instance
 * flags that decide which sources are read, and then merge the results with AddTo, devices first.
 * Alarm upload collects trouble and unsent fault packages, and UpdateSendStatus later routes each
 * sent package back to the matching dao by its ObjectType.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.DeviceStatus;
using tordenia.os.Pub.MonDeviceStatus;
using tordenia.os.Util;

namespace tordenia.os.Park.Status
{
    public class StatusBusiness : StatusService
    {
        /// <summary>
        /// 设备状态类型
        /// </summary>
        private const int DeviceObjectType = 1;

        /// <summary>
        /// 泊位状态类型
        /// </summary>
        private const int BerthObjectType = 6;

        /// <summary>
        /// 设备状态服务
        /// </summary>
        private DeviceStatusService _deviceStatusService;

        /// <summary>
        /// Each dependency property works the same way: it asks ObjectFactory for the instance on
        /// first access, keeps it in its backing field, and reuses it on later calls.
        /// </summary>
        private DeviceStatusService DeviceStatusService
        {
            get
            {
                if (_deviceStatusService == null)
                {
                    _deviceStatusService = ObjectFactory.GetService<DeviceStatusService>();
                }
                return _deviceStatusService;
            }
        }

        /// <summary>
        /// 泊位状态dao
        /// </summary>
        private BerthStatusDao _berthStatusDao;

        private BerthStatusDao BerthStatusDao
        {
            get
            {
                if (_berthStatusDao == null)
                {
                    _berthStatusDao = ObjectFactory.GetDao<BerthStatusDao>();
                }
                return _berthStatusDao;
            }
        }

        /// <summary>
        /// 系统状态dao
        /// </summary>
        private SysStatusDao _sysStatusDao;

        private SysStatusDao SysStatusDao
        {
            get
            {
                if (_sysStatusDao == null)
                {
                    _sysStatusDao = ObjectFactory.GetDao<SysStatusDao>();
                }
                return _sysStatusDao;
            }
        }

        /// <summary>
        /// Used only by the alarm methods, to read channel trouble packages and to update their
        /// upload flag.
        /// </summary>
        private DeviceStatusDao _deviceStatusDao;

        private DeviceStatusDao DeviceStatusDao
        {
            get
            {
                if (_deviceStatusDao == null)
                {
                    _deviceStatusDao = ObjectFactory.GetDao<DeviceStatusDao>();
                }
                return _deviceStatusDao;
            }
        }

        /// <summary>
        /// Used only by the alarm methods, to read unsent fault packages and to update the send
        /// status of berth-type packages.
        /// </summary>
        private ParkLotStatusDao _parkLotStatusDao;

        private ParkLotStatusDao ParkLotStatusDao
        {
            get
            {
                if (_parkLotStatusDao == null)
                {
                    _parkLotStatusDao = ObjectFactory.GetDao<ParkLotStatusDao>();
                }
                return _parkLotStatusDao;
            }
        }

        /// <summary>
        /// 通过序号获取状态信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public StatusModel GetStatusByID(int type, long seqNo)
        {
            StatusModel statusModel = null;
            // Dispatch on the type constant, for example type 6 with seqNo 42 reads
            // BerthStatusDao.GetStatusByID(42). Any type other than 1 or 6 queries nothing and
            // returns null.
            switch (type)
            {
                case DeviceObjectType: //收费亭
                    MonDeviceStatusModel chargeStatus = DeviceStatusService.GetStatusByID(seqNo);
                    statusModel = StatusModel.From(chargeStatus);
                    break;
                case BerthObjectType: //泊位
                    BerthStatusModel berthManStatus = BerthStatusDao.GetStatusByID(seqNo);
                    statusModel = StatusModel.From(berthManStatus);
                    break;
                default:
                    break;
            }
            return statusModel;
        }

        /// <summary>
        /// 通过对象编号获取状态信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="objectID"></param>
        /// <returns></returns>
        public StatusModel GetCurrentStatusByObjectID(int type, string objectID)
        {
            StatusModel statusModel = null;
            // Same dispatch as GetStatusByID, but the key is an object number: a device number for
            // type 1 and a berth number for type 6.
            switch (type)
            {
                case DeviceObjectType: //收费亭
                    MonDeviceStatusModel deviceStatus =
                                         DeviceStatusService.GetCurrentStatusByDevNo(objectID);
                    statusModel = StatusModel.From(deviceStatus);
                    break;
                case BerthObjectType: //泊位
                    BerthStatusModel berthStatus =
                                         BerthStatusDao.GetCurrentStatusByBerthNo(objectID);
                    statusModel = StatusModel.From(berthStatus);
                    break;
                default:
                    break;
            }
            return statusModel;
        }

        /// <summary>
        /// Per-call state: CheckCondition overwrites both flags at the start of every merged list
        /// query, and the query reads them right after, so their values carry no meaning between
        /// calls.
        /// </summary>
        private bool _checkDevice = false;
        private bool _checkBerth = false;

        /// <summary>
        /// 获取当前状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<StatusModel> GetCurrentStatusList(StatusConditionModel condition)
        {
            var allStatus = new List<StatusModel>();
            List<MonDeviceStatusModel> deviceStatusList = null;
            List<BerthStatusModel> berthStatusList = null;
            // Must run before the flag checks below, because a stale flag from an earlier call
            // would query the wrong sources.
            CheckCondition(condition);

            if (_checkDevice)
            {
                // A null condition is passed on as null rather than converted; otherwise it is
                // translated into the device-specific condition model.
                deviceStatusList = DeviceStatusService.GetCurrentStatusList(
                    condition == null ? null : condition.ToMonDeviceStatusConditionModel());
            }
            if (_checkBerth)
            {
                berthStatusList = BerthStatusDao.GetCurrentStatusList(condition == null ? null : condition.ToBerthStatusConditionModel());
            }
            // A source that was skipped stays null and AddTo ignores it, so when neither flag is
            // set the method returns an empty list, not null.
            AddTo(deviceStatusList, allStatus);
            AddTo(berthStatusList, allStatus);
            return allStatus;
        }

        /// <summary>
        /// 获取在此之后的设备状态列表
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<StatusModel> GetHistoryStatusListAfter(DateTime date)
        {
            // An empty date returns null, unlike the other merged queries, which return a list.
            // Otherwise both sources are always read, because no condition is applied.
            if (DateUtil.IsEmpty(date))
            {
                return null;
            }
            var allStatus = new List<StatusModel>();
            List<MonDeviceStatusModel> devices =
                DeviceStatusService.GetHistoryStatusListAfter(date);
            List<BerthStatusModel> berthManStatusList =
                BerthStatusDao.GetHistoryStatusListAfter(date);
            AddTo(devices, allStatus);
            AddTo(berthManStatusList, allStatus);
            return allStatus;
        }

        /// <summary>
        /// 获取状态列表
        /// </summary>
        /// <returns></returns>
        public List<StatusModel> GetHistoryStatusList(StatusConditionModel condition)
        {
            var allStatus = new List<StatusModel>();
            List<MonDeviceStatusModel> deviceStatusList = null;
            List<BerthStatusModel> berthStatusList = null;
            // Uses the same source selection as GetCurrentStatusList, so the same condition picks
            // the same sources for history as for current status.
            CheckCondition(condition);

            if (_checkDevice)
            {
                deviceStatusList = DeviceStatusService.GetHistoryStatusList(
                    condition == null ? null : condition.ToMonDeviceStatusConditionModel());
            }
            if (_checkBerth)
            {
                berthStatusList = BerthStatusDao.GetHistoryStatusList(condition == null ? null : condition.ToBerthStatusConditionModel());
            }
            AddTo(deviceStatusList, allStatus);
            AddTo(berthStatusList, allStatus);

            return allStatus;
        }

        /// <summary>
        /// 通过序列编号获取设备状态
        /// </summary>
        /// <param name="seqNo">序列编号</param>
        /// <returns>设备状态</returns>
        public MonDeviceStatusModel GetDeviceStatusByID(long seqNo)
        {
            // This and the following typed methods call one source directly and return its own
            // model, with no StatusModel conversion and no CheckCondition filtering.
            return DeviceStatusService.GetStatusByID(seqNo);
        }

        /// <summary>
        /// 根据设备编号获取设备的当前状态状态
        /// </summary>
        /// <param name="devNo"></param>
        /// <returns></returns>
        public MonDeviceStatusModel GetCurrentDeviceStatusByDevNo(string devNo)
        {
            return DeviceStatusService.GetCurrentStatusByDevNo(devNo);
        }

        /// <summary>
        /// 获取设备的当前状态状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<MonDeviceStatusModel> GetCurrentDeviceStatusList(MonDeviceStatusConditionModel condition)
        {
            return DeviceStatusService.GetCurrentStatusList(condition);
        }

        /// <summary>
        /// 获取历史状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<MonDeviceStatusModel> GetHistoryDeviceStatusList(MonDeviceStatusConditionModel condition)
        {
            return DeviceStatusService.GetHistoryStatusList(condition);
        }

        /// <summary>
        /// 通过序号获取泊位的状态
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public BerthStatusModel GetBerthStatusByID(long seqNo)
        {
            return BerthStatusDao.GetStatusByID(seqNo);
        }

        /// <summary>
        /// 通过泊位编号获取泊位的当前状态
        /// </summary>
        /// <param name="berthNo"></param>
        /// <returns></returns>
        public BerthStatusModel GetCurrentBerthStatusByBerthNo(string berthNo)
        {
            return BerthStatusDao.GetCurrentStatusByBerthNo(berthNo);
        }

        /// <summary>
        /// 获取当前泊位状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<BerthStatusModel> GetCurrentBerthStatusList(BerthStatusConditionModel condition)
        {
            return BerthStatusDao.GetCurrentStatusList(condition);
        }

        /// <summary>
        /// 获取泊位的历史状态列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<BerthStatusModel> GetHistoryBerthStatusList(BerthStatusConditionModel condition)
        {
            return BerthStatusDao.GetHistoryStatusList(condition);
        }

        #region 系统状态

        /// <summary>
        /// 获取系统状态列表
        /// </summary>
        /// <returns></returns>
        public List<SysStatusModel> GetSysStatusList()
        {
            // Read straight from SysStatusDao; system status never appears in the merged
            // StatusModel lists.
            return SysStatusDao.GetSysStatusList();
        }

        #endregion 系统状态

        /// <summary>
        /// Appends each source item in order after whatever dests already holds, converting it with
        /// StatusModel.From. A null source adds nothing.
        /// </summary>
        private void AddTo(List<MonDeviceStatusModel> sources, List<StatusModel> dests)
        {
            if (sources != null)
            {
                foreach (MonDeviceStatusModel status in sources)
                {
                    dests.Add(StatusModel.From(status));
                }
            }
        }

        private void AddTo(List<BerthStatusModel> sources, List<StatusModel> dests)
        {
            if (sources != null)
            {
                foreach (BerthStatusModel status in sources)
                {
                    dests.Add(StatusModel.From(status));
                }
            }
        }

        /// <summary>
        /// Decides the sources in order of precedence. A null condition, or one with neither Types
        /// nor a positive ObjectType, selects both sources. When Types is set, it decides and
        /// ObjectType is ignored. Otherwise ObjectType selects one source. A final rule can still
        /// clear the berth flag.
        /// </summary>
        private void CheckCondition(StatusConditionModel condition)
        {
            _checkDevice = false;
            _checkBerth = false;
            if (condition == null // 没有查询条件
                || (String.IsNullOrEmpty(condition.Types) && condition.ObjectType <= 0)) // 没有限制状态类型
            {
                _checkDevice = true;
                _checkBerth = true;
            }
            else if (!String.IsNullOrEmpty(condition.Types))
            {
                // A comma is appended so that the last entry also matches the pattern "N,". For
                // example, "1,6" becomes "1,6,", and both "1," and "6," are found, so both flags
                // are set. "6" becomes "6,", so only the berth flag is set.
                string types = condition.Types + ",";
                _checkDevice = types.IndexOf(DeviceObjectType + ",") >= 0; // 通道
                _checkBerth = types.IndexOf(BerthObjectType + ",") >= 0; // 泊位
            }
            else if (condition.ObjectType > 0)
            {
                // An ObjectType other than ParkController or Berth leaves both flags false, so the
                // result is an empty list.
                switch (condition.ObjectType)
                {
                    case (int)MonDeviceType.ParkController:
                        _checkDevice = true;
                        break;
                    case (int)MonDeviceType.Berth:
                        _checkBerth = true;
                        break;
                    default:
                        break;
                }
            }

            // 当查询条件有设备才有的条件时，只能查设备
            if (condition != null
                && (!String.IsNullOrEmpty(condition.Description)
                    || !String.IsNullOrEmpty(condition.Reason)
                    || !String.IsNullOrEmpty(condition.Levels)
                    || !DateUtil.IsEmpty(condition.OperDateStart)
                    || !DateUtil.IsEmpty(condition.OperDateEnd)
                    || !String.IsNullOrEmpty(condition.OperStatuses)
                    || condition.OperID > 0
                    || !String.IsNullOrEmpty(condition.Remark)))
            {
                // This runs after the type selection, so it can only narrow it. For example, Types
                // "6" with Reason set first selects berths only and then clears that flag, so both
                // flags are false and the result is an empty list.
                _checkBerth = false;
            }
        }

        /// <summary>
        /// 查询需要上传的告警包
        /// </summary>
        /// <returns></returns>
        public List<Package> GetUploadAlarmData()
        {
            //通道断网告警
            var allAlarm = DeviceStatusDao.GetTroubleList();

            //设备状态告警
            var faultAlarms = ParkLotStatusDao.GetList(DataSendStatus.Unsend);

            // Merging rules: if both lists exist, the fault alarms are appended to the trouble
            // list returned by the dao. If only the fault list exists, it is returned alone. If
            // only the trouble list exists, it is returned unchanged. If both are null, the result
            // is null.
            if (allAlarm != null && faultAlarms != null)
            {
                allAlarm.AddRange(faultAlarms);
            }
            else if (faultAlarms != null)
            {
                allAlarm = faultAlarms;
            }
            return allAlarm;
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="sendStatus"></param>
        /// <returns></returns>
        public int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus)
        {
            int count = 0;
            if (packages != null)
            {
                // The foreach casts each Package to AlarmUploadReqPackage, so an element of any
                // other type throws InvalidCastException. A null list returns 0.
                foreach (AlarmUploadReqPackage package in packages)
                {
                    // The total is the sum of the counts returned by each per-package update.
                    count += this.UpdateSendStatus(package, sendStatus);
                }
            }
            return count;
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="package"></param>
        /// <param name="sendStatus"></param>
        /// <returns></returns>
        public int UpdateSendStatus(AlarmUploadReqPackage package, DataSendStatus sendStatus)
        {
            int count = 0;
            // Routes by the package's ObjectType: Berth packages go to
            // ParkLotStatusDao.UpdateSendStatus and ParkController packages go to
            // DeviceStatusDao.UpdateFlag, so each package is updated through the dao for its type.
            switch ((MonDeviceType)package.ObjectType)
            {
                case MonDeviceType.Berth:
                    count += ParkLotStatusDao.UpdateSendStatus(package, sendStatus);
                    break;
                case MonDeviceType.ParkController:
                    count += DeviceStatusDao.UpdateFlag(package, sendStatus);
                    break;
                default:
                    // Any other type throws. In the list overload this stops the loop partway,
                    // after earlier packages have already been updated, and the partial count is
                    // not returned.
                    throw new ArgumentOutOfRangeException();
            }
            return count;
        }
    }
}
