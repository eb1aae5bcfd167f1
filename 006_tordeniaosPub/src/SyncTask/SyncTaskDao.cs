using System.Collections.Generic;

namespace tordenia.os.Pub.SyncTask
{
    /// <summary>
    /// 同步任务管理器
    /// Queue-task storage. Tasks are keyed by a long autoId, and temp data is keyed by taskId.
    /// </summary>
    public interface SyncTaskDao
    {
        /// <summary>
        /// 获取队列的第一个指令信息
        /// </summary>
        /// <returns>MQ指令消息</returns>
        MQCommandGetTaskModel GetFirstTask();

        /// <summary>
        /// 获取指令集合
        /// </summary>
        List<MQCommandGetTaskModel> GetMQCommandGetTaskList(SyncTaskConditionModel condition);

        /// <summary>
        /// 获取指定数量的指令集合
        /// </summary>
        List<MQCommandGetTaskModel> GetMQCommandGetTaskListByCount(int count, SyncTaskConditionModel condition);



        /// <summary>
        /// 添加同步任务
        /// </summary>
        int AddTask(MQCommandGetTaskModel model);

        /// <summary>
        /// 修改任务的状态
        /// </summary>
        int UpdateTask(long autoId, int status);

        /// <summary>
        /// 根据指令Id删除指令
        /// </summary>
        int DeleteTask(long autoId);

        /// <summary>
        /// 删除任务数据临时数据
        /// </summary>
        int DeleteTempData(long taskId, string baseTableName, string recordId);

        /// <summary>
        /// 批量添加任务临时表
        /// </summary>
        int AddBatchMQTaskTempData(long taskId, string baseTableName, string IDFieldName, string targetSql);

    }
}
