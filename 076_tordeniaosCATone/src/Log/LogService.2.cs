using System;
using System.ServiceModel;

using tordenia.os.Park.Log;
using tordenia.os.Park.WorkStation;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// WCF contract for park logs, workstations, operation logs and upgrade logs.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SysLogModel))]
    [ServiceKnownType(typeof(OperLogModel))]
    [ServiceKnownType(typeof(UpgradeLogModel))]
    [ServiceKnownType(typeof(WorkStationModel))]
    public interface LogService
    {
        #region 日志
        /// <summary>
        /// 向机器人请求指定机器人日志
        /// </summary>
        /// <param name="areaId">区域编号</param>
        /// <param name="logType">日志类型</param>
        /// <param name="workstationNo">机器Id</param>
        /// <param name="logDirectory">日志路径</param>
        /// <param name="logDate">日志日志</param>
        /// <param name="maxSize">最大大小</param>
        /// <param name="returnType">返回内容,1:路径,2:内容,3:1+2</param>
        /// <param name="timeout">超时时间</param>
        /// <returns>日志实体和附件内容</returns>
        [OperationContract]
        ResResult GetParkLog(int areaId, string logType, string workstationNo, string logDirectory, DateTime logDate, int maxSize, int returnType, int timeout = 20000);
        #endregion

        #region 工作站
        /// <summary>
        /// 查询车场下所有工作站
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAllWorkStations(int areaId);
        #endregion

        #region 操作日志
        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns>操作日志</returns>
        [OperationContract]
        ResResult GetOperLog(long autoId);

        /// <summary>
        /// 时间倒退后获取最新一条相同日志记录，用于校正自动编号
        /// </summary>
        /// <param name="afterOperTime">修改时间为选定时间之后的操作</param>
        /// <param name="logID1">日志类型1：1-CAT Plus APP；2-CAT Plus Web；3-CAT Plus Server；4-CAT Plus Client；5-CAT Plus Wechat；6-CAT Plus Alipay；7-Admin Service；8-Admin OS/Web 101~299</param>
        /// <param name="logID2">日志类型2（0：非 Client；1：PosClient；2：EntryClient；3：LeaveClient；4：王者临时 BoxClient）</param>
        /// <param name="logID3">日志内容3（ServiceOS:101~199，OS/Web:201~299, Client: >0）</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetLastOperLog(DateTime afterOperTime, string logID1, int logID2, int logID3);
        /// <summary>
        /// This overload has no OperationContract and no afterOperTime filter, so it is reachable
        /// only in process.
        /// </summary>
        ResResult GetLastOperLog(string logID1, int logID2, int logID3);
     
        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="model">操作日志</param>
        /// <returns>自动编号</returns>
        [OperationContract]
        ResResult AddOperLog(OperLogModel model);

        /// <summary>
        /// Update operations for operation logs.
        /// </summary>
        [OperationContract]
        ResResult UpdateOperLog(OperLogModel model);

        /// <summary>
        /// 删除操作日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        [OperationContract]
        ResResult DeleteOperLog(long autoId);
        #endregion

        #region 升级日志
        /// <summary>
        /// 获取升级日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns>升级日志</returns>
        [OperationContract]
        ResResult GetUpgradeLog(long autoId);

        /// <summary>
        /// 添加升级日志
        /// </summary>
        /// <param name="model">升级日志</param>
        /// <returns>自动编号</returns>
        [OperationContract]
        ResResult AddUpgradeLog(UpgradeLogModel model);

        /// <summary>
        /// Replaces the whole record. UpdateUpgradeStatus changes only the status and remark.
        /// </summary>
        [OperationContract]
        ResResult UpdateUpgradeLog(UpgradeLogModel model);

        /// <summary>
        /// 更新升级日志状态
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <param name="upgradeStatus">升级状态(0:未处理;1:已推送;2:升级成功,3:升级失败;4:重启中;5:成功重启;6:重启失败;7:升级异常)</param>
        /// <param name="remark"></param>
        [OperationContract]
        ResResult UpdateUpgradeStatus(long autoId, int upgradeStatus, string remark);

        /// <summary>
        /// 删除升级日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        [OperationContract]
        ResResult DeleteUpgradeLog(long autoId);
        #endregion
    }
}
