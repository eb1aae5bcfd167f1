using System;
using tordenia.os.Util;


namespace tordenia.os.Pub.Upload
{
    /// <summary>
    /// 上传记录信息
    /// </summary>
    public class UploadModel: ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        private int autoId;

        /// <summary>
        ///自增ID 
        /// </summary>
        public int AutoId
        {
            // AutoId is the identity of the queued upload record.
            get { return autoId; }
            set { autoId = value; }
        }

        /// <summary>
        /// 车场编号
        /// </summary>
        private string customer;

        /// <summary>
        /// 车场编号
        /// </summary>
        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        private string tableName;

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            // TableName, PK and PKV together name the source row to upload: the table, its key
            // column, and that key's value as text.
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// 关键字段
        /// </summary>
        private string pK;

        /// <summary>
        /// 关键字段
        /// </summary>
        public string PK
        {
            get { return pK; }
            set { pK = value; }
        }

        /// <summary>
        /// 关键字段值
        /// </summary>
        private string pKV;

        /// <summary>
        /// 关键字段值
        /// </summary>
        public string PKV
        {
            get { return pKV; }
            set { pKV = value; }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        private int action;

        /// <summary>
        /// 操作类型
        /// </summary>
        public int Action
        {
            // Action is an int code for the kind of change; its values are fixed outside this
            // class.
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private bool upLoadStatus;

        /// <summary>
        /// 状态
        /// </summary>
        public bool UploadStatus
        {
            // UploadStatus is a bool, so a record is either uploaded or not, with no failed or
            // retry state.
            get { return upLoadStatus; }
            set { upLoadStatus = value; }
        }

        /// <summary>
        /// 插入时间
        /// </summary>
        private DateTime inDate;

        /// <summary>
        /// 插入时间
        /// </summary>
        public DateTime InDate
        {
            get { return inDate; }
            set { inDate = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        private string data;

        /// <summary>
        /// 备用
        /// </summary>
        public string Data
        {
            // Data is a free spare text field with no fixed format.
            get { return data; }
            set { data = value; }
        }
    }
}
