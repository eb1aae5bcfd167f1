using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// Data access for intercom requests. The three UpdateIntercomRequest overloads differ only by
    /// parameters, so the argument types choose which columns change. Passing an int picks the
    /// status update, a string picks the room number, and the four-argument form sets room, status
    /// and responder together. The int results are presumably affected row counts, but the shown
    /// code does not prove it. AddIntercomRequest returns the new request number as a long.
    /// </summary>
    public interface IntercomRequestDao
    {
        /// <summary>
        /// 获取对讲请求
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <returns>对讲请求</returns>
        IntercomRequestModel GetIntercomRequest(long requestId);

        /// <summary>
        /// 获取对讲请求列表
        /// </summary>
        /// <param name="model">条件实体模型</param>
        /// <param name="queryFormat">查询格式，包括：当前页码、每页数量、排序字段、排序方式</param>
        /// <returns>包含满足条件的所有对讲请求</returns>
        DBQueryResult<IntercomRequestModel> GetIntercomRequestList(IntercomRequestModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加对讲请求
        /// </summary>
        /// <param name="model">对讲请求实体</param>
        /// <returns></returns>
        long AddIntercomRequest(IntercomRequestModel model);

        /// <summary>
        /// 更新对讲请求状态
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="status">对讲请求状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        int UpdateIntercomRequest(long requestId, int status);

        /// <summary>
        /// 更新对讲请求房间号
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="roomId">房间号</param>
        int UpdateIntercomRequest(long requestId, string roomId);

        /// <summary>
        /// 更新对讲请求响应人信息
        /// </summary>
        /// <param name="requestId">对讲请求编号</param>
        /// <param name="roomId">房间号</param>
        /// <param name="status">对讲请求状态（0未发起，1超时未响应，2对方拒绝，3对方响应，4对方挂机）</param>
        /// <param name="responseUserID">应答人编号</param>
        int UpdateIntercomRequest(long requestId, string roomId, int status, int responseUserID);
    }
}
