/*
 * Links stored video-controller records to face-recognition devices. Each operation resolves a
 * VideoCtrlModel, asks SDKFactory for the IFaceService matching its Vendor, and sends the device's
 * address, port, password and device ID. It then reads the returned JObject and logs the outcome.
 * Person delete and upload return -1 when no device is found, 1 on success and 0 otherwise;
 * strategy calls return bool. Strategy upload first turns detail rows into per-weekday time
 * windows. Most methods catch and log exceptions, but some argument and lookup failures are thrown
 * to the caller.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.SDK;
using tordenia.os.Pub.SDK.FaceDevice;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;


namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// 视频控制器服务实现
    /// </summary>
    public partial class VideoCtrlBusiness : VideoCtrlService
    {
        /// <summary>
        /// 视频控制器Dao层服务
        /// </summary>
        private VideoCtrlDao VideoCtrlDao
        {
            // The DAO is created on first access and then reused for every later call on this
            // instance.
            get
            {
                if (_controllerDao == null)
                {
                    _controllerDao = ObjectFactory.GetDao<VideoCtrlDao>();
                }
                return _controllerDao;
            }
        }
        /// <summary>
        /// 获取视频控制器列表
        /// </summary>
        public List<VideoCtrlModel> GetVideoCtrlList()
        {
            // Pass-through to the DAO, so any filtering or ordering of the list is decided there.
            return VideoCtrlDao.GetVideoCtrlList();
        }
        /// <summary>
        /// 获取视频控制器列表, 出门开关
        /// </summary>
        public List<VideoCtrlModel> GetOutVideoCtrlList()
        {
            // Pass-through to the DAO's exit-switch variant of the controller list.
            return VideoCtrlDao.GetOutVideoCtrlList();
        }
        /// <summary>
        /// 根据Door.OtherID获得视频控制器信息
        /// </summary>
        /// <param name="otherId">门的OtherID</param>
        public VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId)
        {
            // Returns whatever the DAO finds for the door's OtherID, which may be null. The delete
            // method below treats null as "no device".
            return VideoCtrlDao.GetVideoCtrlByDoorOtherID(otherId);
        }

        /// <summary>
        /// 根据控制器编号ControllerNo获得视频信息
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        public VideoCtrlModel GetVideoCtrlByControllerNo(string controllerNo)
        {
            // Looks up by controller number. Null from here makes the delete and unbind callers
            // report a missing device.
            return this.VideoCtrlDao.GetVideoCtrlByControllerNo(controllerNo);
        }



        /// <summary>
        /// 删除人脸设备中的人脸数据
        /// </summary>
        /// <param name="otherId">门的OtherID</param>
        /// <param name="uuid">人脸uuid</param>
        public int DeleteFaceInfoFromDevice(string otherId, string uuid, bool videoCtrl)
        {
            // Result codes: -1 no device found, 1 deleted or already absent, 0 device refused or
            // an exception was thrown.
            int result = 0;
            try
            {
                // The videoCtrl flag picks the lookup: true treats otherId as a controller number,
                // false as a door OtherID.
                VideoCtrlModel ctrl = videoCtrl ? GetVideoCtrlByControllerNo(otherId) : GetVideoCtrlByDoorOtherID(otherId);
                if (ctrl == null)
                {
                    return -1;
                }
                // The vendor string decides which SDK implementation talks to this device.
                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                var resJo = svc.DeletePerson(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, uuid);
                // A "code" of "0" means the device accepted the delete. A missing "code" raises an
                // exception that the catch below turns into result 0.
                if (resJo["code"].ToString() == "0")
                {
                    Logger.GetRoot().Info(string.Format("设备{0}注销人脸数据成功！【第三方ID={1},人脸uuid={2}】", ctrl.ControllerNo, otherId, uuid));
                    result = 1;
                }
                else if (resJo.Property("info") != null && resJo["info"]["Detail"].ToString() == "Unkonw UUID")
                {
                    Logger.GetRoot().Warn(string.Format("设备{0}注销人脸数据不存在！【第三方ID={1},人脸uuid={2}】", ctrl.ControllerNo, otherId, uuid));
                    result = 1;
                }
                else
                {
                    // Any other reply leaves result at 0 and logs the device's message.
                    Logger.GetRoot().Error(string.Format("设备{0}注销人脸数据失败！【第三方ID={1},人脸uuid={2}】{3}", ctrl.ControllerNo, otherId, uuid, resJo["message"]));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, so callers only ever see 0 for them.
                Logger.GetRoot().Error(string.Format("删除人脸设备中的人脸数据时出现错误。【第三方ID={0},人脸uuid={1}】", otherId, uuid), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除人脸设备中的人脸数据
        /// </summary>
        /// <param name="controllerNo">门禁器编号</param>
        /// <param name="uuid">人脸uuid</param>
        public int DeleteFaceInfoByControllerNo(string controllerNo, string uuid)
        {
            // Same return contract as DeleteFaceInfoFromDevice, but the device is always found by
            // controller number.
            int result = 0;
            try
            {
                VideoCtrlModel ctrl = GetVideoCtrlByControllerNo(controllerNo);
                if (ctrl == null)
                {
                    return -1;
                }
                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                var resJo = svc.DeletePerson(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, uuid);
                if (resJo["code"].ToString() == "0")
                {
                    Logger.GetRoot().Info(string.Format("设备{0}注销人脸数据成功！【控制器={1},人脸uuid={2}】", ctrl.ControllerNo, controllerNo, uuid));
                    result = 1;
                }
                else if (resJo.Property("info") != null && resJo["info"]["Detail"].ToString() == "Unkonw UUID")
                {
                    Logger.GetRoot().Warn(string.Format("设备{0}注销人脸数据不存在！【控制器={1},人脸uuid={2}】", ctrl.ControllerNo, controllerNo, uuid));
                    result = 1;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("设备{0}注销人脸数据失败！【控制器={1},人脸uuid={2}】{3}", ctrl.ControllerNo, controllerNo, uuid, resJo["message"]));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("删除人脸设备中的人脸数据时出现错误。【控制器={0},人脸uuid={1}】", controllerNo, uuid), ex);
            }
            return result;
        }

        /// <summary>
        /// 下传人脸数据到人脸设备中
        /// </summary>
        public int SaveFaceInfo(UserModel userInfo, FaceEnrollModel faceInfo, string controllerNo)
        {
            // Returns -1 when the device is missing, 1 when either add or edit succeeds, and 0
            // when both fail or an exception is thrown.
            int result = 0;
            try
            {
                // The device record comes straight from the DAO by controller number. A null
                // result is logged with the face UUID before returning -1.
                VideoCtrlModel ctrl = VideoCtrlDao.GetVideoCtrlByControllerNo(controllerNo);
                if (ctrl == null)
                {
                    Logger.GetRoot().Error(string.Format("人脸设备不存在，下传人脸数据到人脸设备中失败。【设备编号={0},人脸uuid={1}】", controllerNo, faceInfo.UUID));
                    return -1;
                }
                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                // The user's first name and identity number, the face image and its validity
                // window are all sent in one AddPerson call.
                var resJo = svc.AddPerson(1, ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID,
                    userInfo.FstName, userInfo.IdentityNo, faceInfo.FaceImgData, faceInfo.UUID, faceInfo.StartTime, faceInfo.ExpiryTime);
                if (resJo["code"].ToString() == "0")
                {
                    result = 1;
                    Logger.GetRoot().Info(string.Format("设备{0}添加人脸数据成功！【ip={1},姓名={2}】", ctrl.ControllerNo, ctrl.Address, userInfo.FstName));
                }
                else
                {
                    // If the add is rejected for any reason, the same data is sent again as an
                    // edit. This covers a person who already exists on the device, so the method
                    // works as an upsert.
                    var resJo2 = svc.EditPerson(1, ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID,
                    userInfo.FstName, userInfo.IdentityNo, faceInfo.FaceImgData, faceInfo.UUID, faceInfo.StartTime, faceInfo.ExpiryTime);

                    if (resJo2["code"].ToString() == "0")
                    {
                        result = 1;
                        Logger.GetRoot().Info(string.Format("设备{0}修改人脸数据成功！【ip={1},姓名={2}】", ctrl.ControllerNo, ctrl.Address, userInfo.FstName));
                    }
                    else
                    {
                        // Only the edit's message is logged. The add's rejection reason is not
                        // kept.
                        string err = string.Format("设备{0}修改人脸数据失败！【ip={1},姓名={2}】 {3}", ctrl.ControllerNo, ctrl.Address, userInfo.FstName, resJo2["message"]);
                        Logger.GetRoot().Error(err);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("下传人脸数据到人脸设备中时出现错误。【设备编号={0},人脸uuid={1}】", controllerNo, faceInfo.UUID), ex);
            }
            return result;
        }



        #region 下传人脸时间段策略

        /// <summary>
        /// 获取周的时间段策略列表
        /// </summary>
        private List<WeekTimeData> GetWeekTimeDataList(FaceTimeSectDModel faceAcssTimeSectD)
        {
            // Builds at most six windows, one per slot of the detail row, in slot order. Returns
            // an empty list when no slot qualifies.
            List<WeekTimeData> weekTimeDatas = new List<WeekTimeData>();
            WeekTimeData weekTimeData;
            // 第一个时间段
            if (faceAcssTimeSectD.End1.ToString("HH:mm:ss") != "00:00:00"
                && faceAcssTimeSectD.AllowType1 != null && faceAcssTimeSectD.AllowType1 == 1)
            {
                weekTimeData = new WeekTimeData();
                weekTimeData.StartTime = faceAcssTimeSectD.Start1.ToString("HH:mm:ss");
                weekTimeData.EndTime = faceAcssTimeSectD.End1.ToString("HH:mm:ss");
                weekTimeDatas.Add(weekTimeData);
            }
            // 第二个时间段
            if (faceAcssTimeSectD.End2.ToString("HH:mm:ss") != "00:00:00"
                && faceAcssTimeSectD.AllowType2 != null && faceAcssTimeSectD.AllowType2 == 1)
            {
                weekTimeData = new WeekTimeData();
                weekTimeData.StartTime = faceAcssTimeSectD.Start2.ToString("HH:mm:ss");
                weekTimeData.EndTime = faceAcssTimeSectD.End2.ToString("HH:mm:ss");
                weekTimeDatas.Add(weekTimeData);
            }
            // 第三个时间段
            if (faceAcssTimeSectD.End3.ToString("HH:mm:ss") != "00:00:00"
                && faceAcssTimeSectD.AllowType3 != null && faceAcssTimeSectD.AllowType3 == 1)
            {
                weekTimeData = new WeekTimeData();
                weekTimeData.StartTime = faceAcssTimeSectD.Start3.ToString("HH:mm:ss");
                weekTimeData.EndTime = faceAcssTimeSectD.End3.ToString("HH:mm:ss");
                weekTimeDatas.Add(weekTimeData);
            }
            // 第四个时间段
            if (faceAcssTimeSectD.End4.ToString("HH:mm:ss") != "00:00:00"
                && faceAcssTimeSectD.AllowType4 != null && faceAcssTimeSectD.AllowType4 == 1)
            {
                weekTimeData = new WeekTimeData();
                weekTimeData.StartTime = faceAcssTimeSectD.Start4.ToString("HH:mm:ss");
                weekTimeData.EndTime = faceAcssTimeSectD.End4.ToString("HH:mm:ss");
                weekTimeDatas.Add(weekTimeData);
            }
            // 第五个时间段
            if (faceAcssTimeSectD.End5.ToString("HH:mm:ss") != "00:00:00"
                && faceAcssTimeSectD.AllowType5 != null && faceAcssTimeSectD.AllowType5 == 1)
            {
                weekTimeData = new WeekTimeData();
                weekTimeData.StartTime = faceAcssTimeSectD.Start5.ToString("HH:mm:ss");
                weekTimeData.EndTime = faceAcssTimeSectD.End5.ToString("HH:mm:ss");
                weekTimeDatas.Add(weekTimeData);
            }
            // 第六个时间段
            if (faceAcssTimeSectD.End6.ToString("HH:mm:ss") != "00:00:00"
                && faceAcssTimeSectD.AllowType6 != null && faceAcssTimeSectD.AllowType6 == 1)
            {
                weekTimeData = new WeekTimeData();
                weekTimeData.StartTime = faceAcssTimeSectD.Start6.ToString("HH:mm:ss");
                weekTimeData.EndTime = faceAcssTimeSectD.End6.ToString("HH:mm:ss");
                weekTimeDatas.Add(weekTimeData);
            } 

            return weekTimeDatas;
        }

        /// <summary>
        /// 转换为人脸时间段策略列表
        /// </summary>
        private List<FaceTimeSectDModel> ConvertToFaceTimeSectDList(DateTime startTime, DateTime endTime)
        {
            // Spreads one start-to-end range over consecutive weekdays, with one row per calendar
            // day and at most seven rows.
            List<FaceTimeSectDModel> result = new List<FaceTimeSectDModel>();
            // Counts calendar-day boundaries, ignoring times of day, so a range inside one day
            // gives 0 and one row. If the end date is before the start date, the count is negative
            // and the loop makes no rows.
            int days = (endTime.Date - startTime.Date).Days;
            // Starts one below the start day because the loop increments before use. A Sunday
            // start (DayOfWeek 0) gives -1, which becomes 0 on the first pass.
            int startWeek = (int)startTime.DayOfWeek - 1;
            // Example: a Friday start and the following Monday end give days=3. The loop makes
            // four rows with WeekNo 5, 6, 0 and 1. The Friday row starts at the start time, the
            // Saturday and Sunday rows run 00:00:00–23:59:59, and the Monday row ends at the end
            // time.
            for (int i = 0; i < days + 1 && i < 7; i++)
            {
                var faceAcssTimeSectD = new FaceTimeSectDModel();
                startWeek++;
                // Marks slot 1 as allowed so that GetWeekTimeDataList will emit it. The other
                // slots stay at their defaults and are dropped.
                faceAcssTimeSectD.AllowType1 = 1;
                // Wraps past Saturday (6) to Sunday (0), matching the 0–6 WeekNo values that
                // AddFaceStrategy switches on.
                if (startWeek == 7)
                {
                    startWeek = 0;
                }
                faceAcssTimeSectD.WeekNo = startWeek;
                if (i == 0)
                {
                    faceAcssTimeSectD.Start1 = startTime;
                }
                else
                {
                    // A default DateTime formats as 00:00:00, so days after the first open at
                    // midnight.
                    faceAcssTimeSectD.Start1 = new DateTime();
                }
                // When the range spans seven or more days, i never reaches days. All seven rows
                // then end at 23:59:59 and the real end time is only carried by the strategy's
                // EndDate.
                if (i == days)
                {
                    faceAcssTimeSectD.End1 = endTime;
                }
                else
                {
                    // Only the 23:59:59 time-of-day of this value matters, because the date part
                    // is dropped when formatted.
                    faceAcssTimeSectD.End1 = new DateTime(2038, 1, 1, 23, 59, 59);
                }
                result.Add(faceAcssTimeSectD);
            }

            return result;
        }



        /// <summary>
        /// 添加人脸时间段策略
        /// </summary>
        public bool AddFaceStrategy(VideoCtrlModel ctrl, FaceAllowGroupTimeModel faceAcssAllowGroupTime)
        {
            // Returns true only when the device's info.Result says Ok. Device rejections and
            // exceptions inside the try give false.
            bool result = false;
            // This check sits outside the try, so a null group or an empty detail list throws to
            // the caller instead of being logged.
            if (faceAcssAllowGroupTime == null || faceAcssAllowGroupTime.FaceTimeSectDList == null || faceAcssAllowGroupTime.FaceTimeSectDList.Count == 0)
                throw new Exception("通行时段为空！");
            try
            {
                var faceAccessStrategy = new FaceAccessStrategy();
                faceAccessStrategy.StrategyID = faceAcssAllowGroupTime.AllowID;
                faceAccessStrategy.StrategyName = faceAcssAllowGroupTime.AllowName;
                List<FaceTimeSectDModel> weeks = null;
                // Only the first detail row is examined. When its WeekNo is 99, its Start1 and
                // End1 become both the strategy's date range and its per-day windows, and any
                // further rows are ignored.
                if (faceAcssAllowGroupTime.FaceTimeSectDList[0].WeekNo == 99)//周99为临时策略，将startTime~endTime转换为最多7天的策略
                {
                    faceAccessStrategy.StartDate = faceAcssAllowGroupTime.FaceTimeSectDList[0].Start1.ToString("yyyy-MM-ddTHH:mm:ss");
                    faceAccessStrategy.EndDate = faceAcssAllowGroupTime.FaceTimeSectDList[0].End1.ToString("yyyy-MM-ddTHH:mm:ss");
                    weeks = ConvertToFaceTimeSectDList(faceAcssAllowGroupTime.FaceTimeSectDList[0].Start1, faceAcssAllowGroupTime.FaceTimeSectDList[0].End1);
                }
                else
                {
                    // Weekly strategies are valid from now until a fixed far-future end date, and
                    // the caller's rows are used as they are.
                    faceAccessStrategy.StartDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    faceAccessStrategy.EndDate = "2038-01-01T00:00:00";
                    weeks = faceAcssAllowGroupTime.FaceTimeSectDList;
                }
                // If two rows share a WeekNo, the later one overwrites the earlier. A WeekNo
                // outside 0–6 matches no case and is silently skipped.
                foreach (var faceAcssTimeSectD in weeks)
                {
                    // 周（1：周一 … 6：周六，0：周日）
                    switch (faceAcssTimeSectD.WeekNo)
                    {
                        case 1:
                            faceAccessStrategy.Monday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                        case 2:
                            faceAccessStrategy.Tuesday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                        case 3:
                            faceAccessStrategy.Wednesday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                        case 4:
                            faceAccessStrategy.Thursday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                        case 5:
                            faceAccessStrategy.Friday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                        case 6:
                            faceAccessStrategy.Saturday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                        case 0:
                            faceAccessStrategy.Sunday = GetWeekTimeDataList(faceAcssTimeSectD);
                            break;
                    }
                }

                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                // The whole week plus the date range goes to the device in one AddStrategy call.
                var resJo = svc.AddStrategy(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, faceAccessStrategy);
                // The success text is compared without regard to case ("Ok" or "OK").
                if (resJo.Property("info") != null && string.Equals(resJo["info"]["Result"].ToString(), "Ok", StringComparison.OrdinalIgnoreCase))
                {
                    Logger.GetRoot().Info(string.Format("设备{0}添加人脸通行策略成功！【策略id={1}】", ctrl.ControllerNo, faceAcssAllowGroupTime.AllowID));
                    result = true;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("设备{0}添加人脸通行策略失败！【策略id={1}】{2}", ctrl.ControllerNo, faceAcssAllowGroupTime.AllowID, resJo["message"]));
                }
            }
            catch (Exception ex)
            {
                // The group is known to be non-null here because the null check ran before the
                // try.
                Logger.GetRoot().Error(string.Format("添加人脸设备中的人脸通行策略时出现错误。【策略id={0}】", faceAcssAllowGroupTime.AllowID), ex);
            }
            return result;
        }

        /// <summary>
        /// 添加人脸时间段策略
        /// </summary>
        public bool AddFaceStrategy(VideoCtrlModel ctrl, List<FaceAllowGroupTimeModel> faceAcssAllowGroupTimes)
        {
            // Starts true, so an empty list returns true. A null list makes the foreach throw.
            bool result = true;
            foreach (var faceAcssAllowGroupTime in faceAcssAllowGroupTimes)
            {
                // Every group is attempted even after a failure, and a single failure makes the
                // overall result false. A group that fails the argument check throws and stops the
                // loop.
                if (!AddFaceStrategy(ctrl, faceAcssAllowGroupTime))
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// 绑定人脸
        /// </summary>
        /// <param name="ctrl">人脸设备</param>
        /// <param name="personInfos">人脸与策略的绑定信息</param>
        public bool BindFaceStrategy(VideoCtrlModel ctrl, List<PersonsInfoData> personInfos)
        {
            bool result = false;
            string tmpUUID = null;
            try
            {
                // Only the first person's UUID is logged. An empty or null list throws here, and
                // the catch turns that into a logged false.
                tmpUUID = personInfos[0].PersonUUID;
                var bind = new FacePersonsBindStrategyID();
                bind.PersonsInfo = new List<PersonsInfoData>();
                bind.PersonsInfo = personInfos;

                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                var resJo = svc.BindStrategy(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, bind);
                // Success needs Result equal to "OK" in exact case, and a bindSucNum equal to the
                // number of persons sent. A partial bind, such as 2 of 3, is reported as failure.
                if (resJo.Property("info") != null && resJo["info"]["Result"].ToString() == "OK"
                && Convert.ToInt32(resJo["info"]["bindSucNum"].ToString()) == personInfos.Count)
                {
                    Logger.GetRoot().Info(string.Format("设备{0}绑定人脸通行策略成功！【人脸uuid={1}】", ctrl.ControllerNo, tmpUUID));
                    result = true;
                }
                else
                {
                    // The full device reply is logged on failure to show which count or result
                    // came back.
                    Logger.GetRoot().Error(string.Format("设备{0}绑定人脸通行策略失败！【人脸uuid={1}】{2}", ctrl.ControllerNo, tmpUUID, resJo.ToString(Newtonsoft.Json.Formatting.None)));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("绑定人脸设备中的人脸通行策略时出现错误。【人脸uuid={0}】", tmpUUID), ex);
            }
            return result;
        }

        /// <summary>
        /// 解绑人脸
        /// </summary>
        /// <param name="controllerNo">控制器编号，人脸识别在视频控制器中创建</param>
        /// <param name="personInfos">人脸与策略的绑定信息</param>
        public bool UnbindFaceStrategy(string controllerNo, List<PersonsInfoData> personInfos)
        {
            // Unlike the delete methods, which return -1, a missing device here is thrown to the
            // caller as a CAException.
            VideoCtrlModel ctrl = GetVideoCtrlByControllerNo(controllerNo);
            if (ctrl == null)
            {
                throw new CAException(1, string.Format("人脸设备[{0}]不存在", controllerNo));
            }
            return UnbindFaceStrategy(ctrl, personInfos);

        }

        /// <summary>
        /// 解绑人脸
        /// </summary>
        /// <param name="ctrl">人脸设备</param>
        /// <param name="personInfos">人脸与策略的绑定信息</param>
        public bool UnbindFaceStrategy(VideoCtrlModel ctrl, List<PersonsInfoData> personInfos)
        {
            // An empty or null list is treated as nothing to unbind and returns true without
            // contacting the device.
            if (personInfos == null || personInfos.Count == 0)
            {
                return true;
            }
            bool result = false;
            string tmpUUID = null;
            try
            {
                tmpUUID = personInfos[0].PersonUUID;
                var bind = new FacePersonsBindStrategyID();
                bind.PersonsInfo = new List<PersonsInfoData>();
                bind.PersonsInfo = personInfos;

                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                var resJo = svc.UnbindStrategy(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, bind);
                // The check mirrors BindFaceStrategy, but counts unBindSucNum. Every person sent
                // must be reported unbound.
                if (resJo.Property("info") != null && resJo["info"]["Result"].ToString() == "OK"
                && Convert.ToInt32(resJo["info"]["unBindSucNum"].ToString()) == personInfos.Count)
                {
                    Logger.GetRoot().Info(string.Format("设备{0}解绑人脸通行策略成功！【人脸uuid={1}】", ctrl.ControllerNo, tmpUUID));
                    result = true;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("设备{0}解绑人脸通行策略失败！【人脸uuid={1}】{2}", ctrl.ControllerNo, tmpUUID, resJo.ToString(Newtonsoft.Json.Formatting.None)));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("解绑人脸设备中的人脸通行策略时出现错误。【人脸uuid={0}】", tmpUUID), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除人脸通行策略
        /// </summary>
        /// <param name="ctrl">人脸设备</param>
        /// <param name="strategyIDs">策略id列表</param>
        public bool DeleteFaceStrategy(VideoCtrlModel ctrl, List<int> strategyIDs)
        {
            // Nothing to delete returns true without a device call.
            if (strategyIDs == null || strategyIDs.Count == 0)
            {
                return true;
            }
            bool result = false;
            try
            {
                IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
                var resJo = svc.DeleteStrategy(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, strategyIDs);
                // Only Result is checked. Unlike bind and unbind, the device gives no per-ID
                // success count to compare.
                if (resJo.Property("info") != null && resJo["info"]["Result"].ToString() == "OK")
                {
                    Logger.GetRoot().Info(string.Format("设备{0}删除人脸通行策略成功！【策略id={1}】",
                        ctrl.ControllerNo, string.Join(",", strategyIDs)));
                    result = true;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("设备{0}删除人脸通行策略失败！【策略id={1}】{2}", ctrl.ControllerNo, string.Join(",", strategyIDs), resJo.ToString(Newtonsoft.Json.Formatting.None)));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("删除人脸设备中的人脸通行策略时出现错误。【策略id={0}】", string.Join(",", strategyIDs)), ex);
            }
            return result;
        }
        

        /// <summary>
        /// Reads every strategy ID stored on the device. There is no try block, so SDK or parsing
        /// exceptions reach the caller.
        /// </summary>
        public List<int> GetFaceStrategyIDList(VideoCtrlModel ctrl)
        {
            List<int> result = new List<int>();
            IFaceService svc = SDKFactory.GetFaceService(ctrl.Vendor);
            var resJo = svc.GetFaceStrategyIDList(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID);
            if (resJo.Property("info") != null && resJo["info"]["Result"].ToString() == "OK")
            {
                // Trusts the device's strategyNum as the count. The loop reads that many entries
                // from strategyInfo, so a shorter array makes the indexing throw.
                var total = Convert.ToInt32(resJo["info"]["strategyNum"]);
                for (int i = 0; i < total; i++)
                {
                    result.Add(Convert.ToInt32(resJo["info"]["strategyInfo"][i]["strategyID"].ToString()));
                }
            }
            else
            {
                // Any reply without an OK result is turned into a CAException that carries the
                // device's message.
                throw new CAException(1, resJo["message"].ToString());
            }
            return result;
        }

        #endregion
    }   
}
