using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    /// <summary>
    /// Business layer over the park-entry DAO. The upload methods catch and log per-record failures
    /// so one bad row does not stop a batch.
    /// </summary>
    public class HstParkEnterBusiness : HstParkEnterService
    {
        #region 成员变量

        private HstParkEnterDao _hstParkEnterDao;
        /// <summary>
        /// 场库进场记录Dao
        /// </summary>
        private HstParkEnterDao HstParkEnterDao
        {
            get
            {
                if (_hstParkEnterDao == null)
                {
                    _hstParkEnterDao = ObjectFactory.GetDao<HstParkEnterDao>(YktType);
                }
                return _hstParkEnterDao;
            }
        }

        /// <summary>
        /// 一卡通类型
        /// </summary>
        public string YktType = "1";

        #endregion

        #region 构造方法

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public HstParkEnterBusiness()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="yktType">卡类型</param>
        public HstParkEnterBusiness(string yktType)
        {
            // Replaces the default "1" before any DAO is resolved, because the DAO is created
            // lazily.
            YktType = yktType;
        }

        #endregion
        #region ==============上传（实时）进场数据=================
        /// <summary>
        /// 根据AutoId更新数据库中UploadStatus
        /// </summary>
        /// <param name="autoId"></param>
        public int UpdateUploadStatus(int autoId, int uploadStatus)
        {
            return HstParkEnterDao.UpdateUploadStatus(autoId, uploadStatus);
        }
        /// <summary>
        /// 更新单条上传成功的场库进场记录
        /// </summary>
        /// <param name="model">场库进场记录</param>
        public int UpdateHstParkEnterSuccess(HstParkEnterModel model)
        {
            int row = 0;
            try
            {
                row += HstParkEnterDao.SaveHstParkEnterSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库进场记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return row;
        }

        /// <summary>
        /// 更新多条上传成功的场库进场记录
        /// </summary>
        /// <param name="list"></param>
        public int UpdateHstParkEnterSuccess(List<HstParkEnterModel> list)
        {
            int row = 0;
            if (list != null && list.Count > 0)
            {
                // Each model goes through the single-record overload, so its exception handling
                // applies per record.
                foreach (HstParkEnterModel model in list)
                {
                    row += UpdateHstParkEnterSuccess(model);
                }
            }
            return row;
        }

        /// <summary>
        /// 更新指定场库进场记录的停车点信息
        /// </summary>
        /// <param name="autoId">进场记录自增列</param>
        /// <param name="parkingSpot">停车点信息</param>
        public int UpdateHstParkingSpot(int autoId, HstParkingSpot.HstParkingSpotModel parkingSpot)
        {
            int row = 0;
            try
            {
                row += HstParkEnterDao.UpdateHstParkingSpot(autoId, parkingSpot);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新指定场库进场记录[{0}]的停车点信息时出现错误。", autoId), ex);
            }
            return row;
        }

        /// <summary>
        /// 获取未上传的进场记录列表
        /// </summary>
        /// <returns>列表</returns>
        public List<HstParkEnterModel> GetUnuploadList(int dataType = 0)
        {
            List<HstParkEnterModel> list = HstParkEnterDao.GetUnuploadList(dataType);
            if (list == null || list.Count == 0)
                return list;
            // Only records whose TotRemainNum is empty are filled. Values already stored on a
            // record are kept.
            var parkingSpotSvr = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            var pSpot = parkingSpotSvr.GetList(); //读取最新的
            if (pSpot != null && pSpot.Count > 0)
            {
                foreach (var enterModel in list)
                {
                    // The three remaining-space fields are copied together from the first spot
                    // entry, so they stay consistent.
                    if(!string.IsNullOrEmpty(enterModel.TotRemainNum)) continue;
                    // Only pSpot[0] is used, even when the service returns several entries.
                    enterModel.TotRemainNum = pSpot[0].TotRemainNum;
                    enterModel.MonthlyRemainNum = pSpot[0].MonthlyRemainNum;
                    enterModel.GuesRemainNum = pSpot[0].GuesRemainNum;
                }
            }
            return list;
        }
        /// <summary>
        /// 根据时间获取未上传的进场记录列表
        /// </summary>
        /// <returns>列表</returns>
        public List<HstParkEnterModel> GetUnuploadListByTime(DateTime start, DateTime end ,int dataType = 0)
        {
            List<HstParkEnterModel> list = HstParkEnterDao.GetUnuploadListByTime(start,end,dataType);
            if (list == null || list.Count == 0)
                return list;
            var parkingSpotSvr = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            var pSpot = parkingSpotSvr.GetList(); //读取最新的
            if (pSpot != null && pSpot.Count > 0)
            {
                foreach (var enterModel in list)
                {
                    if (!string.IsNullOrEmpty(enterModel.TotRemainNum)) continue;
                    enterModel.TotRemainNum = pSpot[0].TotRemainNum;
                    enterModel.MonthlyRemainNum = pSpot[0].MonthlyRemainNum;
                    enterModel.GuesRemainNum = pSpot[0].GuesRemainNum;
                }
            }
            return list;
        }

        #endregion

        #region ==============上传进场【历史】数据=================
        /// <summary>
        /// 更新单条上传成功的场库进场记录
        /// </summary>
        /// <param name="model">场库进场记录</param>
        public int UpdateHisHstParkEnterSuccess(HstParkEnterModel model)
        {
            // Same error contract as the real-time overload, but it writes through the history
            // save path.
            int row = 0;
            try
            {
                row += HstParkEnterDao.SaveHisHstParkEnterSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库进场历史记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return row;
        }
        /// <summary>
        /// 更新多条上传成功的场库进场记录
        /// </summary>
        /// <param name="list"></param>
        public int UpdateHisHstParkEnterSuccess(List<HstParkEnterModel> list)
        {
            int row = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkEnterModel model in list)
                {
                    row += UpdateHisHstParkEnterSuccess(model);
                }
            }
            return row;
        }

        /// <summary>
        /// 获取未上传的进场【历史】记录列表
        /// </summary>
        /// <returns>列表</returns>
        public List<HstParkEnterModel> GetUnuploadHisList()
        {
            List<HstParkEnterModel> list = HstParkEnterDao.GetUnuploadHisList();
            if (list == null || list.Count == 0)
                return list;
            var parkingSpotSvr = ObjectFactory.GetService<HstParkingSpot.HstParkingSpotService>();
            var pSpot = parkingSpotSvr.GetList(); //读取最新的
            if (pSpot != null && pSpot.Count > 0)
            {
                foreach (var enterModel in list)
                {
                    if (!string.IsNullOrEmpty(enterModel.TotRemainNum)) continue;
                    enterModel.TotRemainNum = pSpot[0].TotRemainNum;
                    enterModel.MonthlyRemainNum = pSpot[0].MonthlyRemainNum;
                    enterModel.GuesRemainNum = pSpot[0].GuesRemainNum;
                }
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 根据查询日期查询进场车辆的hzUids
        /// </summary>
        /// <param name="date">查询日期</param>
        /// <returns></returns>
        public string[] GetZenrerioUIDs(DateTime date)
        {
            return HstParkEnterDao.GetZenrerioUIDs( date);
        }

        /// <summary>
        /// 根据hzcsdn的hzUid获取本地APP心跳的场库进场记录
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        public HstParkEnterModel GetZenrerioParkEnter(string zenrerioUid)
        {
            return HstParkEnterDao.GetZenrerioParkEnter(zenrerioUid);
        }

        /// <summary>
        /// 更新进场记录的hzUID,修改为uuId的值
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="uuId"></param>
        public int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            return HstParkEnterDao.UpdateHzUidToUUid(hzUid, uuId);
        }

        /// <summary>
        /// 根据指定hzcsdn的uId获取进场信息
        /// </summary>
        /// <param name="hzuId"></param>
        /// <returns></returns>
        public HstParkEnterModel GetEnterModel(string hzuId)
        {
            return HstParkEnterDao.GetEnterModel(hzuId);
        }

        /// <summary>
        /// Pass-through with no error handling, so DAO exceptions reach the caller.
        /// </summary>
        public int GetInCout()
        {
            return HstParkEnterDao.GetInCout();
        }

        /// <summary>
        /// 更新进场图片ID
        /// </summary>
        /// <param name="hzUid">平台车辆ID</param>
        /// <param name="pictureId">进场图片ID,多个图片用分号;分隔</param>
        /// <returns>1成功，0失败</returns>
        public int UpdatePictureId(string hzUid, string pictureId)
        {
            return HstParkEnterDao.UpdatePictureId(hzUid,pictureId);
        }

        /// <summary>
        /// Overload keyed by plate number, distinct from the autoId overload that takes the same
        /// status.
        /// </summary>
        public int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            return HstParkEnterDao.UpdateUploadStatus(plateNo,  uploadStatus);
        }
    }
}
