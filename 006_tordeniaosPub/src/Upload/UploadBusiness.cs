/*
 * Service layer that forwards calls to UploadDao, which is created through ObjectFactory on first
 * use and cached. The DBType property is stored on the DAO, so reading or setting it also forces
 * the DAO to be created. The list versions of the upload-success methods save each item
 * separately, log and skip any item that throws, and return the sum of the DAO's return values.
 * The single-item method and the getters do not catch, so their exceptions reach the caller.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.Pub.Upload
{
    public class UploadBusiness : UploadService
    {
        private UploadDao _uploadDao;

        /// <summary>
        /// There is no backing field here; both accessors go through UploadDao, which creates the
        /// DAO if it does not exist yet.
        /// </summary>
        public DBType DBType
        {
            get
            {
               return UploadDao.DBType;
            }
            set
            {
                UploadDao.DBType = value;
            }
        }

        private UploadDao UploadDao
        {
            get
            {
                if (_uploadDao == null)
                {
                    _uploadDao = ObjectFactory.GetDao<UploadDao>();
                }
                return _uploadDao;
            }
        }

        /// <summary>
        /// Each item gets its own try/catch, so one failure does not stop the rest. For example,
        /// three items returning 1, throwing, and 1 give a result of 2 with one error logged. A
        /// null or empty list returns 0 without touching the DAO.
        /// </summary>
        public int  UpdateUploadSuccess(List<UploadModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (UploadModel uploadModel in list)
                {
                    try
                    {
                        result+=UploadDao.SaveUploadSuccess(uploadModel);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新上传成功的记录[{0}]时出现错误。", uploadModel.AutoId), ex);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the list overload, this has no try/catch, so a DAO exception propagates to the
        /// caller.
        /// </summary>
        public int UpdateUploadSuccess(UploadModel uploadModel)
        {
            return UploadDao.SaveUploadSuccess(uploadModel);
        }

        /// <summary>
        /// This follows the same per-item pattern as UpdateUploadSuccess but calls
        /// SaveUploadSuccessByPkv, and it logs the same message text.
        /// </summary>
        public int  UpdateUploadSuccessByPkv(List<UploadModel> list)
        {
            int result = 0;
            if (list != null && list.Count > 0)
            {
                foreach (UploadModel uploadModel in list)
                {
                    try
                    {
                        result += UploadDao.SaveUploadSuccessByPkv(uploadModel);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新上传成功的记录[{0}]时出现错误。", uploadModel.AutoId), ex);
                    }
                }
            }
            return result;
        }
        #region 降级接口
        /// <summary>
        /// The DAO's return value is passed through unchanged.
        /// </summary>
        public int DeleteRepeatData()
        {
            return UploadDao.DeleteRepeatData();
        }
        /// <summary>
        /// 获取未上传的蓝牙卡列表
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadVipMemberList()
        {
            return UploadDao.GetUnuploadVipMemberList();
        }

        /// <summary>
        /// 获取未上传的设备列表
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadDeviceList()
        {
            // Passes 0 as maxCount. How 0 is treated is left to UploadDao.GetUnuploadDeviceList.
            return UploadDao.GetUnuploadDeviceList(0);
        }

        public List<UploadModel> GetUnuploadDeviceList(int maxCount)
        {
            return UploadDao.GetUnuploadDeviceList(maxCount);
        }
        

        /// <summary>
        /// 获取未上传的设备新装记录列表
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadNewDeviceList()
        {
            return UploadDao.GetUnuploadNewDeviceList();
        }

        public List<UploadModel> GetUnuploadPlsMapList()
        {
            return UploadDao.GetUnuploadPlsMapList();
        }

        public List<UploadModel> GetUnuploadPlsNavMapList()
        {
            return UploadDao.GetUnuploadPlsNavMapList();
        }

        public List<UploadModel> GetUnuploadCompanyList()
        {
            return UploadDao.GetUnuploadCompanyList();
        }

        /// <summary>
        /// 获取未上传的访客列表
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadGuestList()
        {
            return UploadDao.GetUnuploadGuestList();
        }

        public List<UploadModel> GetUnuploadUserList()
        {
            return UploadDao.GetUnuploadUserList();
        }

        /// <summary>
        /// 根据action获取未上传的人员列表
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadUserListByAction(int action)
        {
            // The action value selects the DAO's action overload of GetUnuploadUserList, while the
            // parameterless method above calls the other overload.
            return UploadDao.GetUnuploadUserList(action);
        }

        public bool InsertUploadUserData(UploadModel model)
        {
            return UploadDao.InsertUploadUserData(model);
        }

        public List<UploadModel> GetUnuploadDeptList()
        {
            return UploadDao.GetUnuploadDeptList();
        }
        #endregion
        #region 新协议上传
        /// <summary>
        /// tableName and maxCount are handed to the DAO unchanged, with no check here.
        /// </summary>
        public List<UploadModel> GetUnuploadInfos(string tableName, int maxCount)
        {
            return UploadDao.GetUnuploadInfos(tableName, maxCount);
        }
        
        #endregion
    }
}
