/*
 * Data contract naming one record that a sync task touches: the task's ID, the table name and that
 * record's ID within the table.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.SyncTask
{
    [DataContract]
    public class MQTaskDetailModel
    {

        long taskId;
        /// <summary>
        /// 任务ID
        /// </summary>
        [DataMember]
        public long TaskId
        {
            get { return taskId; }
            set { taskId = value; }
        }

        string tableName;
        /// <summary>
        /// 数据表名
        /// </summary>
        [DataMember]
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// The record ID is held as a string whatever the key column's type, so callers convert to
        /// and from it.
        /// </summary>
        string currRecordId;
        /// <summary>
        /// 数据表记录ID
        /// </summary>
        [DataMember]
        public string CurrRecordId
        {
            get { return currRecordId; }
            set { currRecordId = value; }
        }
    }
}
