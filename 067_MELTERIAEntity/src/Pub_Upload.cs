using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 上传状态表
    /// </summary>
    [Serializable]
    public class Pub_Upload : EntityBase<Pub_Upload>
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        private long autoId;

        /// <summary>
        /// 自动编号
        /// </summary>
        public long AutoId
        {
            // Stays 0 until a value is assigned.
            get => autoId;
            set => autoId = value;
        }

        /// <summary>
        /// 客户代码
        /// </summary>
        private string customer;
        
        /// <summary>
        /// 客户代码
        /// </summary>
        public string Customer
        {
            get => customer;
            set => customer = value;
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
            get => tableName;
            set => tableName = value;
        }

        /// <summary>
        /// 主键
        /// </summary>
        private string pk;
        
        /// <summary>
        /// 主键
        /// </summary>
        public string PK
        {
            get => pk;
            set => pk = value;
        }

        /// <summary>
        /// 主键值
        /// </summary>
        private string pkv;
        
        /// <summary>
        /// 主键值
        /// </summary>
        public string PKV
        {
            get => pkv;
            set => pkv = value;
        }

        /// <summary>
        /// 操作动作(新增 修改 删除)
        /// </summary>
        private int action;
        
        /// <summary>
        /// 操作动作(新增 修改 删除)
        /// </summary>
        public int Action
        {
            // Plain int. The comment names add, modify and delete, but this class fixes no numeric
            // codes for them.
            get => action;
            set => action = value;
        }

        /// <summary>
        /// 发送状态(0:未发送;1:发送成功)
        /// </summary>
        private int uploadStatus;
        
        /// <summary>
        /// 发送状态(0:未发送;1:发送成功)
        /// </summary>
        public int UploadStatus
        {
            // Only 0 and 1 are described. Nothing here stops other values.
            get => uploadStatus;
            set => uploadStatus = value;
        }

        /// <summary>
        /// 时间
        /// </summary>
        private DateTime inDate;
        
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime InDate
        {
            get => inDate;
            set => inDate = value;
        }

        /// <summary>
        /// 存放对象
        /// </summary>
        private string data;
        
        /// <summary>
        /// 存放对象
        /// </summary>
        public string Data
        {
            // Text payload stored with the row. The shown code never parses it.
            get => data;
            set => data = value;
        }

        /// <summary>
        /// Parameterless constructor, needed where the object is created first and its properties
        /// are filled afterwards.
        /// </summary>
        public Pub_Upload()
        {

        }

        /// <summary>
        /// UploadStatus is not set here, so it stays 0, which the field comment calls "not sent".
        /// InDate stays DateTime.MinValue and Customer stays null unless the caller assigns them.
        /// </summary>
        public Pub_Upload(string tableName, string pk, string pkv, int action, string data)
        {
            TableName = tableName;
            PK = pk;
            PKV = pkv;
            Action = action;
            Data = data;
        }
    }
}
