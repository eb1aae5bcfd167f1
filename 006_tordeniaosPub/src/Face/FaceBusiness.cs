/*
 * Business layer for face enrollment, grants and face access rights, mostly passing calls through
 * to a lazily created FaceDao. The access-right methods keep database rows and face devices in
 * step. Time-section, detail and allow-group rows are written through the DAO, while
 * VideoCtrlService pushes strategies to each device and binds or unbinds the enrolled person's
 * UUID to them. Device loops keep going after a failure and report it through a single bool.
 * Database follow-up, such as deleting allow rows or setting download status to 1, runs only when
 * every device call in that method succeeded.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using tordenia.os.Pub.SDK.FaceDevice;

namespace tordenia.os.Pub.Face
{
    public partial class FaceBusiness : FaceService
    {
        /// <summary>
        /// Cached DAO instance; it stays null until the FaceDao property is first read.
        /// </summary>
        private FaceDao _faceDao = null;
        /// <summary>
        /// Creates the DAO through the object factory on first access and returns the same instance
        /// afterwards, so all methods of this instance share one DAO.
        /// </summary>
        private FaceDao FaceDao
        {
            get
            {
                if (this._faceDao == null)
                {
                    this._faceDao = Util.ObjectFactory.GetDao<FaceDao>();
                }
                return this._faceDao;
            }
        }

        /// <summary>
        /// 获取已备案的人脸实体类
        /// </summary>
        /// <param name="userNo">人员编码</param>
        /// <returns>已备案的人脸实体对象</returns>
        public FaceEnrollModel GetFaceEnroll(string userNo)
        {
            return FaceDao.GetFaceEnroll(userNo);
        }

        /// <summary>
        /// Looks up an enrollment by its UUID rather than by person code; the result is whatever
        /// the DAO returns.
        /// </summary>
        public FaceEnrollModel GetFaceEnrollById(string uuid)
        {
            return FaceDao.GetFaceEnrollById(uuid);
        }

        /// <summary>
        /// 将人脸备案至数据库中
        /// </summary>
        /// <param name="model">人脸备案模型</param>
        /// <param name="uuid">如果备案记录不存在则添加备案记录返回备案UUID，如果备案记录存在则不做任何处理返回之前的备案UUID</param>
        /// <returns>true，备案成功；false，备案失败</returns>
        public bool AddFace(FaceEnrollModel model, out string uuid)
        {
            return this.FaceDao.AddFace(model, out uuid);
        }

        /// <summary>
        /// 将备案删除标记为已删除
        /// </summary>
        /// <param name="uuid">备案发行的uuid</param>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool UnregisterFace(string uuid)
        {
            return this.FaceDao.UnregisterFace(uuid);
        }

        /// <summary>
        /// 将备案从数据库中直接移除，并没做未注册的删除标记，需要理解应用准确使用此方法
        /// </summary>
        /// <param name="uuid">备案发行的uuid</param>
        /// <returns>删除成功返回true，否则返回false</returns>
        public bool DeleteFace(string uuid)
        {
            return this.FaceDao.DeleteFace(uuid);
        }

        /// <summary>
        /// 更新备案人脸信息数据
        /// </summary>
        /// <param name="model">备案人脸实体</param>
        /// <param name="uuid">如果备案记录不存在则添加备案记录返回备案UUID，如果备案记录存在则不做任何处理返回之前的备案UUID</param>
        /// <returns>true，更新成功；false，更新失败</returns>
        public bool UpdateFace(FaceEnrollModel model, out string uuid)
        {
            return this.FaceDao.UpdateFace(model, out uuid);
        }

        /// <summary>
        /// 判断一个备案发行是否存在
        /// </summary>
        /// <param name="grantId">备案发行的ID</param>
        /// <param name="controllerNo">设备编号</param>
        /// <returns>存在，返回true，否则返回false</returns>
        public bool ExistsGrant(int grantId, string controllerNo)
        {
            return this.FaceDao.ExistsGrant(grantId, controllerNo);
        }

        /// <summary>
        /// 判断指定名称的备案发行单是否已存在
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="grantName">备案名称</param>
        /// <param name="moduleType">模块类别（停车—10，门禁—11）</param>
        /// <returns>已存在返回GRANT_ID,否则返回-1</returns>
        public int GetSingleGrant(string controllerNo, string grantName, string moduleType)
        {
            return this.FaceDao.GetSingleGrant(controllerNo, grantName, moduleType);
        }

        /// <summary>
        /// 判断指定名称的备案发行单是否已存在
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="moduleType">模块类别（停车—10，门禁—11）</param>
        /// <returns>已存在返回GRANT_ID,否则返回-1</returns>
        public int GetSingleGrant(string controllerNo, string moduleType)
        {
            return this.FaceDao.GetSingleGrant(controllerNo, moduleType);

        }

        /// <summary>
        /// 查找与指定设备的人脸发行信息
        /// </summary>
        /// <param name="controllerNos">设备编号</param>
        /// <param name="moduleType">模块类别（停车—10，门禁—11）</param>
        /// <returns>已存在返回GRANT_ID,否则返回-1</returns>
        public int GetSingleGrant(string[] controllerNos, string moduleType)
        {
            return this.FaceDao.GetSingleGrant(controllerNos, moduleType);
        }

        /// <summary>
        /// 获取一个人脸备案发行的关联设备编号
        /// </summary>
        /// <param name="grantId">备案发行编号</param>
        /// <returns>关联设备数组</returns>
        public string[] GetControllerNoList(int grantId)
        {
            return this.FaceDao.GetControllerNoList(grantId);
        }

        /// <summary>
        /// 获取一个人脸备案发行的关联设备编号
        /// </summary>
        /// <param name="grantIds">备案发行号列表</param>
        /// <returns>关联设备数组</returns>
        public string[] GetControllerNoList(string[] grantIds)
        {
            // A null or empty ID list returns null without reaching the DAO, so callers must
            // expect null rather than an empty array here.
            if (grantIds == null || grantIds.Length == 0)
            {
                return null;
            }
            return this.FaceDao.GetControllerNoList(grantIds);
        }

        /// <summary>
        /// 获取新的人脸备案发行名称
        /// </summary>
        /// <param name="grantName">备案名称</param>
        /// <param name="moduleType">模块类别（停车—10，门禁—11）</param>
        /// <returns>不存在，返回当前名称，否则返回新的名称</returns>
        public string GetNewGrantName(string grantName, string moduleType)
        {
            return this.FaceDao.GetNewGrantName(grantName, moduleType);
        }

        /// <summary>
        /// 添加人脸备案信息发行记录
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="grantName">备案名称</param>
        /// <param name="moduleType">模块类别（停车—10，门禁—11）</param>
        /// <returns>成功，返回备案信息发行记录编号，否则返回-1</returns>
        public int AddGrant(string controllerNo, string grantName, string moduleType)
        {
            return this.FaceDao.AddGrant(controllerNo, grantName, moduleType);
        }

        /// <summary>
        /// 添加人脸备案信息发行记录
        /// </summary>
        /// <param name="controllerNos">设备编号</param>
        /// <param name="grantName">备案名称</param>
        /// <param name="moduleType">模块类别（停车—10，门禁—11）</param>
        /// <returns>成功，返回备案信息发行记录编号，否则返回-1</returns>
        public int AddGrants(string[] controllerNos, string grantName, string moduleType)
        {
            return this.FaceDao.AddGrants(controllerNos, grantName, moduleType);
        }

        /// <summary>
        /// 添加人脸备案信息发行记录的详细信息
        /// </summary>
        /// <param name="grantId">备案信息发行记录编号</param>
        /// <param name="controllerNo">设备编号</param>
        /// <returns>成功，返回1，否则返回-1</returns>
        public int AddGrantDetail(int grantId, string controllerNo)
        {
            return this.FaceDao.AddGrantDetail(grantId, controllerNo);
        }

        /// <summary>
        /// 获取所有授权权限列表以及对应的日程单
        /// </summary>
        public List<FaceAllowGroupTimeModel> GetAllFaceAllowGroupTimeList()
        {
            return this.FaceDao.GetAllFaceAllowGroupTimeList();
        }

        /// <summary>
        /// 获取指定名称的授权权限列表
        /// </summary>
        /// <param name="grantName"></param>
        public List<FaceAllowGroupTimeModel> GetFaceAllowGroupTimeList(string grantName)
        {
            return this.FaceDao.GetFaceAllowGroupTimeList(grantName);
        }

        /// <summary>
        /// 删除授权日程单
        /// </summary>
        /// <param name="allowId">授权ID</param>
        public bool DeleteFaceAllowGroupTime(int allowId)
        {
            return this.FaceDao.DeleteFaceAllowGroupTime(allowId);
        }

        /// <summary>
        /// 删除设备中的人脸通行权限
        /// </summary>
        /// <param name="faceEnroll">人脸备案信息</param>
        /// <param name="allowTimeList">设备授权日程单列表</param>
        /// <param name="videoCtrlList">关联删除权限的设备列表</param>
        public bool DeleteFaceAllowRightFromDbAndDevice(FaceEnrollModel faceEnroll, List<FaceAllowGroupTimeModel> allowTimeList, List<VideoCtrl.VideoCtrlModel> videoCtrlList)
        {
            // Builds one PersonsInfoData per allow entry, each holding the person's UUID and that
            // entry's single AllowID, plus a parallel list of all AllowIDs; e.g. entries with
            // AllowID 7 and 9 give {uuid,[7]}, {uuid,[9]} and [7, 9]. An empty allowTimeList still
            // sends empty lists to every device.
            List<PersonsInfoData> personsInfoList = new List<PersonsInfoData>();
            List<int> strategyIdList = new List<int>();
            foreach (FaceAllowGroupTimeModel allowTime in allowTimeList)
            {
                FaceAllowGroupTimeModel allowTimeRow = allowTime;
                PersonsInfoData personsInfoData = new PersonsInfoData();
                personsInfoData.StrategyID = new List<int>();
                personsInfoData.StrategyID.Add(allowTimeRow.AllowID);
                personsInfoData.PersonUUID = faceEnroll.UUID;
                personsInfoList.Add(personsInfoData);
                strategyIdList.Add(allowTimeRow.AllowID);
            }
            VideoCtrl.VideoCtrlService videoCtrlService = Util.ObjectFactory.GetService<VideoCtrl.VideoCtrlService>();
            bool bSuccess = true;
            // Each device is first unbound from the person, then has the strategy IDs deleted; a
            // failing call marks the result false, but the loop still makes the remaining calls on
            // this and later devices.
            foreach (VideoCtrl.VideoCtrlModel videoCtrl in videoCtrlList)
            {
                if (!videoCtrlService.UnbindFaceStrategy(videoCtrl, personsInfoList))
                {
                    bSuccess = false;
                }
                if (!videoCtrlService.DeleteFaceStrategy(videoCtrl, strategyIdList))
                {
                    bSuccess = false;
                }
            }
            // Allow rows are deleted from the database only when every device call succeeded;
            // after any failure all rows stay in place. With an empty device list the result stays
            // true, so the rows are deleted without touching any device.
            if (bSuccess)
            {
                foreach (FaceAllowGroupTimeModel allowTime in allowTimeList)
                {
                    FaceAllowGroupTimeModel allowTimeRow = allowTime;
                    // The DAO result is not checked, so a failed row deletion does not change the
                    // returned value.
                    DeleteFaceAllowGroupTime(allowTimeRow.AllowID);
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Clears face rights from every device returned by GetOutVideoCtrlList, for every enrolled
        /// face, using the full list of allow entries. Each face goes through
        /// ClearFaceAllowRightFromDevice; a failure for one face makes the result false but does
        /// not stop the remaining faces.
        /// </summary>
        public bool ClearFaceAllowRightFromOutDevice()
        {
            bool bSuccess = true;
            // 获取工作机上关联的外网设备
            VideoCtrl.VideoCtrlService videoCtrlService = Util.ObjectFactory.GetService<VideoCtrl.VideoCtrlService>();
            List<VideoCtrl.VideoCtrlModel> videoCtrlList = videoCtrlService.GetOutVideoCtrlList();
            // 获取所有授权权限列表
            List<FaceAllowGroupTimeModel> allowTimeList = this.FaceDao.GetAllFaceAllowGroupTimeList();
            // 获取所有人脸备案数据
            List<FaceEnrollModel> faceEnrollList = this.FaceDao.GetFaceEnrollList();
            foreach (FaceEnrollModel faceEnroll in faceEnrollList)
            {
                // Each call also sweeps every strategy still listed on each device, so that sweep
                // is repeated once per enrolled face.
                if (!ClearFaceAllowRightFromDevice(videoCtrlList, faceEnroll, allowTimeList))
                {
                    bSuccess = false;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// 清除设备中的人脸授权权限
        /// </summary>
        /// <param name="faceEnroll">人脸备案信息</param>
        /// <param name="allowTimeList">人脸授权权限列表</param>
        /// <param name="videoCtrlList">已发行的设备列表</param>
        public bool ClearFaceAllowRightFromDevice(List<VideoCtrl.VideoCtrlModel> videoCtrlList, FaceEnrollModel faceEnroll, List<FaceAllowGroupTimeModel> allowTimeList)
        {
            // The binding list and strategy-ID list are built the same way as in
            // DeleteFaceAllowRightFromDbAndDevice, one entry per allow row.
            List<PersonsInfoData> personsInfoList = new List<PersonsInfoData>();
            List<int> strategyIdList = new List<int>();
            VideoCtrl.VideoCtrlService videoCtrlService = Util.ObjectFactory.GetService<VideoCtrl.VideoCtrlService>();
            foreach (FaceAllowGroupTimeModel allowTime in allowTimeList)
            {
                FaceAllowGroupTimeModel allowTimeRow = allowTime;
                PersonsInfoData personsInfoData = new PersonsInfoData();
                personsInfoData.StrategyID = new List<int>();
                personsInfoData.StrategyID.Add(allowTimeRow.AllowID);
                personsInfoData.PersonUUID = faceEnroll.UUID;
                personsInfoList.Add(personsInfoData);
                strategyIdList.Add(allowTimeRow.AllowID);
            }
            bool bSuccess = true;
            try
            {
                // First pass: unbind the person and delete the known strategy IDs on each device,
                // recording failures without stopping.
                foreach (VideoCtrl.VideoCtrlModel videoCtrl in videoCtrlList)
                {
                    if (!videoCtrlService.UnbindFaceStrategy(videoCtrl, personsInfoList))
                    {
                        bSuccess = false;
                    }
                    if (!videoCtrlService.DeleteFaceStrategy(videoCtrl, strategyIdList))
                    {
                        bSuccess = false;
                    }
                }
                // Second pass: asks each device for the strategy IDs it still holds and deletes
                // all of them, not only those from allowTimeList. Devices that report null or no
                // IDs are skipped.
                foreach (VideoCtrl.VideoCtrlModel videoCtrl in videoCtrlList)
                {
                    VideoCtrl.VideoCtrlModel videoCtrlRow = videoCtrl;
                    List<int> strategyIDList = videoCtrlService.GetFaceStrategyIDList(videoCtrlRow);
                    if (strategyIDList == null || strategyIDList.Count == 0)
                    {
                        continue;
                    }
                    if (!videoCtrlService.DeleteFaceStrategy(videoCtrlRow, strategyIDList))
                    {
                        bSuccess = false;
                    }
                }
            }
            catch (Util.CAException cae)
            {
                // An exception from any device call ends both passes at that point and makes the
                // result false. A CAException is logged by its message only, while any other
                // exception is logged with its full details. Database rows are never changed by
                // this method.
                bSuccess = false;
                Util.Logger.GetRoot().Error("清理人脸设备中的人脸通行权限时出现错误：" + cae.Message);
            }
            catch (Exception ex)
            {
                bSuccess = false;
                Util.Logger.GetRoot().Error("清理人脸设备中的人脸通行权限时出现错误：", ex);
            }
            return bSuccess;
        }

        /// <summary>
        /// Creates one schedule header, one detail row and one allow entry per time range, all
        /// sharing allowName and remark, and returns the in-memory models; nothing is sent to
        /// devices here. An empty range list writes nothing and returns an empty list.
        /// </summary>
        public List<FaceAllowGroupTimeModel> AddFaceAllowGroupTime(string allowName, List<Util.Base.TimeRange> timeRangeList, string remark)
        {
            List<FaceAllowGroupTimeModel> allowTimeList = new List<FaceAllowGroupTimeModel>();
            foreach (Util.Base.TimeRange time in timeRangeList)
            {
                // 添加日程表和日程详情
                FaceTimeSectMModel faceTimeSectM = new FaceTimeSectMModel();
                // The new group ID is the DAO's current maximum plus one, read afresh for each
                // range after the previous range's header was added; e.g. a maximum of 12 gives 13
                // for the first range.
                faceTimeSectM.GroupID = this.FaceDao.GetMaxFaceTimeSectID() + 1;
                faceTimeSectM.GroupName = allowName;
                faceTimeSectM.Remark = remark;
                this.FaceDao.AddFaceTimeSectM(faceTimeSectM);
                // Each header gets exactly one detail row holding that range's start and end.
                FaceTimeSectDModel faceTimeSectD = new FaceTimeSectDModel();
                faceTimeSectD.GroupID = faceTimeSectM.GroupID;
                faceTimeSectD.Start1 = time.StartTime;
                faceTimeSectD.End1 = time.EndTime;
                faceTimeSectD.AllowType1 = 1;
                faceTimeSectD.WeekNo = 99;
                this.FaceDao.AddFaceTimeSectD(faceTimeSectD);
                // 添加人脸授权权限
                FaceAllowGroupTimeModel faceAllowGroupTime = new FaceAllowGroupTimeModel();
                faceAllowGroupTime.AllowName = allowName;
                faceAllowGroupTime.ControllerNo = allowName;
                faceAllowGroupTime.ControllerName = allowName;
                // TimeID links the allow entry to the schedule header just created.
                faceAllowGroupTime.TimeID = faceTimeSectM.GroupID;
                faceAllowGroupTime.TimeName = allowName;
                faceAllowGroupTime.Remark = remark;
                this.FaceDao.AddFaceAllowGroupTime(faceAllowGroupTime);
                // The detail list and header are attached to the returned objects only after the
                // DAO calls, so the caller gets the schedule with each allow entry without another
                // query.
                faceTimeSectM.FaceTimeSectDList = new List<FaceTimeSectDModel>();
                faceTimeSectM.FaceTimeSectDList.Add(faceTimeSectD);
                faceAllowGroupTime.FaceTimeSectM = faceTimeSectM;
                allowTimeList.Add(faceAllowGroupTime);
            }
            return allowTimeList;
        }

        /// <summary>
        /// 添加人脸通行权限给人脸备案对象
        /// </summary>
        /// <param name="faceEnroll">人脸发行人员</param>
        /// <param name="videoCtrlList">人脸发行设备</param>
        /// <param name="allowName">人脸发行权限名称</param>
        /// <param name="timeRangeList">访问时间段</param>
        /// <param name="remark">备注</param>
        /// <returns>true，权限发行成功;false，权限发行失败</returns>
        public bool AddFaceAllowRightToDbAndDevice(FaceEnrollModel faceEnroll, List<VideoCtrl.VideoCtrlModel> videoCtrlList, string allowName, List<Util.Base.TimeRange> timeRangeList, string remark)
        {
            // Writes the rows first and then pushes them to devices. If the push fails, the new
            // rows remain and this call does not set their download status to 1.
            List<FaceAllowGroupTimeModel> allowTimeList = AddFaceAllowGroupTime(allowName, timeRangeList, remark);
            return AddFaceAllowRightToDevice(faceEnroll, videoCtrlList, allowTimeList);
        }

        /// <summary>
        /// 添加人脸通行权限给人脸备案对象
        /// </summary>
        /// <param name="faceEnroll">人脸发行人员</param>
        /// <param name="videoCtrlList">人脸发行设备</param>
        /// <param name="allowTimeList">人脸发行权限名称</param>
        /// <returns>true，权限发行成功;false，权限发行失败</returns>
        public bool AddFaceAllowRightToDevice(FaceEnrollModel faceEnroll, List<VideoCtrl.VideoCtrlModel> videoCtrlList, List<FaceAllowGroupTimeModel> allowTimeList)
        {
            VideoCtrl.VideoCtrlService videoCtrlService = Util.ObjectFactory.GetService<VideoCtrl.VideoCtrlService>();
            bool bSuccess = true;
            // 将权限发送到设备中
            List<PersonsInfoData> personsInfoList = new List<PersonsInfoData>();
            // One binding entry per allow entry, each pairing the person's UUID with that entry's
            // AllowID.
            foreach (FaceAllowGroupTimeModel allowTime in allowTimeList)
            {
                PersonsInfoData personsInfo = new PersonsInfoData();
                personsInfo.StrategyID = new List<int>();
                personsInfo.StrategyID.Add(allowTime.AllowID);
                personsInfo.PersonUUID = faceEnroll.UUID;
                personsInfoList.Add(personsInfo);
            }
            // On each device the strategies are added before the person is bound to them. If
            // adding fails, binding is skipped for that device and the loop moves to the next one.
            foreach (VideoCtrl.VideoCtrlModel videoCtrl in videoCtrlList)
            {
                if (!videoCtrlService.AddFaceStrategy(videoCtrl, allowTimeList))
                {
                    bSuccess = false;
                    continue;
                }
                if (!videoCtrlService.BindFaceStrategy(videoCtrl, personsInfoList))
                {
                    bSuccess = false;
                    continue;
                }
            }
            // Download status becomes 1 for all entries only when every device succeeded; a
            // partial success leaves the status untouched.
            if (bSuccess)
            {
                UpdateDownloadStatus(allowTimeList, 1);
            }
            return bSuccess;
        }

        /// <summary>
        /// 更新下载状态
        /// </summary>
        /// <param name="allowTimeList">权限设定列表</param>
        /// <param name="downloadStatus">下载状态，1，已下载；0，未下载</param>
        public void UpdateDownloadStatus(List<FaceAllowGroupTimeModel> allowTimeList, int downloadStatus)
        {
            // One DAO update per allow entry, in list order; an empty list does nothing.
            foreach (FaceAllowGroupTimeModel allowTime in allowTimeList)
            {
                this.FaceDao.UpdateDownloadStatus(allowTime.AllowID, downloadStatus);
            }
        }

        /// <summary>
        /// 更新人脸通行权限给人脸备案对象
        /// </summary>
        /// <param name="videoCtrlList">人脸发行设备</param>
        /// <param name="allowTimeList">人脸发行权限名称</param>
        /// <returns>true，权限发行成功;false，权限发行失败</returns>
        public bool UpdateFaceAllowRightToDbAndDevice(List<VideoCtrl.VideoCtrlModel> videoCtrlList, List<FaceAllowGroupTimeModel> allowTimeList)
        {
            // Each entry's status is reset to 0 and only the first detail row of its
            // FaceTimeSectDList is saved, so every entry needs a non-null list with at least one
            // element. The reset happens before the device push, so a failed push leaves the
            // entries at 0.
            foreach (FaceAllowGroupTimeModel allowTime in allowTimeList)
            {
                // 更新日程表记录
                this.FaceDao.UpdateDownloadStatus(allowTime.AllowID, 0);
                this.FaceDao.UpdateFaceTimeSectD(allowTime.FaceTimeSectDList[0]);
            }
            return UpdateFaceAllowRightToDevice(videoCtrlList, allowTimeList);
        }

        /// <summary>
        /// 更新人脸通行权限给人脸备案对象
        /// </summary>
        /// <param name="videoCtrlList">人脸发行设备</param>
        /// <param name="allowTimeList">人脸发行权限</param>
        /// <returns>true，权限发行成功;false，权限发行失败</returns>
        public bool UpdateFaceAllowRightToDevice(List<VideoCtrl.VideoCtrlModel> videoCtrlList, List<FaceAllowGroupTimeModel> allowTimeList)
        {
            // Only re-sends the strategies to each device; this method makes no bind or unbind
            // calls for persons.
            VideoCtrl.VideoCtrlService videoCtrlService = Util.ObjectFactory.GetService<VideoCtrl.VideoCtrlService>();
            bool bSuccess = true;
            foreach (VideoCtrl.VideoCtrlModel videoCtrl in videoCtrlList)
            {
                if (!videoCtrlService.AddFaceStrategy(videoCtrl, allowTimeList))
                {
                    bSuccess = false;
                    continue;
                }
            }
            // As in AddFaceAllowRightToDevice, status 1 is written only if every device accepted
            // the strategies.
            if (bSuccess)
            {
                UpdateDownloadStatus(allowTimeList, 1);
            }
            return bSuccess;
        }
    }
}
