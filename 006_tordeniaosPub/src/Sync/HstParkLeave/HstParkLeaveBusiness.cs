/*
 * Exposes leave-record operations for a sync process by forwarding to a data-access object, which
 * is created on first use from the yktType given to the constructor. These operations add records,
 * set upload status, mark uploads as successful, read failed uploads, totals and identifiers, and
 * delete records. The success-marking methods catch and log any exception and count 0 for that
 * record, so the list overloads keep going and return only the sum of what succeeded.
 * Photo-related calls either reuse the record paths, return a fixed value or throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Web;

using Newtonsoft.Json;

using tordenia.os.Util;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Pub.Sync.HstParkingSpot;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    public partial class HstParkLeaveBusiness : HstParkLeaveService
    {
        /// <summary>
        /// Stays null until the property below is first read.
        /// </summary>
        private HstParkLeaveDao _hstParkLeaveDao = null;
        private HstParkLeaveDao HstParkLeaveDao
        {
            get
            {
                // The DAO is chosen by the value _yktType holds at the first access, and every
                // later call reuses that same instance.
                if (this._hstParkLeaveDao == null)
                {
                    this._hstParkLeaveDao = ObjectFactory.GetDao<HstParkLeaveDao>(this._yktType);
                }

                return this._hstParkLeaveDao;
            }
        }

        /// <summary>
        /// Leaves _yktType at its field initializer value "1".
        /// </summary>
        public HstParkLeaveBusiness() { }

        /// <param name="yktType"></param>
        public HstParkLeaveBusiness(string yktType) 
        {
            // Field initializers run before this body, so the passed value replaces the default
            // "1"; a null is stored as it is and later handed to ObjectFactory.GetDao.
            this._yktType = yktType;
        }
        private string _yktType = "1";

        public int AddParkLeave(HstParkLeaveModel model)
        {
            return this.HstParkLeaveDao.AddParkLeave(model);
        }

        /// <summary>
        /// 更新出场记录的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public virtual int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            
            // Selects the record by its automatic id; the overload near the end of the class
            // selects by plate number instead.
            return this.HstParkLeaveDao.UpdateUploadStatus(autoId, uploadStatus);
        }

        /// <summary>
        /// 出场图片信息上传状态不做更新，直接返回1
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public virtual int UpdateUploadParkLeavePhotoStatus(long autoId, int uploadStatus)
        {
            return 1;
        }

        /// <summary>
        /// 更新上传成功的出场记录状态
        /// </summary>
        /// <param name="model">当前对象</param>
        /// <returns></returns>
        public virtual int UpdateHstParkLeaveSuccess(HstParkLeaveModel model)
        {
            int count = 0;

            try
            {
                // The DAO's count is added only if the save returns; if it throws, count stays 0
                // and the error is logged with the record's AutoId instead of reaching the caller.
                count += this.HstParkLeaveDao.SaveHstParkLeaveSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库出场记录[{0}]时出现错误。", model.AutoId), ex);
            }

            return count;
        }

        /// <summary>
        /// 更新上传成功的出场记录状态
        /// </summary>
        /// <param name="model">出场记录</param>
        /// <returns></returns>
        public virtual int UpdateParkLeavePhotoSuccess(HstParkLeaveModel model)
        {
            // A photo success goes through the same save as the record itself, so both are
            // recorded by one DAO call.
            return UpdateHstParkLeaveSuccess(model);
        }

        /// <summary>
        /// 更新上传成功的出场记录状态
        /// </summary>
        /// <param name="list">场库出场记录集合</param>
        /// <returns></returns>
        public virtual int UpdateHstParkLeaveSuccess(List<HstParkLeaveModel> list)
        {
            int count = 0;
            // A null or empty list returns 0 without touching the DAO.
            if (list != null && list.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    // Each record is saved on its own: if three saves each report 1 and the second
                    // throws, the result is 2, and the first and third are still saved.
                    count += this.UpdateHstParkLeaveSuccess(model);
                }
            }
            return count;
        }

        /// <summary>
        /// 更新指定出场记录的停车点信息
        /// </summary>
        /// <param name="autoId">场库出场记录的自增编号</param>
        /// <param name="parkingSpot">场库停车点信息</param>
        /// <returns></returns>
        public virtual int UpdateHstParkingSpot(long autoId, HstParkingSpot.HstParkingSpotModel parkingSpot)
        {
            int count = 0;

            try
            {
                // As with the success save, a failure is logged with autoId and yields 0 rather
                // than an exception.
                count += this.HstParkLeaveDao.UpdateHstParkingSpot(autoId, parkingSpot);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新指定场库出场记录[{0}]的停车点信息时出现错误。", autoId), ex);
            }

            return count;
        }

        /// <summary>
        /// 获取出场图片未上传的数据列表（不支持）
        /// </summary>
        /// <param name="dataType">数据格式，0 Json格式 1 xml格式</param>
        /// <returns></returns>
        public virtual List<HstParkLeaveModel> GetUnuploadListByMaxPicUploadStatus(int dataType = 0)
        {
            // Every call throws, whatever dataType is passed.
            throw new NotSupportedException("Hst不支持");
        }
        
        /// <summary>
        /// 获取上传失败的出场记录数
        /// </summary>
        /// <returns></returns>
        public virtual int GetUploadFailedCount()
        {
            return this.HstParkLeaveDao.GetUploadFailedCount();
        }

        /// <summary>
        /// 获取上传失败的出场图片记录数
        /// </summary>
        /// <returns></returns>
        public virtual int GetUploadParkOutPhotoFailedCount()
        {
            // Reads the same DAO count as GetUploadFailedCount, so the two methods return the same
            // value.
            return this.HstParkLeaveDao.GetUploadFailedCount();
        }
        
        /// <summary>
        /// 获取上传失败的出场记录集合
        /// </summary>
        /// <returns></returns>
        public virtual List<HstUploadFailedModel> GetUploadFailedList()
        {
            return this.HstParkLeaveDao.GetUploadFailedList();
        }

        /// <summary>
        /// 更新上传成功的历史出场记录状态
        /// </summary>
        /// <param name="model">当前对象</param>
        /// <returns></returns>
        public virtual int UpdateHisHstParkLeaveSuccess(HstParkLeaveModel model)
        {
            int count = 0;

            try
            {
                // Same pattern as UpdateHstParkLeaveSuccess but routed to the history save; the
                // log text matches the one used there, so only the stack trace shows which path
                // failed.
                count += this.HstParkLeaveDao.SaveHisHstParkLeaveSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库出场记录[{0}]时出现错误。", model.AutoId), ex);
            }

            return count;
        }

        /// <summary>
        /// 更新上传成功的历史出场记录状态
        /// </summary>
        /// <param name="list">场库出场记录集合</param>
        /// <returns></returns>
        public virtual int UpdateHisHstParkLeaveSuccess(List<HstParkLeaveModel> list)
        {
            int count = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkLeaveModel model in list)
                {
                    // Each record goes through the single-record overload, so one failure only
                    // drops that record from the sum.
                    count += this.UpdateHisHstParkLeaveSuccess(model);
                }
            }
            return count;
        }

        public virtual HstParkTotalModel GetHstParkTotal(DateTime date)
        {
            // The date is passed through as given; how it is matched against stored records is
            // decided by the DAO.
            return this.HstParkLeaveDao.GetHstParkTotal(date);
        }

        /// <summary>
        /// 通过HZ出场时间获取HZUID集合
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public virtual string[] GetZenrerioUIDs(DateTime date)
        {
            return this.HstParkLeaveDao.GetZenrerioUIDs(date);
        }

        /// <summary>
        /// 获取出场信息
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        public virtual HstParkLeaveModel GetParkOut(string zenrerioUid)
        {
            return this.HstParkLeaveDao.GetParkOut(zenrerioUid);
        }

        /// <summary>
        /// 将HZUID更新为UUID
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="uuId"></param>
        /// <returns></returns>
        public virtual int UpdateHzUidToUUid(string hzUid, string uuId)
        {
            return this.HstParkLeaveDao.UpdateHzUidToUUid(hzUid,uuId);
        }

        /// <summary>
        /// 通过业务流水号获取HZID
        /// </summary>
        /// <param name="bizSn"></param>
        /// <returns></returns>
        public virtual string GetHzidByBizsn(string bizSn)
        {
            return this.HstParkLeaveDao.GetHzidByBizsn(bizSn);
        }

        /// <summary>
        ///通过YKTUID 获取出场信息
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        public virtual HstParkLeaveModel GetParkOutModel(string zenrerioUid)
        {
            // Takes the same identifier string as GetParkOut but calls a different DAO method.
            return this.HstParkLeaveDao.GetParkOutModel(zenrerioUid);
        }

        /// <summary>
        /// 获取HZ出场记录数
        /// </summary>
        /// <returns></returns>
        public virtual int GetOutCount()
        {
            return this.HstParkLeaveDao.GetOutCount();
        }

        /// <summary>
        /// 变更图片ID
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="pictureId"></param>
        /// <returns></returns>
        public virtual int UpdatePictureId(string hzUid, string pictureId)
        {
            return this.HstParkLeaveDao.UpdatePictureId(hzUid, pictureId);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public virtual int Delete(long autoId)
        {
            // Removes one record by its automatic id; the overload below removes by time range.
            return this.HstParkLeaveDao.Delete(autoId);
        }

        /// <summary>
        /// 删除HZ出场记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public int Delete(DateTime startTime, DateTime endTime)
        {
            // Unlike the other public operations, this one is not virtual, so a derived class
            // cannot replace it; both bounds go straight to the DAO.
            return this.HstParkLeaveDao.Delete(startTime, endTime);
        }

        /// <summary>
        /// 按车牌号更新上传状态
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public virtual int UpdateUploadStatus(string plateNo, int uploadStatus)
        {
            // Selects records by plate number rather than by id; which rows match is left to the
            // DAO.
            return this.HstParkLeaveDao.UpdateUploadStatus(plateNo, uploadStatus);
        }
    }
}
