/*
 * Data-access contract for role groups, read singly or as a filtered list.
 */
using System.Collections.Generic;

namespace tordenia.os.Pub.Role
{
    public interface RoleDao
    {
        /// <summary>
        /// autoId is a string here, so a numeric ID must be converted before the call.
        /// </summary>
        PubRoleInfoModel GetPubRoleInfoById(string autoId);

        /// <summary>
        /// 获取权限组列表
        /// </summary>
        /// <param name="condition">条件对象（包含更新时间和需要获取的权限组类型）</param>
        /// <returns>权限组表数据</returns>
        List<PubRoleInfoModel> GetRoleList(RoleConditionModel condition);
    }
}
