using System;

namespace PELVOTO.Entity
{
    /// <summary>
    /// One queued change to send upstream. The row to upload is identified by TableName plus the PK
    /// column name and the PKV value, and Action gives the kind of change. Data holds the payload
    /// as text.
    /// </summary>
    public class Pub_Upload
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId { get; set; }
        /// <summary>
        /// 客户端编号
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// 表名(ex:Park_CardInInfo)
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 主键(ex:AutoId)
        /// </summary>
        public string PK { get; set; }
        /// <summary>
        /// 主键值(ex:122)
        /// </summary>
        public string PKV { get; set; }
        /// <summary>
        /// 操作(1:添加,2:更新,3:删除)
        /// </summary>
        public int Action { get; set; }
        /// <summary>
        /// 上传状态
        /// </summary>
        public bool UploadStatus { get; set; }
        /// <summary>
        /// 入队时间
        /// </summary>
        public DateTime InDate { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public string Data { get; set; }
    }
}
