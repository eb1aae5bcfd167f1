using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Role
{
    /// <summary>
    /// Data-access contract for roles. The role ID is passed as a string.
    /// </summary>
    public interface RoleDao
    {
        /// <summary>
        /// 得到指定ID的角色信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        PubRoleInfoModel GetPubRoleInfoById(string autoId);

        /// <summary>
        /// Lists the roles that match the condition.
        /// </summary>
        List<PubRoleInfoModel> GetRoleList(RoleConditionModel condition);
    }
}
