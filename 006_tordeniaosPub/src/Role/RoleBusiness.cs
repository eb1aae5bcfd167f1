/*
 * Serves role lookups by handing each call on to a RoleDao and returning its result unchanged.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Role
{
    public class RoleBusiness : RoleService
    {
        private RoleDao roleDao;
        /// <summary>
        /// The DAO is fetched from ObjectFactory on first access and cached in roleDao, so later
        /// calls reuse the same instance.
        /// </summary>
        private RoleDao RoleDao
        {
            get
            {
                if (roleDao == null)
                {
                    roleDao = ObjectFactory.GetDao<RoleDao>();
                }
                return roleDao;
            }
        }
        /// <summary>
        /// 根据角色ID取得角色
        /// </summary>
        public PubRoleInfoModel GetPubRoleInfoById(string autoId)
        {
            return RoleDao.GetPubRoleInfoById(autoId);
        }

        /// <summary>
        /// 取得角色一览
        /// </summary>
        public List<PubRoleInfoModel> GetRoleList(RoleConditionModel condition)
        {
            return RoleDao.GetRoleList(condition);
        }
    }
}
