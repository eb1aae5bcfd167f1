using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户关系
    /// </summary>
    public interface UserRelationDao
    {
        /// <summary>
        /// Returns the generated request id as a long; later calls use it as requestId.
        /// </summary>
        long AddUserRelation(UserRelationModel user);

        /// <summary>
        /// Deletes one relation by its request id.
        /// </summary>
        int DeleteUserRelation(long requestId);

        /// <summary>
        /// Deletes by area, requested user and requester type, which can remove more than one
        /// request.
        /// </summary>
        int DeleteUserRelation(int areaId, int requestedUserId, UserType requestType);

        /// <summary>
        /// The model must carry the request id of the row to change.
        /// </summary>
        int UpdateUserRelation(UserRelationModel user);

        /// <summary>
        /// Changes only the status column; confirm, reject, use and suspend flows go through status
        /// values like this one.
        /// </summary>
        int UpdateUserRelationStatus(long requestId, int status);

        /// <summary>
        /// Single lookup by the long request id returned from AddUserRelation.
        /// </summary>
        UserRelationModel GetUserRelation(long requestId);
        /// <summary>
        /// 取用户关系,三个参数，并非全部条件（全部条件是四个）
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestedUserId"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        UserRelationModel GetUserRelation(int userId, int requestedUserId, int areaId);
        /// <summary>
        /// 取用户关系
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="requestedUserId"></param>
        /// <param name="requestType"></param>
        /// <param name="deptNo"></param>
        /// <returns></returns>
        UserRelationModel GetUserRelation(int areaId, int requestedUserId, UserType requestType, string deptNo);
        /// <summary>
        /// 取用户关系列表
        /// </summary>
        /// <param name="requestedUserId"></param>
        /// <param name="AreaId"></param>
        /// <returns></returns>
        List<UserRelationModel> GetUserRelationList(int requestedUserId, int areaId);

        /// <summary>
        /// 取关联用户
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <returns></returns>
        List<UserRelationModel> GetUserRelationList(int userId);

        /// <summary>
        /// 取得与自己有三种关系的用户关系数目
        /// </summary>
        /// <returns></returns>
        int GetUserRelationCount(int userId);
        /// <summary>
        /// 获取用户关系记录列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        List<UserRelationModel> GetUserRelationList(UserConditionModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 获取用户关系记录条数
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        int GetUserRelationCount(UserConditionModel condition);
        /// <summary>
        /// 根据请求用户地区ID获取用户关系列表（路由重分发汇总之后用）
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<UserRelationModel> GetMyUserRelationList(int userId);

    }
}
