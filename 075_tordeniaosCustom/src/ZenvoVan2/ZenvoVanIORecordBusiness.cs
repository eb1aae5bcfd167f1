/*
 * Wraps the DAO calls for in/out records awaiting upload, returning ResResult values instead of
 * throwing. Each method catches any exception, sets ErrCode to 1, puts the exception message in
 * ErrMsg and logs the error. Callers therefore check ErrCode rather than catching exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan2
{
    /// <summary>
    /// 进出记录业务类
    /// </summary>
    public class ZenvoVanIORecordBusiness : ZenvoVanIORecordService
    {
        #region 私有变量
        private ZenvoVanIORecordDao _zenvoVanIORecordDao;
        #endregion

        #region 私有属性
        /// <summary>
        /// 进出记录数据访问实例化
        /// </summary>
        private ZenvoVanIORecordDao ZenvoVanIORecordDao
        {
            get
            {
                if (_zenvoVanIORecordDao == null)
                {
                    _zenvoVanIORecordDao = ObjectFactory.GetDao<ZenvoVanIORecordDao>();
                }

                return _zenvoVanIORecordDao;
            }
        }
        #endregion

        /// <summary>
        /// 获取未上传的进出记录
        /// </summary>
        /// <returns></returns>
        public ResResult GetUnuploadIORecord()
        {
            ResResult res = new ResResult();

            try
            {
                List<ZenvoVanIORecordModel> ioRecords = ZenvoVanIORecordDao.GetUnuploadIORecord();
                // List is assigned only when records exist; with none, res keeps its default List
                // and ErrCode. Copying into List<ResultData> relies on the model type deriving
                // from ResultData.
                if (ioRecords != null && ioRecords.Count > 0)
                {
                    res.List = new List<ResultData>(ioRecords);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的进出记录时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新进出记录上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public ResResult UpdateIORecordUploadStatus(int autoID, int uploadStatus)
        {
            ResResult res = new ResResult();

            try
            {
                // Success is signalled only by ErrCode staying at its default; no affected-row
                // count is checked.
                ZenvoVanIORecordDao.UpdateIORecordUploadStatus(autoID, uploadStatus);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新进出记录的上传状态时出现错误"), ex);
            }

            return res;
        }
    }
}
