using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Role
{
    /// <summary>
    /// WCF contract for roles, mirroring RoleDao.
    /// </summary>
    [ServiceContract]
    public interface RoleService
    {
        /// <summary>
        /// 得到指定ID的角色信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        [OperationContract]
        PubRoleInfoModel GetPubRoleInfoById(string autoId);

        /// <summary>
        /// Lists the roles that match the condition.
        /// </summary>
        [OperationContract]
        List<PubRoleInfoModel> GetRoleList(RoleConditionModel condition);
    }
}
