using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// 场库出场记录业务类。
    /// </summary>
    public class HstParkLeaveBusiness : HstParkLeaveService
    {
        #region - Internal Dao -
        /// <summary>
        /// Created on first use of HstParkLeaveDao and then reused for the life of this object. The
        /// check-then-assign is not locked, so two threads may each create a DAO on first access.
        /// </summary>
        private HstParkLeaveDao _hstParkLeaveDao = null;
        /// <summary>
        /// 场库出场记录数据访问对象
        /// </summary>
        private HstParkLeaveDao HstParkLeaveDao
        {
            get
            {
                // The DAO is picked by _yktType, so it must be set before the first access. After
                // that, changing the type has no effect because the cached instance is returned.
                if (_hstParkLeaveDao == null)
                {
                    // 需要根据一卡通系统类型获取相应访问类
                    _hstParkLeaveDao = ObjectFactory.GetDao<HstParkLeaveDao>(_yktType);
                }
                return _hstParkLeaveDao;
            }
        }
        #endregion

        /// <summary>
        /// The parameterless constructor keeps this default type. The other constructor replaces it
        /// before any DAO is created.
        /// </summary>
        private string _yktType = "1";

        #region - Constructor -
        /// <summary>
        /// 构造场库出场记录业务对象
        /// </summary>
        public HstParkLeaveBusiness() { }
        /// <summary>
        /// 构造场库出场记录业务对象，业务类型
        /// </summary>
        public HstParkLeaveBusiness(string yktType)
        {
            _yktType = yktType;
        }
        #endregion


        /// <summary>
        /// Passes straight through to the DAO. Unlike the model-based updates it does not catch
        /// exceptions, so failures reach the caller.
        /// </summary>
        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            return HstParkLeaveDao.UpdateUploadStatus(autoId, uploadStatus);
        }
        /// <summary>
        /// 更新场库出场记录上传状态。
        /// </summary>
        /// <param name="model">场库出场记录</param>
        /// <returns>更新结果：0-失败，1-成功</returns>
        public int UpdateHstParkLeaveSuccess(HstParkLeaveModel model)
        {
            // Returns 0 on failure rather than throwing. Callers can only tell failure from the
            // result, and the details go to the log.
            int result = 0;
            try
            {
                result += HstParkLeaveDao.SaveHstParkLeaveSuccess(model);

            }
            catch (Exception ex)
            {
                // model is dereferenced here for the log message. A null model that made the DAO
                // throw would throw again inside this catch.
                Logger.GetRoot().Error(string.Format("更新上传成功的场库出场记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the number of records updated successfully. A null or empty list gives 0. Each
        /// record is committed separately, so one failure does not stop or undo the others.
        /// </summary>
        public int UpdateHstParkLeaveSuccess(List<HstParkLeaveModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    result += UpdateHstParkLeaveSuccess(model);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据指定场库出场记录编号更新场库出场记录的停车点信息。
        /// </summary>
        /// <param name="autoId">场库出场记录编号</param>
        /// <param name="parkingSpot">停车点信息</param>
        /// <returns>更新成功返回1，否则返回0。</returns>
        public int UpdateHstParkingSpot(int autoId, HstParkingSpot.HstParkingSpotModel parkingSpot)
        {
            // Same contract as the other single-record updates: 1 on success, 0 on failure, and
            // errors are logged rather than thrown.
            int result = 0;
            try
            {
                result += HstParkLeaveDao.UpdateHstParkingSpot(autoId, parkingSpot);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新指定场库出场记录[{0}]的停车点信息时出现错误。", autoId), ex);
            }
            return result;
        }

        /// <summary>
        /// Records that have no total free-space count are filled with the current counts from the
        /// first parking-spot row. Records that already have one keep all three values unchanged.
        /// </summary>
        public List<HstParkLeaveModel> GetUnuploadList(int dataType = 0)
        {
            List<HstParkLeaveModel> list = HstParkLeaveDao.GetUnuploadList(dataType);
            // A null or empty result is returned as is, so callers must handle both.
            if (list == null || list.Count == 0)
            {
                return list;
            }

            HstParkingSpot.HstParkingSpotService hspService = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            List<HstParkingSpot.HstParkingSpotModel> empList = hspService.GetList();
            // If there are no parking-spot rows, the records are returned without any counts
            // filled in.
            if (empList != null && empList.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    // Only the total count is tested. A record with the total set but the monthly
                    // or guest count empty is still skipped.
                    if (!string.IsNullOrEmpty(model.TotRemainNum))
                    {
                        continue;
                    }

                    // Every record receives the same snapshot taken now, not the counts that
                    // applied at its exit time. Only the first row is used; any further rows are
                    // ignored.
                    model.TotRemainNum = empList[0].TotRemainNum;
                    model.MonthlyRemainNum = empList[0].MonthlyRemainNum;
                    model.GuestRemainNum = empList[0].GuesRemainNum;
                }
            }
            return list;
        }
        /// <summary>
        /// Same filling rule as GetUnuploadList, limited to the start–end time range passed to the
        /// DAO.
        /// </summary>
        public List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0)
        {
            List<HstParkLeaveModel> list = HstParkLeaveDao.GetUnuploadListByTime(start, end, dataType);
            if (list == null || list.Count == 0)
            {
                return list;
            }

            HstParkingSpot.HstParkingSpotService hspService = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            List<HstParkingSpot.HstParkingSpotModel> empList = hspService.GetList();
            if (empList != null && empList.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    if (!string.IsNullOrEmpty(model.TotRemainNum))
                    {
                        continue;
                    }

                    model.TotRemainNum = empList[0].TotRemainNum;
                    model.MonthlyRemainNum = empList[0].MonthlyRemainNum;
                    model.GuestRemainNum = empList[0].GuesRemainNum;
                }
            }
            return list;
        }

        public int GetUploadFailedCount()
        {
            return HstParkLeaveDao.GetUploadFailedCount();
        }

        /// <summary>
        /// 取得所有上传失败数据
        /// </summary>
        /// <returns></returns>
        public List<HstUploadFailedModel> GetUploadFailedList()
        {
            return HstParkLeaveDao.GetUploadFailedList();
        }

        /// <summary>
        /// 更新场库出场记录上传状态。
        /// </summary>
        /// <param name="model">场库出场记录</param>
        /// <returns>更新结果：0-失败，1-成功</returns>
        public int UpdateHisHstParkLeaveSuccess(HstParkLeaveModel model)
        {
            // History-table counterpart of UpdateHstParkLeaveSuccess: 1 on success, 0 on failure,
            // and errors are logged.
            int result = 0;
            try
            {
                result += HstParkLeaveDao.SaveHisHstParkLeaveSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库出场记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the count of history records updated. A null or empty list gives 0, and each
        /// record is handled independently.
        /// </summary>
        public int UpdateHisHstParkLeaveSuccess(List<HstParkLeaveModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    result += UpdateHisHstParkLeaveSuccess(model);
                }
            }
            return result;
        }

        /// <summary>
        /// 取得未上传所有出场记录历史数据
        /// </summary>
        /// <returns></returns>
        public List<HstParkLeaveModel> GetUnuploadHisList()
        {
            // History records receive the same current free-space snapshot as the live ones.
            List<HstParkLeaveModel> list = HstParkLeaveDao.GetUnuploadHisList();
            if (list == null || list.Count == 0)
            {
                return list;
            }

            HstParkingSpot.HstParkingSpotService hspService = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            List<HstParkingSpot.HstParkingSpotModel> empList = hspService.GetList();
            if (empList != null && empList.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    if (!string.IsNullOrEmpty(model.TotRemainNum))
                    {
                        continue;
                    }

                    model.TotRemainNum = empList[0].TotRemainNum;
                    model.MonthlyRemainNum = empList[0].MonthlyRemainNum;
                    model.GuestRemainNum = empList[0].GuesRemainNum;
                }
            }
            return list;
        }

        /// <summary>
        /// 获取指定日期出场记录统计信息。
        /// </summary>
        public HstParkTotalModel GetHstParkTotal(DateTime date)
        {
            return HstParkLeaveDao.GetHstParkTotal(date);
        }

        /// <summary>
        /// 获取指定日期所有上传的单位号
        /// </summary>
        /// <returns></returns>
        public string[] GetZenrerioUIDs(DateTime date)
        {
            return HstParkLeaveDao.GetZenrerioUIDs(date);
        }

        /// <summary>
        /// 获取一条出场记录
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        public HstParkLeaveModel GetParkOut(string zenrerioUid)
        {
            return HstParkLeaveDao.GetParkOut(zenrerioUid);
        }

        /// <summary>
        /// 更新上传单位号
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="uuId"></param>
        public int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            return HstParkLeaveDao.UpdateHzUidToUUid(hzUid, uuId);
        }

        /// <summary>
        /// 获取指定业务流水号的上传编号
        /// </summary>
        /// <param name="bizSn"></param>
        /// <returns></returns>
        public string GetHzidByBizsn(string bizSn)
        {
            return HstParkLeaveDao.GetHzidByBizsn(bizSn);
        }

        /// <summary>
        /// 根据上传编号获取离场记录
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        public HstParkLeaveModel GetParkOutModel(string zenrerioUid)
        {
            return HstParkLeaveDao.GetParkOutModel(zenrerioUid);
        }

        public int GetOutCount()
        {
            return HstParkLeaveDao.GetOutCount();
        }

        public int UpdatePictureId(string hzUid, string pictureId)
        {
            return HstParkLeaveDao.UpdatePictureId(hzUid, pictureId);
        }

        /// <summary>
        /// 根据自增长Id删除出场记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public int Delete(int autoId)
        {
            return HstParkLeaveDao.Delete(autoId);
        }

        public int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            return HstParkLeaveDao.UpdateUploadStatus(plateNo, uploadStatus);
        }
    }
}
