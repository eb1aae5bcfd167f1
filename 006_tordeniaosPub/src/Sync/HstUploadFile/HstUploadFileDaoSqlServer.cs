/*
 * Tracks files waiting to be uploaded in HST_FHFilePath. A row whose UpdateTime is null counts as
 * not yet uploaded. After a successful upload its row is copied into HST_FHFilePathHistory and
 * deleted from the pending table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Pub.PCSet;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
    /// <summary>
    /// Passes itself to DBAccessor.Query as the row processor, so ProcessResultSet builds each
    /// returned model.
    /// </summary>
    public class HstUploadFileDaoSqlServer : DaoBase, HstUploadFileDao, DBResultSetProcessor
    {
        #region "Sql"
        private const string SQL_GET = @"SELECT AutoId,FilePath,CreateDateTime,OperName,UpdateTime
                                           FROM HST_FHFilePath";

        /// <summary>
        /// The two statements run as one batch, and {0} is filled in both WHERE clauses with the
        /// same AutoID. The copy stamps UpdateTime with the server's getdate(), so history rows
        /// record when they were moved.
        /// </summary>
        private const string SQL_MOVE = @"
                                        INSERT INTO HST_FHFilePathHistory
                                               (FilePath,CreateDateTime,OperName,UpdateTime)
                                        SELECT FilePath,CreateDateTime,OperName,getdate()
                                          FROM HST_FHFilePath
                                         WHERE AutoID={0}
                                        DELETE FROM HST_FHFilePath
                                         WHERE AutoID={0}";

        #endregion

        #region <<公共>>

        /// <summary>
        /// 内存表转换为上传文件记录
        /// </summary>
        /// <param name="row">内存表</param>
        public object ProcessResultSet(DataRow row)
        {
            HstUploadFileModel model = new HstUploadFileModel();
            // AutoID must not be null, since Convert.ToInt32 throws on DBNull. The two date
            // columns are read only when present.
            model.AutoId = Convert.ToInt32(row["AutoID"]);
            model.FilePath = Convert.ToString(row["FilePath"]);
            if (row["CreateDateTime"] != DBNull.Value) model.CreateDateTime = Convert.ToDateTime(row["CreateDateTime"]);
            model.OperName = Convert.ToString(row["OperName"]);
            if (row["UpdateTime"] != DBNull.Value) model.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
            return model;
        }

        #endregion
        /// <summary>
        /// 上传成功后将记录移入历史表
        /// </summary>
        /// <param name="model">上传文件记录</param>
        public int SaveHstUploadFileSuccess(HstUploadFileModel model)
        {
            // Returns the value of ExecuteNonQuery for the whole insert-and-delete batch.
            return DBAccessor.ExecuteNonQuery
                  (string.Format(SQL_MOVE, model.AutoId));
        }
        
        /// <summary>
        /// 获取未上传的记录
        /// </summary>
        public List<HstUploadFileModel> GetUnuploadList()
        {
            // A null UpdateTime is what marks a file as not yet uploaded. Rows that have been
            // moved are no longer in this table, so they never come back here.
            return DBAccessor.Query<HstUploadFileModel>
                (string.Format("{0} WHERE UpdateTime IS NULL", SQL_GET), this);
        }
    }
}
