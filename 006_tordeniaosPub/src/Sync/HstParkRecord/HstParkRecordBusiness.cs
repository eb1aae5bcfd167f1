/*
 * Business layer for complete parking records. It reads current and history records that have not
 * been uploaded and marks uploaded ones, forwarding each call to a lazily created
 * HstParkRecordDao. The single-record success updates catch and log any exception and return 0, so
 * the list overloads sum what succeeded and carry on past failures. Unlike the park-entry business
 * class, the unuploaded lists come back from the DAO unchanged, with no remaining-space counts
 * filled in.
 */
using System;
using System.Collections.Generic;

//添加命名空间引用
using tordenia.os.Util;
using static tordenia.os.Communicator.ServerConfig;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// 完整停车记录业务类
    /// </summary>
    public class HstParkRecordBusiness : HstParkRecordService
    {
        private HstParkRecordDao _hstParkRecordDao = null;
        private HstParkRecordDao HstParkRecordDao
        {
            get
            {
                // Built without a type argument on first access and reused afterwards.
                if (_hstParkRecordDao == null)
                {
                    _hstParkRecordDao = ObjectFactory.GetDao<HstParkRecordDao>();
                }
                return _hstParkRecordDao;
            }
        }
  

        /// <summary>
        /// 更新服务器上传成功的单个完整停车记录
        /// </summary>
        /// <param name="model">完整停车记录信息</param>
        /// <returns>成功修改的记录数</returns>
        public int UpdateHstParkRecordSuccess(HstParkRecordModel model)
        {
            int result = 0;
            try
            {
               result += HstParkRecordDao.SaveHstParkRecordSuccess(model);
            }
            catch (Exception ex)
            {
                // The log entry includes the record's AutoId. The exception is not rethrown, so
                // the result stays 0.
                Logger.GetRoot().Error(string.Format("更新上传成功的完整停车记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新服务器上传成功的完整停车记录列表
        /// </summary>
        /// <param name="list">完整停车记录列表</param>
        /// <returns>成功修改的记录数</returns>
        public int UpdateHstParkRecordSuccess(List<HstParkRecordModel> list)
        {
            int result = 0;
            // Null or empty input gives 0 and makes no DAO calls.
            if (list != null && list.Count > 0)
            {
                foreach (HstParkRecordModel item in list)
                {
                    result += UpdateHstParkRecordSuccess(item);
                }
            }
            return result;
        }

        /// <summary>
        /// 查询未上传的完整停车记录列表。
        /// </summary>
        /// <returns>完整停车记录列表</returns>
        public List<HstParkRecordModel> GetUnuploadList()
        {
            // Whatever the DAO returns, including null, is passed back as is.
            return HstParkRecordDao.GetUnuploadList();
        }


        /// <summary>
        /// 更新服务器上传成功的单个完整停车历史记录
        /// </summary>
        /// <param name="model">完整停车记录信息</param>
        /// <returns>成功修改的记录数</returns>
        public int UpdateHisHstParkRecordSuccess(HstParkRecordModel model)
        {
            int result = 0;
            try
            {
                result += HstParkRecordDao.SaveHisHstParkRecordSuccess(model);
            }
            catch (Exception ex)
            {
                // The exception is logged with the AutoId and swallowed, so this record counts as
                // 0.
                Logger.GetRoot().Error(string.Format("更新上传成功的完整停车记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新服务器上传成功的完整停车历史记录列表
        /// </summary>
        /// <param name="list">完整停车记录列表</param>
        /// <returns>成功修改的记录数</returns>
        public int UpdateHisHstParkRecordSuccess(List<HstParkRecordModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstParkRecordModel item in list)
                {
                    // Each history record is saved on its own, and failures count as 0 in the
                    // total.
                    result += UpdateHisHstParkRecordSuccess(item);
                }
            }
            return result;
        }

        /// <summary>
        /// 查询未上传的完整停车历史记录列表。
        /// </summary>
        /// <returns>完整停车记录列表</returns>
        public List<HstParkRecordModel> GetUnuploadHisList()
        {
            // Passed through unchanged from the DAO's history query.
            return HstParkRecordDao.GetUnuploadHisList();
        }

    }
}
