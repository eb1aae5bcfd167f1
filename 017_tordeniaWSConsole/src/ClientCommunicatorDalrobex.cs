/*
 * Keeps local copies of staff, shift, leave and exit-exemption records in step with an outside
 * source and turns them into time windows in which each employee may pass the exit face devices.
 * StartProcess launches one polling thread per data kind plus, when enabled, a download thread,
 * then hands over to either the inherited start routine or StartCatoneProcess. Each sync thread
 * sets its own completion flag after a successful or empty read, and the download thread polls
 * those four flags and starts no download while any of them is false. The download builds a
 * RightInfo per person and then adds, re-sends, updates or deletes that person's allow-group
 * records in the database and on the exit devices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Park.Dalrobex;
using tordenia.os.Util;
using tordenia.os.Util.Base;
using tordenia.os.Custom.Dalrobex;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.User;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util.CaCenter;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 进厂车辆地磅：考勤数据采集
    /// </summary>
    class ClientCommunicatorDalrobex : ClientCommunicatorLormetro
    {
        /// <summary>
        /// Shared by the logging helpers at the end of the class; debug output in
        /// DownloadFaceRightDetail also goes straight to it.
        /// </summary>
        private static readonly log4net.ILog Log = Logger.GetRoot();

        /// <summary>
        /// 线程集合
        /// </summary>
        private List<Thread> threadList = new List<Thread>();

        /// <summary>
        /// 人员数据是否已完成读取
        /// </summary>
        private bool _hasPersonInfoSync = false;

        /// <summary>
        /// 班次数据是否已完成读取
        /// </summary>
        private bool _hasClassInfoSync = false;

        /// <summary>
        /// 请假数据是否已完成读取
        /// </summary>
        private bool _hasLeaveInfoSync = false;

        /// <summary>
        /// 免单出厂数据是否已完成读取
        /// </summary>
        private bool _hasFreeOutInfoSync = false;

        /// <summary>
        /// 进厂车辆地磅构造
        /// </summary>
        /// <param name="ip">地磅ip</param>
        /// <param name="port">地磅端口</param>
        public ClientCommunicatorDalrobex(string ip, int port) : base(ip, port) { }

        /// <summary>
        /// 所有线程、同步开始
        /// </summary>
        protected override void StartProcess()
        {
            // 员工基本信息同步
            var personInfoSyncThread = new Thread(PersonInfoSync);
            // The thread runs its loop until Status becomes Destroy; the order of the four sync
            // threads does not matter, because the download thread checks all four flags.
            personInfoSyncThread.Start();
            personInfoSyncThread.IsBackground = true;
            threadList.Add(personInfoSyncThread);

            // 员工排班信息同步
            var classInfoSyncThread = new Thread(ClassInfoSync);
            classInfoSyncThread.Start();
            classInfoSyncThread.IsBackground = true;
            threadList.Add(classInfoSyncThread);

            // 员工请假信息同步
            var leaveInfoSyncThread = new Thread(LeaveInfoSync);
            leaveInfoSyncThread.Start();
            leaveInfoSyncThread.IsBackground = true;
            threadList.Add(leaveInfoSyncThread);

            // 员工免单出厂信息同步
            var freeOutInfoSyncThread = new Thread(FreeOutInfoSync);
            freeOutInfoSyncThread.Start();
            freeOutInfoSyncThread.IsBackground = true;
            threadList.Add(freeOutInfoSyncThread);

            // 考勤时间段的通行权限下传，在人员数据、班次数据、请假数据、免单出厂数据完成读取以后启动
            if (DalrobexConfig.EnableDownloadFaceRight)
            {
                // Started at once, but its loop sleeps in 500 ms steps until all four sync flags
                // are true, so the first download uses data from a completed read of every source.
                var downloadFaceRightThread = new Thread(DownloadFaceRight);
                downloadFaceRightThread.Start();
                downloadFaceRightThread.IsBackground = true;
                threadList.Add(downloadFaceRightThread);
            }

            // Exactly one of the two follow-on start routines runs, chosen by the config flag.
            if (Config.EnableSyncLormetro)
            {
                base.StartProcess();
            }
            else
            {
                StartCatoneProcess();
            }
        }

        #region 数据同步

        /// <summary>
        /// 人员数据的同步（全量更新）
        /// </summary>
        private void PersonInfoSync()
        {
            // The interval is given in seconds; for example SyncInterval 60 gives 60000 ms, waited
            // in 300 slices of 200 ms.
            var sleepTime = DalrobexConfig.SyncInterval * 1000;
            var currentSleepTime = 0;
            // The first pass skips the wait so data is read at once on start-up.
            var firstSync = true;

            var dalrobexService = ObjectFactory.GetService<DalrobexService>();
            var userService = ObjectFactory.GetService<UserService>();
            var faceService = ObjectFactory.GetService<FaceService>();

            while (Status != CommunicatorStatus.Destroy)
            {
                // Sleeping in 200 ms slices instead of one long sleep lets the thread see Destroy
                // within about 200 ms.
                while (firstSync == false && Status != CommunicatorStatus.Destroy && currentSleepTime < sleepTime)
                {
                    Thread.Sleep(200);
                    currentSleepTime += 200;
                }

                if (Status == CommunicatorStatus.Destroy)
                {
                    break;
                }

                // The counter is reset before the next wait; without it every later pass would run
                // at once with no pause.
                currentSleepTime = 0;
                firstSync = false;

                try
                {
                    // Reads the full person set from the source; with no rows the flag is still
                    // set and nothing is saved or deleted, so existing local data stays as it was.
                    var personInfos = DalrobexUtil.NpgSqlSavePersonInfo();
                    if (personInfos.Any() == false)
                    {
                        _hasPersonInfoSync = true;
                        continue;
                    }

                    // 保存人员信息
                    dalrobexService.SavePersonInfos(personInfos);

                    // 处理离职人员
                    var quitPersons = dalrobexService.GetQuitPersonInfos();
                    // Each person the service reports as having quit gets the face delete and then
                    // the cardholder delete, checking Destroy before each one.
                    foreach (var quitPerson in quitPersons)
                    {
                        if (Status == CommunicatorStatus.Destroy)
                        {
                            break;
                        }

                        // A person with no face enroll or a blank UUID has nothing to delete on
                        // the devices and is skipped; the cardholder record is left as it is too.
                        var faceEnroll = faceService.GetFaceEnroll(quitPerson.UserNo);
                        if (null == faceEnroll || string.IsNullOrWhiteSpace(faceEnroll.UUID))
                        {
                            continue;
                        }

                        // 删除人脸库和设备中的离职人员人脸信息
                        var responseJson = CaCenterUtil.FaceDelete(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, faceEnroll.UUID, 1, 0, 0);
                        // The cardholder is deleted only after the face delete reports success, so
                        // a failed delete leaves both face and cardholder data in place.
                        if (!responseJson.Status)
                        {
                            WriteError($"无法删除离职人员的数据库和设备中的人脸信息：工号={quitPerson.JobNo}，姓名={quitPerson.Name}，人脸UUID={faceEnroll.UUID}，离职时间={quitPerson.QuitTime}，编号={quitPerson.UserNo}");
                            continue;
                        }

                        // 删除持卡人
                        userService.DeleteByUserNo(quitPerson.UserNo);

                        WriteInfo($"已删除离职人员的持卡人信息以及数据库和设备中的人脸信息：工号={quitPerson.JobNo}，姓名={quitPerson.Name}，人脸UUID={faceEnroll.UUID}，离职时间={quitPerson.QuitTime}，编号={quitPerson.UserNo}");
                    }

                    // Reached only when the save and the quit loop ran without an exception; an
                    // exception skips this and the flag keeps its old value.
                    _hasPersonInfoSync = true;
                }

                catch (Exception ex)
                {
                    // Exceptions are logged and the loop goes on to the next interval, so one
                    // failed read does not end the thread.
                    WriteError("同步蓝海实业员工基本信息发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 班次数据的同步（全量更新）
        /// </summary>
        private void ClassInfoSync()
        {
            // Same wait-and-poll shape as PersonInfoSync, using the same SyncInterval.
            var sleepTime = DalrobexConfig.SyncInterval * 1000;
            var currentSleepTime = 0;
            var firstSync = true;

            var dalrobexService = ObjectFactory.GetService<DalrobexService>();

            while (Status != CommunicatorStatus.Destroy)
            {
                while (firstSync == false && Status != CommunicatorStatus.Destroy && currentSleepTime < sleepTime)
                {
                    Thread.Sleep(200);
                    currentSleepTime += 200;
                }

                if (Status == CommunicatorStatus.Destroy)
                {
                    // Returning here has the same effect as break in PersonInfoSync: the thread
                    // ends.
                    return;
                }

                currentSleepTime = 0;
                firstSync = false;

                try
                {
                    // An empty read sets the flag and keeps the present shift table, instead of
                    // clearing it.
                    var classInfos = DalrobexUtil.NpgSqlSaveClassInfo();
                    if (classInfos.Any() == false)
                    {
                        _hasClassInfoSync = true;
                        continue;
                    }

                    // 全量删除和更新班次表
                    dalrobexService.DeleteInvalidClassInfos();
                    // The service first removes the rows it treats as invalid and then saves the
                    // fresh set; the order is kept so the newly saved rows are not removed.
                    dalrobexService.SaveClassInfos(classInfos);
                    _hasClassInfoSync = true;
                }
                catch (Exception ex)
                {
                    WriteError("同步蓝海实业员工排班数据发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 请假数据的同步（全量更新）
        /// </summary>
        private void LeaveInfoSync()
        {
            // Same polling shape as the other sync threads.
            var sleepTime = DalrobexConfig.SyncInterval * 1000;
            var currentSleepTime = 0;
            var firstSync = true;

            var dalrobexService = ObjectFactory.GetService<DalrobexService>();

            while (Status != CommunicatorStatus.Destroy)
            {
                while (firstSync == false && Status != CommunicatorStatus.Destroy && currentSleepTime < sleepTime)
                {
                    Thread.Sleep(200);
                    currentSleepTime += 200;
                }

                if (Status == CommunicatorStatus.Destroy)
                {
                    return;
                }

                currentSleepTime = 0;
                firstSync = false;

                try
                {
                    // An empty read counts as done, so the download thread is not held up by a
                    // source with no leave records.
                    var leaveInfos = DalrobexUtil.NpgSqlSaveLeaveInfo();
                    if (leaveInfos.Any() == false)
                    {
                        _hasLeaveInfoSync = true;
                        continue;
                    }

                    // 全量删除和更新请假表
                    dalrobexService.DeleteInvalidLeaveInfos();
                    // Delete of invalid leave rows comes before the save, as with the shift data.
                    dalrobexService.SaveLeaveInfos(leaveInfos);
                    _hasLeaveInfoSync = true;
                }
                catch (Exception ex)
                {
                    WriteError("同步蓝海实业员工请假数据发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 免单出厂数据的同步（全量更新）
        /// </summary>
        private void FreeOutInfoSync()
        {
            // Same polling shape and interval as the other sync threads.
            var sleepTime = DalrobexConfig.SyncInterval * 1000;
            var currentSleepTime = 0;
            var firstSync = true;

            var dalrobexService = ObjectFactory.GetService<DalrobexService>();

            while (Status != CommunicatorStatus.Destroy)
            {
                while (firstSync == false && Status != CommunicatorStatus.Destroy && currentSleepTime < sleepTime)
                {
                    Thread.Sleep(200);
                    currentSleepTime += 200;
                }

                if (Status == CommunicatorStatus.Destroy)
                {
                    break;
                }

                currentSleepTime = 0;
                firstSync = false;

                try
                {
                    // With no rows the flag is set and the stored exemptions are left as they are.
                    var freeOutInfos = DalrobexUtil.NpgSqlSaveFreeOutInfo();
                    if (freeOutInfos.Any() == false)
                    {
                        _hasFreeOutInfoSync = true;
                        continue;
                    }

                    // 处理过期的免单出厂信息（在数据库和人脸设备中都同时得到删除）
                    dalrobexService.DeleteInvalidFreeOutInfos();

                    // 同步免单出厂需要变更时间的员工通行权限
                    var validFaceFreeOutInfos = dalrobexService.GetValidFaceFreeOutInfos();
                    // Collects Ids of stored exemptions that the fresh read no longer contains;
                    // for example stored Ids 1,2,3 and fresh Ids 2,3 give a delete list of 1.
                    var delFreeOutInfoIds = new List<int>();
                    if (null != validFaceFreeOutInfos)
                    {
                        foreach (var freeOutInfo in validFaceFreeOutInfos)
                        {
                            // A linear scan of the fresh list for each stored record, so the cost
                            // grows with the product of the two list sizes.
                            if (freeOutInfos.Any(a => a.Id == freeOutInfo.Id) == false)
                            {
                                delFreeOutInfoIds.Add(freeOutInfo.Id);
                            }
                        }
                    }

                    // Deletes the vanished exemptions before the save, so the save only adds or
                    // refreshes records the source still has.
                    dalrobexService.DeleteFreeOutInfos(delFreeOutInfoIds);

                    // 同步免单出厂
                    dalrobexService.SaveFreeOutInfos(freeOutInfos);
                    _hasFreeOutInfoSync = true;
                }
                catch (Exception ex)
                {
                    WriteError("同步蓝海实业员工免单出厂数据发生异常", ex);
                }
            }
        }
        #endregion

        #region 考勤时间段的通行权限下传

        /// <summary>
        /// 把其它时间范围合并到时间范围内，时间段之间有交集或重复的地方会被合并后的时间段替换
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="timeRanges">要合并的时间段</param>
        private void CombineTimeRanges(DateTime startTime, DateTime endTime, List<TimeRange> timeRanges)
        {
            // Walks the ranges from last to first, so the list is expected in ascending order
            // without overlaps, as GetClassTimeRanges builds it; each branch either places the new
            // range and breaks or moves left to the earlier neighbour.
            for (var i = timeRanges.Count - 1; i >= 0; i--)
            {
                // The new range ends after this one, so it either lies fully to its right,
                // overlaps its end or covers it.
                if (endTime > timeRanges[i].EndTime)
                {
                    // Example: ranges 00:00–07:59 and 17:00–end of list, new range after the last
                    // end, so it is appended.
                    if (startTime > timeRanges[i].EndTime)
                    {
                        // 1)没有任何交集
                        timeRanges.Add(new TimeRange(startTime, endTime));
                        break;
                    }

                    // Start inside this range and end beyond it: only the end grows, e.g.
                    // 08:00–12:00 plus 10:00–14:00 gives 08:00–14:00.
                    if (startTime >= timeRanges[i].StartTime)
                    {
                        // 2)左交，start1(s)< start2(e) && start1(s)>= start2(s)
                        timeRanges[i].EndTime = endTime;
                        break;
                    }

                    // The new range covers this one and does not reach the previous one, so this
                    // entry is overwritten with the new bounds.
                    if (i - 1 < 0 || startTime > timeRanges[i - 1].EndTime)
                    {
                        // 4)第一个或与前一个之间没有任何交集
                        timeRanges[i].StartTime = startTime;
                        timeRanges[i].EndTime = endTime;
                        break;
                    }
                    else
                    {
                        // 5)第一个或与前一个之间有交集，删除第二个
                        timeRanges.RemoveAt(i);
                    }
                }

                else if (endTime >= timeRanges[i].StartTime)
                {
                    // The new range lies fully inside this one, so nothing changes.
                    if (startTime >= timeRanges[i].StartTime)
                    {
                        // 3)右交，end1(e)>=start2(s) && end1(e)<end2(e)
                        break;
                    }

                    // Only the start moves left when the new range does not reach the previous
                    // entry, e.g. 12:00–17:00 plus 10:00–13:00 gives 10:00–17:00.
                    if (i - 1 < 0 || startTime > timeRanges[i - 1].EndTime)
                    {
                        timeRanges[i].StartTime = startTime;
                        break;
                    }
                    else
                    {
                        // The new range spans from the previous entry into this one; it takes this
                        // entry's end, the entry is removed, and the merge goes on with the
                        // previous entry.
                        endTime = timeRanges[i].EndTime;
                        timeRanges.RemoveAt(i);
                        continue;
                    }
                }

                else if (endTime < timeRanges[i].StartTime)
                {
                    // The new range lies wholly before this one; it is inserted here if it also
                    // clears the previous entry, for example 10:00–12:00 between 00:00–07:59 and
                    // 17:00 onward.
                    if (i - 1 < 0 || startTime > timeRanges[i - 1].EndTime)
                    {
                        timeRanges.Insert(i, new TimeRange(startTime, endTime));
                        break;
                    }

                    // Otherwise the previous entry is tried; if the loop runs out without a break,
                    // the list is left unchanged.
                    continue;
                }
            }
        }

        /// <summary>
        /// 获取班次时间段（合并重复的时间段）
        /// </summary>
        /// <param name="classInfos">班次信息</param>
        /// <returns></returns>
        private List<TimeRange> GetClassTimeRanges(List<ClassInfo> classInfos)
        {
            // Merges the ranges of all of a person's shifts, dropping only exact duplicates, so
            // overlapping but unequal ranges can both remain.
            var timeRanges = new List<TimeRange>();

            foreach (var classInfo in classInfos)
            {
                var theClassTimeRanges = GetClassTimeRanges(classInfo);
                foreach (var timeRange in theClassTimeRanges)
                {
                    if (timeRanges.Exists(a => a.StartTime == timeRange.StartTime && a.EndTime == timeRange.EndTime) == false)
                    {
                        timeRanges.Add(timeRange);
                    }
                }
            }

            return timeRanges;
        }

        /// <summary>
        /// 获取处理早退之后的结束时间
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        private DateTime GetTimeForLeaveEarly(DateTime endTime)
        {
            // The end is moved earlier only when it matches the configured clock time exactly; for
            // example TimePointForLeaveEarly "17:00:00" and TimeForLeaveEarly 10 turn 17:00:00
            // into 16:50:00, and 17:00:01 stays as it is.
            if (DalrobexConfig.EnableLeaveEarly)
            {
                if (endTime.ToString("HH:mm:ss") == DalrobexConfig.TimePointForLeaveEarly)
                {
                    endTime = endTime.AddMinutes(-DalrobexConfig.TimeForLeaveEarly);
                }
            }
            return endTime;
        }

        /// <summary>
        /// 获取班次时间段
        /// </summary>
        /// <param name="classInfo">班次信息</param>
        /// <returns></returns>
        private List<TimeRange> GetClassTimeRanges(ClassInfo classInfo)
        {
            // Builds the time ranges in which the person may pass, that is the time outside the
            // shift's one or two work segments, counted from now and running to 2038-01-01.
            var timeRanges = new List<TimeRange>();

            var startTime = DateUtil.FromLong(classInfo.StartTime);
            var endTime = GetTimeForLeaveEarly(DateUtil.FromLong(classInfo.EndTime));
            // Default DateTime values stand for no second segment; DateUtil.IsEmpty is used below
            // to tell this case apart.
            var startTime1 = new DateTime();
            var endTime1 = new DateTime();
            if (string.IsNullOrEmpty(classInfo.StartTime1) == false)
            {
                startTime1 = DateUtil.FromLong(classInfo.StartTime1);
                endTime1 = GetTimeForLeaveEarly(DateUtil.FromLong(classInfo.EndTime1));
            }

            // 存在某人的班次早起1分钟放行，这样，班次中途交界点，员工出厂就不是考勤时间内出厂
            if (endTime == startTime1)
            {
                endTime = endTime1;
                startTime1 = new DateTime();
                endTime1 = new DateTime();
            }

            // Before the shift starts, passing is allowed from today's midnight to one second
            // before the start; for a shift 08:00–17:00 at 07:00 this gives 00:00:00–07:59:59 and
            // 17:00:01–2038-01-01.
            if (DateTime.Now < startTime)
            {
                timeRanges.Add(new TimeRange(DateTime.Now.Date, startTime.AddSeconds(-1)));
                if (DateUtil.IsEmpty(startTime1))
                {
                    timeRanges.Add(new TimeRange(endTime.AddSeconds(1), new DateTime(2038, 1, 1)));
                }
                else
                {
                    timeRanges.Add(new TimeRange(endTime.AddSeconds(1), startTime1.AddSeconds(-1)));
                    timeRanges.Add(new TimeRange(endTime1.AddSeconds(1), new DateTime(2038, 1, 1)));
                }
            }
            else if (DateTime.Now >= startTime && DateTime.Now <= endTime)
            {
                if (DateUtil.IsEmpty(startTime1))
                {
                    timeRanges.Add(new TimeRange(endTime.AddSeconds(1), new DateTime(2038, 1, 1)));
                }
                else
                {
                    timeRanges.Add(new TimeRange(endTime.AddSeconds(1), startTime1.AddSeconds(-1)));
                    timeRanges.Add(new TimeRange(endTime1.AddSeconds(1), new DateTime(2038, 1, 1)));
                }
            }
            else if (DateTime.Now > endTime && DateUtil.IsEmpty(startTime1))
            {
                timeRanges.Add(new TimeRange(endTime.AddSeconds(1), new DateTime(2038, 1, 1)));
            }
            else if (DateTime.Now > endTime)
            {
                if (DateTime.Now < startTime1)
                {
                    timeRanges.Add(new TimeRange(endTime.AddSeconds(1), startTime1.AddSeconds(-1)));
                    timeRanges.Add(new TimeRange(endTime1.AddSeconds(1), new DateTime(2038, 1, 1)));
                }
                else
                {
                    timeRanges.Add(new TimeRange(endTime1.AddSeconds(1), new DateTime(2038, 1, 1)));
                }
            }

            return timeRanges;
        }

        /// <summary>
        /// 获取通行权限信息
        /// </summary>
        /// <param name="classinfos">班次信息</param>
        /// <param name="freeInfos">免单出厂</param>
        /// <param name="leaveInfos">请假信息</param>
        /// <param name="personInfos">人员信息</param>
        /// <returns></returns>
        private List<RightInfo> GetRightInfos(List<ClassInfo> classinfos,
            List<FreeOutInfo> freeInfos, List<LeaveInfo> leaveInfos, List<PersonInfo> personInfos)
        {
            // Builds one RightInfo for every person; a null TimeRanges later means that person's
            // exit is not limited.
            var rightInfos = new List<RightInfo>();

            foreach (var person in personInfos)
            {
                var rightInfo = new RightInfo();
                rightInfo.PersonInfo = person;
                rightInfos.Add(rightInfo);
                // A person with IsDirector 1 keeps TimeRanges null and is never limited.
                if (person.IsDirector == 1) continue;

                // 员工免单出厂
                var freeInfo = freeInfos.FirstOrDefault(a => a.JobNo == person.JobNo);
                var applyTime = new DateTime();
                var dueTime = new DateTime();
                if (null != freeInfo)
                {
                    applyTime = DateUtil.FromLong(freeInfo.ApplyTime);
                    // An exemption is valid from its apply time to the end of that year, e.g.
                    // applied in March, it lasts until Dec 31 at 23:59:59.
                    dueTime = new DateTime(DateUtil.FromLong(freeInfo.ApplyTime).Year, 12, 31, 23, 59, 59);
                    if (applyTime <= DateTime.Now && DateTime.Now < dueTime)
                    {
                        // 员工免单出厂生效中，则可以不用排班限制
                        continue;
                    }
                }

                // 员工请假（除了判定申请时间，还需要判定STATUS状态）
                var leaveInfo = leaveInfos.FindAll(a => a.PersonId == person.JobNo && a.RecordOrCancel != "N" && DateUtil.FromLong(a.EndTime) >= DateTime.Now).OrderBy(a => a.StartTime).FirstOrDefault();
                var leaveStartTime = new DateTime();
                var leaveEndTime = new DateTime();
                if (null != leaveInfo)
                {
                    leaveStartTime = DateUtil.FromLong(leaveInfo.StartTime);
                    leaveEndTime = DateUtil.FromLong(leaveInfo.EndTime);
                    // Leave in force now also leaves TimeRanges null, so the person is not limited
                    // while it lasts.
                    if (leaveStartTime <= DateTime.Now && DateTime.Now < leaveEndTime)
                    {
                        // 员工请假生效中，则可以不用排班限制
                        continue;
                    }
                }

                // 员工班次
                var theClassInfos = classinfos.FindAll(a => a.JobNo == person.JobNo);
                // A person with no shift rows is not limited either.
                if (theClassInfos.Any() == false)
                {
                    continue;
                }

                // 为员工计算出可以出厂放行的时间段
                var timeRanges = GetClassTimeRanges(theClassInfos);

                // 把员工的免单出厂、请假时间给合并到班次时间段中
                if (!DateUtil.IsEmpty(applyTime))
                {
                    CombineTimeRanges(applyTime, dueTime, timeRanges);
                }

                if (!DateUtil.IsEmpty(leaveStartTime))
                {
                    CombineTimeRanges(leaveStartTime, leaveEndTime, timeRanges);
                }

                // 把合并后有问题的时间段情况将其矫正
                if (timeRanges.Count > 1)
                {
                    timeRanges = timeRanges.GetRange(0, 1);
                }

                // A start before today is moved to today's midnight.
                if (timeRanges[0].StartTime < DateTime.Now.Date)
                {
                    timeRanges[0].StartTime = DateTime.Now.Date;
                }

                // The end is capped at start day plus six days minus one second; a start on day D
                // at 00:00 gives at most D+5 at 23:59:59.
                var endTime = timeRanges[0].StartTime.Date.AddDays(6).AddSeconds(-1);
                if (timeRanges[0].EndTime > endTime)
                {
                    timeRanges[0].EndTime = endTime;
                }

                rightInfo.TimeRanges = timeRanges;
            }

            return rightInfos;
        }

        /// <summary>
        /// 下载考勤时间段的通行权限详情
        /// </summary>
        private void DownloadFaceRightDetail()
        {
            // 获取考勤数据信息
            var dalrobexService = ObjectFactory.GetService<DalrobexService>();
            // All four lists come from the local tables filled by the sync threads, not from the
            // source, so the download uses whatever the latest successful sync saved.
            var classinfos = dalrobexService.GetValidFaceClassInfos(); // 取系统的当前时间，取大于当前时间的班次
            var freeInfos = dalrobexService.GetValidFaceFreeOutInfos(); // 取大于当前时间的免单出厂
            var leaveInfos = dalrobexService.GetValidFaceLeaveInfos(); // 取大于当前时间的请假信息
            var personInfos = dalrobexService.GetFacePersonInfos();

            // 获取考勤数据
            var faceService = ObjectFactory.GetService<FaceService>();
            var videoCtrlService = ObjectFactory.GetService<VideoCtrlService>();
            // Only the exit devices get the allow groups, and the same list is passed to every
            // add, update and delete call below.
            var videoCtrls = videoCtrlService.GetOutVideoCtrlList();
            var rightInfos = GetRightInfos(classinfos, freeInfos, leaveInfos, personInfos);

            // 为每个员工重新配置通行权限
            foreach (var rightInfo in rightInfos)
            {
                // Destroy stops the pass between people; a person already being handled is
                // finished first.
                if (Status == CommunicatorStatus.Destroy)
                {
                    return;
                }

                // 判断员工是否已录入人脸库
                var faceEnroll = faceService.GetFaceEnroll(rightInfo.PersonInfo.UserNo);
                // Without a face enroll there is nothing on the devices to limit, so the person is
                // skipped with an info line.
                if (null == faceEnroll)
                {
                    WriteInfo($"员工[{rightInfo.PersonInfo.JobNo}]在人脸库中不存在人脸，不需要下传最新的出场通行权限");
                    continue;
                }

                // 判断员工的权限是否已存在
                var allowRecords = faceService.GetFaceAllowGroupTimeList(rightInfo.PersonInfo.JobNo);
                // No ranges means not limited, so any stored allow group is removed from both
                // database and devices.
                if (null == rightInfo.TimeRanges || rightInfo.TimeRanges.Count == 0)
                {
                    Log.Debug($"员工[{rightInfo.PersonInfo.JobNo}]是主管或未排班、请假&公出中、员工免单中，不需要限制出场");
                    if (null != allowRecords)
                    {
                        faceService.DeleteFaceAllowRightFromDbAndDevice(faceEnroll, allowRecords, videoCtrls);
                    }
                    continue;
                }

                var newTimeRanges = new List<TimeRange>();

                var theAllowRecords = new List<FaceAllowGroupTimeModel>();

                var validAllowRecords = new List<FaceAllowGroupTimeModel>();
                if (null == allowRecords || allowRecords.Count == 0)
                {
                    // No stored group yet, so the computed ranges are added as a new one.
                    newTimeRanges = rightInfo.TimeRanges;
                }
                else
                {

                    // More than one stored group for a person is treated as an error and the
                    // person is skipped in this pass.
                    if (allowRecords.Count > 1)
                    {
                        WriteError($"员工[{rightInfo.PersonInfo.JobNo}]人脸通行权限组超过了1条", null);
                        continue;
                    }

                    // The group's first time section is read below, so a group without sections is
                    // reported and skipped.
                    if (allowRecords[0].FaceTimeSectDList == null || allowRecords[0].FaceTimeSectDList.Count == 0)
                    {
                        WriteError($"员工[{rightInfo.PersonInfo.JobNo}]人脸通行权限组数据不完整，请联系管理员删除", null);
                        continue;
                    }
                    foreach (var allowTime in allowRecords)
                    {
                        // A stored group whose first section already equals a computed range but
                        // whose DownloadStatus is not 1 is queued to be sent again; with status 1
                        // it counts as already on the devices.
                        if (rightInfo.TimeRanges.Any(a => allowTime.FaceTimeSectDList[0].Start1 == a.StartTime && allowTime.FaceTimeSectDList[0].End1 == a.EndTime) &&
                            allowTime.DownloadStatus != 1)
                        {
                            // validAllowRecords用来重新下载现存的通行权限
                            validAllowRecords.Add(allowTime);
                        }
                    }

                    // rightInfo.TimeRanges里是allowRecords的时间段来修改为当前的时间段的，其它的就是要添加的时间段
                    foreach (var timeRange in rightInfo.TimeRanges)
                    {
                        // For each computed range with no matching stored section, the single
                        // stored group's first section is overwritten with it and marked for
                        // update; with several such ranges the last one wins.
                        if (allowRecords.Any(a => a.FaceTimeSectDList != null &&
                                a.FaceTimeSectDList[0].Start1 == timeRange.StartTime && a.FaceTimeSectDList[0].End1 == timeRange.EndTime) == false)
                        {
                            allowRecords[0].FaceTimeSectDList[0].Start1 = timeRange.StartTime;
                            allowRecords[0].FaceTimeSectDList[0].End1 = timeRange.EndTime;
                            theAllowRecords = allowRecords;
                        }
                    }
                }

                // 下传通行权限信息
                if (validAllowRecords.Count > 0)
                {
                    WriteInfo($"准备重新下传员工[{rightInfo.PersonInfo.JobNo}]失败的通行权限: " +
                        $"通行时间={string.Join(",", validAllowRecords.Select(a => string.Format("{0}~{1}", a.FaceTimeSectDList[0].Start1, a.FaceTimeSectDList[0].End1)).ToArray())}");
                    if (faceService.AddFaceAllowRightToDevice(faceEnroll, videoCtrls, validAllowRecords))
                    {
                        WriteWarn($"重新下传员工[{rightInfo.PersonInfo.JobNo}]失败的通行权限成功");
                    }
                    else
                    {
                        WriteError($"重新下传员工[{rightInfo.PersonInfo.JobNo}]失败的通行权限失败", null);
                    }
                }
                else if (newTimeRanges.Count > 0)
                {
                    WriteInfo($"准备添加员工[{rightInfo.PersonInfo.JobNo}]新的通行权限: 通行时间={string.Join(",", newTimeRanges.Select(a => a.ToString()).ToArray())}");
                    if (faceService.AddFaceAllowRightToDbAndDevice(faceEnroll, videoCtrls, rightInfo.PersonInfo.JobNo, newTimeRanges, "霍尼同步添加"))
                    {
                        WriteWarn($"添加员工[{rightInfo.PersonInfo.JobNo}]新的通行权限成功");
                    }
                    else
                    {
                        WriteError($"添加员工[{rightInfo.PersonInfo.JobNo}]新的通行权限失败", null);
                    }
                }
                else if (theAllowRecords.Count > 0)
                {
                    WriteInfo($"准备更新员工[{rightInfo.PersonInfo.JobNo}]现存的通行权限: " +
                        $"通行时间={string.Join(",", theAllowRecords.Select(a => string.Format("{0}~{1}", a.FaceTimeSectDList[0].Start1, a.FaceTimeSectDList[0].End1)).ToArray())}");
                    if (faceService.UpdateFaceAllowRightToDbAndDevice(videoCtrls, theAllowRecords))
                    {
                        WriteWarn($"更新员工[{rightInfo.PersonInfo.JobNo}]现存的通行权限成功");
                    }
                    else
                    {
                        WriteError($"更新员工[{rightInfo.PersonInfo.JobNo}]现存的通行权限失败", null);
                    }
                }
            }
        }

        /// <summary>
        /// 下载考勤时间段的通行权限
        /// </summary>
        private void DownloadFaceRight()
        {
            // Interval in seconds, waited in 200 ms slices like the sync threads.
            var sleepTime = DalrobexConfig.DownloadFaceRightInterval * 1000;
            var currentSleepTime = 0;
            var firstSync = true;

            while (Status != CommunicatorStatus.Destroy)
            {
                // Waits in 500 ms steps until every sync flag is true; if a sync keeps failing, no
                // download ever runs.
                if (_hasClassInfoSync == false || _hasFreeOutInfoSync == false
                    || _hasLeaveInfoSync == false || _hasPersonInfoSync == false)
                {
                    Thread.Sleep(500);
                    continue;
                }

                // The first download runs once the flags are set; after that one interval passes
                // between passes.
                while (firstSync == false && Status != CommunicatorStatus.Destroy && currentSleepTime < sleepTime)
                {
                    Thread.Sleep(200);
                    currentSleepTime += 200;
                }

                if (Status == CommunicatorStatus.Destroy)
                {
                    return;
                }

                currentSleepTime = 0;
                firstSync = false;

                try
                {
                    LogListView.Info(LogType.SocketClient, $"正在下传员工人脸通行权限到人脸设备中......");
                    DownloadFaceRightDetail();
                    LogListView.Info(LogType.SocketClient, $"下传员工人脸通行权限到人脸设备中完成");
                }
                catch (Exception ex)
                {
                    // An exception ends only this pass; the next try comes after the next
                    // interval.
                    WriteError($"员工人脸通行权限下传设备时发生异常", ex);
                }
            }
        }
        #endregion

        #region 写日志

        /// <summary>
        /// Writes to both the log file and the on-screen log list; a blank message with no
        /// exception is dropped.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && null == ex)
            {
                return;
            }

            if (null == ex)
            {
                // Frame 1 is the caller, so the prefix names the calling method and its line, the
                // line being 0 when no symbol data is loaded.
                var currentStack = new StackTrace(true).GetFrame(1);
                var prefix = $"({currentStack.GetMethod().Name}:{currentStack.GetFileLineNumber()})";
                Log.Error(prefix + str);
                LogListView.Error(LogType.Error, str);
            }
            else
            {
                // With an exception there is no caller prefix; the exception goes along with the
                // message.
                Log.Error(str + " : ", ex);
                LogListView.Error(LogType.Error, str + " : ", ex);
            }
        }

        /// <summary>
        /// Blank messages are dropped; others get the caller prefix in the log file only, not in
        /// the on-screen list.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }

            var currentStack = new StackTrace(true).GetFrame(1);
            var prefix = $"({currentStack.GetMethod().Name}:{currentStack.GetFileLineNumber()})";

            Log.Info(prefix + str);
            LogListView.Info(LogType.SocketClient, str);
        }

        /// <summary>
        /// Used here for successful device actions; it uses the same caller prefix as WriteInfo.
        /// </summary>
        private void WriteWarn(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }

            var currentStack = new StackTrace(true).GetFrame(1);
            var prefix = $"({currentStack.GetMethod().Name}:{currentStack.GetFileLineNumber()})";
            Log.Warn(prefix + str);
            LogListView.Warn(LogType.SocketClient, str);
        }
        #endregion
    }
}
