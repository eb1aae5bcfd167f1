/*
 * Manages a user's intercom admin rights, with one right per area. Reads pass straight to the
 * rights DAO and are wrapped in a ResResult. Updates replace the user's whole set of rights inside
 * one transaction on that DAO, and each area is checked against the area DAO first. Both methods
 * report failure through ErrCode 1 and the exception message instead of throwing.
 */
using tordenia.os.CATone.IntercomAdminRight;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.CATone.IntercomAdminRight
{
    /// <summary>
    /// 对讲管理员权限相关管理类
    /// </summary>
    public class IntercomAdminRightBusiness : IntercomAdminRightService
    {
        private IntercomAdminRightDao _intercomAdminRightDao = null;
        private Area.AreaDao _areaDao = null;

        /// <summary>
        /// Created through ObjectFactory on first use and then reused for the life of this business
        /// object. UpdateIntercomAdminRight opens its transaction on this same instance.
        /// </summary>
        private IntercomAdminRightDao IntercomAdminRightDao
        {
            get
            {
                if (_intercomAdminRightDao == null)
                {
                    _intercomAdminRightDao = ObjectFactory.GetDao<IntercomAdminRightDao>();
                }
                return _intercomAdminRightDao;
            }
        }
        private Area.AreaDao AreaDao
        {
            get
            {
                if (_areaDao == null)
                {
                    _areaDao = ObjectFactory.GetDao<Area.AreaDao>();
                }
                return _areaDao;
            }
        }
        /// <summary>
        /// 获取指定的对讲管理员权限
        /// </summary>
        /// <param name="userId">userId</param>
        /// <returns>对讲管理员权限信息</returns>
        public virtual ResResult GetIntercomAdminRightList(int userId)
        {
            ResResult res = new ResResult();
            try
            {
                List<IntercomAdminRightModel> listInfo = this.IntercomAdminRightDao.GetIntercomAdminRightList(userId);
                // When the DAO returns null, List keeps whatever value a new ResResult gives it.
                if (listInfo != null)
                {
                    res.List = new List<ResultData>(listInfo);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定的对讲管理员权限时出现错误【{0}】", userId), ex);
            }
            return res;
        }

        /// <summary>
        /// 更新用户的对讲管理员权限
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="areaIDs">场区ID集合</param>
        /// <param name="updateUserID">更新人员</param>
        /// <returns>是否处理成功</returns>
        public ResResult UpdateIntercomAdminRight(int userId, int[] areaIDs, int updateUserID)
        {
            ResResult res = new ResResult();
            ((DaoBase)this.IntercomAdminRightDao).BeginTransaction();
            // The rights are replaced by deleting them all and then adding the new ones, so a null
            // or empty areaIDs leaves the user with no rights. An unknown area throws, and the
            // rollback then also restores the rights just deleted, so a partial update is not
            // committed. Each ID is added as given, so a duplicate ID is added twice.
            try
            {
                this.IntercomAdminRightDao.DeleteIntercomAdminRight(userId);//清空用户管理员权限
                if (areaIDs != null && areaIDs.Length > 0)
                {//为用户增加设定的对讲管理员权限
                    foreach (int areaID in areaIDs)
                    {
                        Park.Area.AreaParamsModel areaInfo = AreaDao.GetAreaParams(areaID);
                        if (areaInfo == null)
                        {
                            throw new Exception(string.Format("[{0}]场区不存在。", areaID));
                        }
                        //增加用户管理员权限
                        this.IntercomAdminRightDao.AddIntercomAdminRight(new IntercomAdminRightModel(userId, areaID, updateUserID));
                    }
                }
                ((DaoBase)this.IntercomAdminRightDao).CommitTransaction();
            }
            catch (Exception ex)
            {
                ((DaoBase)this.IntercomAdminRightDao).RollbackTransaction();
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("管理员【{0}】为用户【{1}】更新对讲管理员权限时出现错误", updateUserID, userId), ex);
            }
            return res;
        }
    }
}
