/*
 * Implements SyncTaskService as a pass-through to SyncTaskDao: each method forwards its arguments
 * and returns the DAO's result unchanged, with no checks of its own. The DAO is fetched from
 * ObjectFactory on first use and kept on the instance. Tasks are MQCommandGetTaskModel records
 * keyed by an Int64 autoId, and the temp-data methods work on rows tied to a task id and a base
 * table name.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SyncTask
{
    /// <summary>
    /// 处理与同步任务相关的业务
    /// </summary>
    public class SyncTaskBusiness : SyncTaskService
    {
        private SyncTaskDao _syncTaskDao;
        /// <summary>
        /// Dao层对象
        /// </summary>
        private SyncTaskDao SyncTaskDao
        {
            get
            {
                // A null field means the DAO has not been fetched yet; later calls reuse the same
                // DAO.
                if (_syncTaskDao == null)
                {
                    _syncTaskDao = ObjectFactory.GetDao<SyncTaskDao>();
                }
                return this._syncTaskDao;
            }
        }

        public MQCommandGetTaskModel GetFirstTask()
        {
            return SyncTaskDao.GetFirstTask();
        }

        
        public List<MQCommandGetTaskModel> GetMQCommandGetTaskList(SyncTaskConditionModel condition)
        {
            return SyncTaskDao.GetMQCommandGetTaskList(condition);
        }
        /// <summary>
        /// 根据取前多少条,和 取得记录的条件 来获取同步任务
        /// </summary>
        /// <param name="count">取前多少条</param>
        /// <param name="condition">取得记录的条件</param>
        public List<MQCommandGetTaskModel> GetMQCommandGetTaskListByCount(int count, SyncTaskConditionModel condition)
        {
            return SyncTaskDao.GetMQCommandGetTaskListByCount(count, condition);
        }


        /// <summary>
        /// 增加一个任务
        /// </summary>
        public int AddTask(MQCommandGetTaskModel model)
        {
            return SyncTaskDao.AddTask(model);
        }

        public int UpdateTask(Int64 autoId, int status)
        {
            return SyncTaskDao.UpdateTask(autoId, status);
        }

        public int DeleteTask(Int64 autoId)
        {
            return SyncTaskDao.DeleteTask(autoId);
        }

        public int DeleteTempData(Int64 taskId, string baseTableName, string recordId)
        {
            return SyncTaskDao.DeleteTempData(taskId, baseTableName, recordId);
        }

        /// <summary>
        /// targetSql and the table and field names go to the DAO exactly as given, and nothing in
        /// this method checks them.
        /// </summary>
        public int AddBatchMQTaskTempData(Int64 taskId, string baseTableName, string IDFieldName, string targetSql)
        {
            return SyncTaskDao.AddBatchMQTaskTempData(taskId, baseTableName, IDFieldName, targetSql);
        }
    }
}
