/*
 * Records charge files that have been uploaded and lists those still waiting, by delegating to a
 * lazily created HstUploadFileDao. The list overload adds up the per-file results.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
    /// <summary>
    ///<para>Summary:历史流水表 的数据操作类，用于管理数据</para>
    ///<para>File Name:HstUploadFileBusiness.cs</para>
    ///<para>CreateTime:2016-02-17 8:45:03</para>
    ///</summary>
    public class HstUploadFileBusiness : HstUploadFileService
    {
        /// <summary>
        /// The DAO is created on first use through ObjectFactory and then reused by this instance.
        /// </summary>
        private HstUploadFileDao _hstParkEnterDao = null;
        private HstUploadFileDao HstUploadFileDao
        {
            get
            {
                if (_hstParkEnterDao == null)
                {
                    _hstParkEnterDao = ObjectFactory.GetDao<HstUploadFileDao>();
                }

                return _hstParkEnterDao; ;
            }
        }

        /// <summary>
        /// 保存HST已上传成功的文件列表。
        /// </summary>
        /// <returns></returns>
        public int UpdateHstUploadFileSuccess(HstUploadFileModel model)
        {
            // Exceptions are logged with the record's AutoId and give 0, so one failing file does
            // not stop the list overload.
            int rtn = 0;
            try
            {
                //保存上传文件的信息
                rtn += HstUploadFileDao.SaveHstUploadFileSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新上传成功的上传收费文件记录[" + model.AutoId + "]时出现错误。", ex);
            }

            return rtn;
        }

        /// <summary>
        /// 保存HST已上传成功的文件列表。
        /// </summary>
        /// <returns></returns>
        public int UpdateHstUploadFileSuccess(List<HstUploadFileModel> list)
        {
            int rtn = 0;
            // A null or empty list returns 0; otherwise the result is the sum of the per-file
            // results.
            if (list != null && list.Count > 0)
            {
                foreach (HstUploadFileModel model in list)
                {
                    rtn += UpdateHstUploadFileSuccess(model);
                }
            }

            return rtn;
        }

        /// <summary>
        /// 获取未上传列表
        /// </summary>
        /// <returns></returns>
        public List<HstUploadFileModel> GetUnuploadList()
        {
            return HstUploadFileDao.GetUnuploadList();
        }
    }
}
