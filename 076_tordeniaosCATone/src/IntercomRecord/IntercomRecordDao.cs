using System.Data.SqlClient;
using tordenia.os.Common;
using tordenia.os.Util;
using log4net.Core;

namespace tordenia.os.CATone.IntercomRecord {
    /// <summary>
    /// Data access for intercom records; each record carries a status and may reference a request
    /// id.
    /// </summary>
    public interface IntercomRecordDao
    {
        /// <summary>
        /// 是否存在对讲记录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        bool ExistsIntercomRecord(int userId,long requestId, int status);

        /// <summary>
        /// 查询单条
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        IntercomRecordModel GetIntercomRecord(long recordId);

        /// <summary>
        /// 分页查询对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        DBQueryResult<IntercomRecordModel> GetIntercomRecordList(IntercomRecordModel model, DBQueryFormat queryFormat = null);
        /// <summary>
        /// 分页查询对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        DBQueryResult<IntercomRecordModel> GetIntercomRecordList(IntercomRequestModel model, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 新增对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        long AddIntercomRecord(IntercomRecordModel model);
        /// <summary>
        /// 新增对讲记录（）申请新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        long AddIntercomRecord(IntercomRequestModel model);

        /// <summary>
        /// 对讲记录 更改状态
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        int UpdateIntercomRecord(long recordId, int status);

        /// <summary>
        /// 对讲记录 更改状态、备注
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="status"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        int UpdateIntercomRecord(long recordId, int status, string remark);


        /// <summary>
        /// 对讲记录 更改对讲室编号
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        int UpdateIntercomRecord(long recordId, string roomId);


        /// <summary>
        /// 对讲记录 更改对讲室编号、状态、处理人
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="roomId"></param>
        /// <param name="status"></param>
        /// <param name="responseUserID"></param>
        /// <returns></returns>
        int UpdateIntercomRecord(long recordId, string roomId, int status, int responseUserID);
        /// <summary>
        /// Checks the records of one request as a whole, given by requestId.
        /// </summary>
        bool CheckAllIgnore(long requestId);
    }
}
