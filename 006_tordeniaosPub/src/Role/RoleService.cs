/*
 * WCF contract that mirrors RoleDao. It fetches one role by its string ID, or lists roles filtered
 * by update time and role-group type.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Role
{
    [ServiceContract]
    public interface RoleService
    {
        [OperationContract]
        PubRoleInfoModel GetPubRoleInfoById(string autoId);

        /// <summary>
        /// 获取权限组列表
        /// </summary>
        /// <param name="condition">条件对象（包含更新时间和需要获取的权限组类型）</param>
        /// <returns>权限组表数据</returns>
        [OperationContract]
        List<PubRoleInfoModel> GetRoleList(RoleConditionModel condition);
    }
}
