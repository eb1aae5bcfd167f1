/*
 * Resource entity plus an expanded flag. It is the node shape GetRoleResourceAllByCache
 * serializes.
 */
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public class RoleResourceTree : Pub_Role_Resource
    {
        /// <summary>
        /// 是否展开
        /// </summary>
        public bool expanded
        {
            get;
            set;
        }
    }
}
