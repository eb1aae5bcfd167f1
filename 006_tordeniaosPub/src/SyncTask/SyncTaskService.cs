/*
 * Declares the WCF contract for queued sync tasks. Clients read the first task, list tasks by
 * condition or count, add tasks, update their status and delete them by autoId. They also clear
 * per-task temporary data keyed by taskId, table name and record id.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.SyncTask
{
    /// <summary>
    /// 同步任务服务接口
    /// </summary>
    [ServiceContract]
    public interface SyncTaskService
    {
        /// <summary>
        /// 获取队列的第一个指令信息
        /// </summary>
        /// <returns>MQ指令消息</returns>
        [OperationContract]
        MQCommandGetTaskModel GetFirstTask();

        /// <summary>
        /// 获取指令集合
        /// </summary>
        [OperationContract]
        List<MQCommandGetTaskModel> GetMQCommandGetTaskList(SyncTaskConditionModel condition);

        /// <summary>
        /// 获取指定数量的指令集合
        /// </summary>
        [OperationContract]
        List<MQCommandGetTaskModel> GetMQCommandGetTaskListByCount(int count, SyncTaskConditionModel condition);

        /// <summary>
        /// 添加同步任务
        /// </summary>
        [OperationContract]
        int AddTask(MQCommandGetTaskModel model);

        /// <summary>
        /// 修改任务的状态
        /// </summary>
        [OperationContract]
        int UpdateTask(long autoId, int status);

        /// <summary>
        /// 根据指令Id删除指令
        /// </summary>
        [OperationContract]
        int DeleteTask(long autoId);

        /// <summary>
        /// 删除任务数据临时数据
        /// </summary>
        [OperationContract]
        int DeleteTempData(long taskId, string baseTableName, string recordId);

        /// <summary>
        /// Has no OperationContract, so WCF clients cannot call it. Only code holding the
        /// implementing object directly can call it with a taskId, table, id field and targetSql.
        /// </summary>
        int AddBatchMQTaskTempData(long taskId, string baseTableName, string IDFieldName, string targetSql);
    }
}
