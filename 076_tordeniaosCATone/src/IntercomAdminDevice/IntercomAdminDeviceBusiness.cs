/*
 * Wraps the intercom admin device DAO so that every operation returns a ResResult instead of
 * throwing. The operations are listing, adding with a duplicate check, and three ways of deleting:
 * by user, area and device number, by one auto ID, or by an ID string. Each public method builds a
 * fresh result, calls the lazily created DAO, and on any exception sets ErrCode to 1, copies the
 * exception message and logs it. Callers must therefore check ErrCode rather than catch
 * exceptions.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomAdminDevice
{
    /// <summary>
    /// 对讲管理员设备业务类
    /// </summary>
    public class IntercomAdminDeviceBusiness : IntercomAdminDeviceService
    {
        /// <summary>
        /// Cached DAO instance, null until the IntercomAdminDeviceDao property is first read.
        /// </summary>
        private IntercomAdminDeviceDao _intercomAdminDeviceDao;

        private IntercomAdminDeviceDao IntercomAdminDeviceDao
        {
            get
            {
                // First access resolves the DAO from ObjectFactory, and later calls reuse the same
                // instance.
                if (_intercomAdminDeviceDao == null)
                {
                    _intercomAdminDeviceDao = ObjectFactory.GetDao<IntercomAdminDeviceDao>();
                }
                return _intercomAdminDeviceDao;
            }
        }

        /// <summary>
        /// 获取对讲管理员设备列表
        /// </summary>
        /// <param name="userId">对讲管理员用户ID</param>
        /// <returns>设备列表</returns>
        public ResResult GetIntercomAdminDeviceList(int userId)
        {
            var result = new ResResult();
            try
            {
                var devs = IntercomAdminDeviceDao.GetIntercomAdminDeviceList(userId);
                // A null return is treated as having no devices: List keeps the value the
                // ResResult constructor gave it, and ErrCode is left untouched.
                if (devs != null)
                {
                    // Copies the DAO's items into a new List<ResultData>, which requires that the
                    // DAO's element type is ResultData or derives from it.
                    result.List = new List<ResultData>(devs);
                }
            }
            catch (Exception ex)
            {
                // ErrCode 1 marks failure and carries the exception text, while the log line also
                // records the user ID that was queried.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取对讲管理员设备列表时出现错误【{0}】", userId), ex);
            }
            return result;
        }

       /// <summary>
       /// 添加对讲管理员设备
       /// </summary>
       /// <param name="model">实体</param>
        /// <returns>结果</returns>
        public ResResult AddIntercomAdminDevice(IntercomAdminDeviceModel model)
        {
            var result = new ResResult();
            try
            {
                // Duplicate check on the (UserID, AreaID, DeviceNo) triple before inserting. A
                // match returns a new ResResult(1, "设备已存在") at once, so the existing row is never
                // touched. The check and the insert are two separate DAO calls.
                if (IntercomAdminDeviceDao.ExistsIntercomAdminDevice(model.UserID, model.AreaID, model.DeviceNo))
                {
                    return new ResResult(1, "设备已存在");
                }
                // Reached only when no matching triple exists. A null model throws at model.UserID
                // above and ends in the catch with ErrCode 1.
                IntercomAdminDeviceDao.AddIntercomAdminDevice(model);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error("添加对讲管理员设备时出现错误", e);
            }
            return result;
        }

        /// <summary>
        /// 删除对讲管理员设备
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="areaId">区域ID</param>
        /// <param name="deviceNo">设备号</param>
        /// <returns>结果</returns>
        public ResResult DeleteIntercomAdminDevice(int userId, int areaId, string deviceNo)
        {
            var result = new ResResult();
            try
            {
                // Deletes by the same triple that AddIntercomAdminDevice uses for its duplicate
                // check, and the result does not report how many rows went.
                IntercomAdminDeviceDao.DeleteIntercomAdminDevice(userId, areaId, deviceNo);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除对讲管理员设备时出现错误【UserID={0}, AreaID={1}, DeviceNo={2}】",
                    userId, areaId, deviceNo), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除对讲管理员设备
        /// </summary>
        /// <param name="autoId">自动ID</param>
        /// <returns>结果</returns>
        public ResResult DeleteIntercomAdminDeviceByID(long autoId)
        {
            var result = new ResResult();
            try
            {
                // The long type of autoId selects the DAO's single-ID overload of
                // DeleteIntercomAdminDevice.
                IntercomAdminDeviceDao.DeleteIntercomAdminDevice(autoId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除对讲管理员设备时出现错误【AutoID={0}】", autoId), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除对讲管理员设备
        /// </summary>
        /// <param name="autoIDs">自动ID</param>
        /// <returns>结果</returns>
        public ResResult DeleteIntercomAdminDeviceByIDCollection(string autoIDs)
        {
            var result = new ResResult();
            try
            {
                // The string goes to the DAO's string overload unchanged, and no parsing or
                // validation happens here.
                IntercomAdminDeviceDao.DeleteIntercomAdminDevice(autoIDs);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除对讲管理员设备时出现错误【AutoID={0}】", autoIDs), ex);
            }
            return result;
        }
    }
}
