using tordenia.os.Util;
using log4net;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SyncTask
{
    /// <summary>
    /// Queue-task storage. Tasks are keyed by a long autoId, and temp data is keyed by taskId.
    /// </summary>
    public interface SyncTaskDao
    {
        /// <summary>
        /// Returns only the first pending task. Callers take tasks one at a time through this
        /// method.
        /// </summary>
        MQCommandGetTaskModel GetFirstTask();
        List<MQCommandGetTaskModel> GetMQCommandGetTaskList(SyncTaskConditionModel condition);
        /// <summary>
        /// Same selection as GetMQCommandGetTaskList, capped at count rows.
        /// </summary>
        List<MQCommandGetTaskModel> GetMQCommandGetTaskListByCount(int count, SyncTaskConditionModel condition);
        int AddTask(MQCommandGetTaskModel model);
        int UpdateTask(long autoId, int status);
        int DeleteTask(long autoId);
        /// <summary>
        /// Removes the temp rows a task staged for one record of baseTableName.
        /// </summary>
        int DeleteTempData(long taskId, String baseTableName, String recordId);
        /// <summary>
        /// targetSql is handed through as a raw string. Callers own its content, since this
        /// contract puts no check on it.
        /// </summary>
        int AddBatchMQTaskTempData(long taskId, String baseTableName, String IDFieldName, String targetSql);
    }

    /// <summary>
    /// WCF contract for the sync-task queue. It mirrors SyncTaskDao.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface SyncTaskService
    {
        [System.ServiceModel.OperationContract]
        MQCommandGetTaskModel GetFirstTask();

        [System.ServiceModel.OperationContract]
        List<MQCommandGetTaskModel> GetMQCommandGetTaskList(SyncTaskConditionModel condition);

        [System.ServiceModel.OperationContract]
        List<MQCommandGetTaskModel> GetMQCommandGetTaskListByCount(int count, SyncTaskConditionModel condition);

        [System.ServiceModel.OperationContract]
        int AddTask(MQCommandGetTaskModel model);

        [System.ServiceModel.OperationContract]
        int UpdateTask(long autoId, int status);

        [System.ServiceModel.OperationContract]
        int DeleteTask(long autoId);

        [System.ServiceModel.OperationContract]
        int DeleteTempData(long taskId, String baseTableName, String recordId);

        /// <summary>
        /// Carries no OperationContract, so WCF does not expose it. Only in-process callers can
        /// reach it.
        /// </summary>
        int AddBatchMQTaskTempData(long taskId, String baseTableName, String IDFieldName, String targetSql);
    }
}
