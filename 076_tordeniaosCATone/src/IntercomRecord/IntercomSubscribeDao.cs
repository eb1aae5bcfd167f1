using System;
using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// Data access for operator subscriptions to intercom requests. Lookups go by autoId, by user,
    /// or by condition with paging. The update overloads key on requestId, not on the subscription
    /// autoId, and they pick their columns by argument types in the same way as the request DAO.
    /// </summary>
    public interface IntercomSubscribeDao
    {
        /// <summary>
        /// 获取订阅的对讲请求
        /// </summary>
        /// <param name="autoId">订阅记录编号</param>
        /// <returns>对讲请求</returns>
        IntercomSubscribeModel GetIntercomSubscribe(long autoId);

        /// <summary>
        /// 获取订阅的对讲请求
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <returns>对讲请求</returns>
        List<IntercomSubscribeModel> GetIntercomSubscribeList(int userId);

        /// <summary>
        /// 获取订阅的对讲请求列表
        /// </summary>
        /// <param name="model">条件实体模型</param>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns>包含满足条件的所有对讲请求</returns>
        DBQueryResult<IntercomSubscribeModel> GetIntercomSubscribeList(IntercomSubscribeModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加对讲请求
        /// </summary>
        /// <param name="model">对讲请求实体</param>
        /// <returns></returns>
        long AddIntercomSubscribe(IntercomSubscribeModel model);

        /// <summary>
        /// 更新对讲请求状态
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="status">对讲请求状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        int UpdateIntercomSubscribe(long requestId, int status);

        /// <summary>
        /// 更新对讲请求房间号
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="roomId">房间号</param>
        int UpdateIntercomSubscribe(long requestId, string roomId);

        /// <summary>
        /// 更新对讲请求响应人信息
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="roomId">房间号</param>
        /// <param name="status">对讲请求状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        /// <param name="responseUserID">应答人编号</param>
        int UpdateIntercomSubscribe(long requestId, string roomId, int status, int responseUserID);

        /// <summary>
        /// 删除定阅列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        int DeleteIntercomSubscribes(string ids);

        /// <summary>
        /// 删除给定时间之前的定阅列表
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        int DeleteIntercomSubscribesBefore(DateTime date);
    }
}
