using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// 完整停车记录业务类。
    /// </summary>
    public class HstParkRecordBusiness : HstParkRecordService
    {
        /// <summary>
        /// 完整停车记录Dao对象
        /// </summary>
        private HstParkRecordDao _hstParkRecordDao;


        /// <summary>
        /// 完整停车记录Dao对象
        /// </summary>
        private HstParkRecordDao HstParkRecordDao
        {
            get
            {
                if (_hstParkRecordDao == null)
                {
                    _hstParkRecordDao = ObjectFactory.GetDao<HstParkRecordDao>();
                }
                return _hstParkRecordDao;
            }
        }

        /// <summary>
        /// 更新完整停车记录上传状态。
        /// </summary>
        /// <param name="model">完整停车记录对象。</param>
        /// <returns></returns>
        public int UpdateHstParkRecordSuccess(HstParkRecordModel model)
        {
            // A failure is logged and counted as 0, so one bad record does not stop the caller.
            int result = 0;
            try
            {
                result += HstParkRecordDao.SaveHstParkRecordSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("更新上传成功的完整停车记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新完整停车记录上传状态。
        /// </summary>
        /// <param name="list">完整停车记录列表。</param>
        /// <returns></returns>
        public int UpdateHstParkRecordSuccess(List<HstParkRecordModel> list)
        {
            // Returns the total affected-row count across the list. It is 0 for a null or empty
            // list and also drops any records that failed.
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkRecordModel model in list)
                {
                    result += UpdateHstParkRecordSuccess(model);
                }
            }
            return result;
        }

        /// <summary>
        /// 得到未上传的完整停车记录列表。
        /// </summary>
        /// <returns></returns>
        public List<HstParkRecordModel> GetUnuploadList()
        {
            return HstParkRecordDao.GetUnuploadList();
        }

        /// <summary>
        /// 更新完整停车记录历史上传状态。
        /// </summary>
        /// <returns></returns>
        public int UpdateHisHstParkRecordSuccess(HstParkRecordModel model)
        {
            // Same failure handling as UpdateHstParkRecordSuccess, applied to the history record.
            int result = 0;
            try
            {
                result += HstParkRecordDao.SaveHisHstParkRecordSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("更新上传成功的完整停车记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新完整停车记录历史上传状态。
        /// </summary>
        public int UpdateHisHstParkRecordSuccess(List<HstParkRecordModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkRecordModel model in list)
                {
                    result += UpdateHisHstParkRecordSuccess(model);
                }
            }
            return result;
        }

        /// <summary>
        /// 得到未上传的完整停车记录历史列表。
        /// </summary>
        public List<HstParkRecordModel> GetUnuploadHisList()
        {
            return HstParkRecordDao.GetUnuploadHisList();
        }
    }
}
