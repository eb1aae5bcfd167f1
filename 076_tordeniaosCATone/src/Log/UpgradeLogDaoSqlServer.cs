/*
 * Reads and writes rows of the Cat_UpgradeLog table through the DBAccessor inherited from DaoBase.
 * Reads pass this object to DBAccessor.Query, which hands each DataRow to ProcessResultSet to
 * build an UpgradeLogModel. Every write follows the same order on the shared accessor:
 * CreateParameters with the exact count, AddParameters by index, execute, then ClearParameters so
 * the values do not carry into the next command. UpdateUpgradeStatus differs: it writes status,
 * end time and id straight into the SQL text and uses a parameter only for the remark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;
using System.Linq;
using System.Text;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// sqlserver数据库升级日志数据库处理类
    /// </summary>
    public class UpgradeLogDaoSqlServer : DaoBase, UpgradeLogDao, DBResultSetProcessor
    {
        #region SQL
        /// <summary>
        /// Has no WHERE clause; GetUpgradeLog appends its own filter.
        /// </summary>
        private const string SQL_GET = @"
                SELECT AutoID,ProgramName,StartTime,EndTime,UpgradeType,UpgradeStatus,OldVersion,NewVersion,Remark
                  FROM Cat_UpgradeLog";

        private const string SQL_INSERT = @"
            INSERT INTO Cat_UpgradeLog(ProgramName,StartTime,EndTime,UpgradeType,UpgradeStatus,OldVersion,NewVersion,Remark) VALUES(@ProgramName,@StartTime,@EndTime,@UpgradeType,@UpgradeStatus,@OldVersion,@NewVersion,@Remark)";

        #endregion

        #region 构造函数
        /// <summary>
        /// Sets neither a connection string nor a provider itself, so whatever DaoBase supplies
        /// applies.
        /// </summary>
        public UpgradeLogDaoSqlServer()
        {
        }

        /// <summary>
        /// 构造函数
        /// 初始化连接字符串和数据库类型
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="connectString">连接字符串</param>
        public UpgradeLogDaoSqlServer(DataProvider dbType, string connectString)
        {
            this._connectString = connectString;
            this.DBProvider = dbType;
        }
        #endregion

        #region DBResultSetProcessor 接口成员
        /// <summary>
        /// Called by DBAccessor.Query once per row. AutoID must be non-null because Convert.ToInt64
        /// is applied directly. Convert.ToString turns DBNull into an empty string, so null text
        /// columns arrive as "" rather than null.
        /// </summary>
        object DBResultSetProcessor.ProcessResultSet(DataRow row)
        {
            UpgradeLogModel res = new UpgradeLogModel();
            res.AutoID = Convert.ToInt64(row["AutoID"]);
            res.ProgramName = Convert.ToString(row["ProgramName"]);
            // Null date and number columns are skipped, leaving the model's defaults in place.
            if (row["StartTime"] != DBNull.Value)
            {
                res.StartTime = Convert.ToDateTime(row["StartTime"]);
            }
            if (row["EndTime"] != DBNull.Value)
            {
                res.EndTime = Convert.ToDateTime(row["EndTime"]);
            }
            if (row["UpgradeType"] != DBNull.Value)
            {
                res.UpgradeType = Convert.ToInt32(row["UpgradeType"]);
            }
            if (row["UpgradeStatus"] != DBNull.Value)
            {
                res.UpgradeStatus = Convert.ToInt32(row["UpgradeStatus"]);
            }
            res.OldVersion = Convert.ToString(row["OldVersion"]);
            res.NewVersion = Convert.ToString(row["NewVersion"]);
            res.Remark = Convert.ToString(row["Remark"]);

            return res;
        }
        #endregion

        #region UpgradeLogDao 接口成员

        /// <summary>
        /// 根据自增主键获取数据库升级日志内容
        /// </summary>
        /// <param name="autoId">自增主键</param>
        /// <returns>数据库升级日志内容</returns>
        public virtual UpgradeLogModel GetUpgradeLog(Int64 autoId)
        {
            // autoId is a long, so only a number reaches the SQL text; 42 yields "... FROM
            // Cat_UpgradeLog WHERE AutoID=42".
            string strSQL = string.Format("{0} WHERE AutoID={1}", SQL_GET, autoId);

            List<UpgradeLogModel> arr = DBAccessor.Query<UpgradeLogModel>(strSQL, this);
            // Returns the first match, or null when no row has that id.
            if (arr == null || arr.Count <= 0)
                return null;
            else
            {
                return arr[0];
            }
        }

        /// <summary>
        /// 添加数据库升级日志
        /// </summary>
        /// <param name="model">数据库升级日志</param>
        /// <returns>自增主键</returns>
        public virtual long AddUpgradeLog(UpgradeLogModel model)
        {
            // The count given to CreateParameters must equal the number of AddParameters calls;
            // indices 0–7 line up with the eight @ names in SQL_INSERT.
            base.DBAccessor.CreateParameters(8);
            base.DBAccessor.AddParameters(0, "@ProgramName", model.ProgramName);
            base.DBAccessor.AddParameters(1, "@StartTime", model.StartTime);
            base.DBAccessor.AddParameters(2, "@EndTime", model.EndTime);
            base.DBAccessor.AddParameters(3, "@UpgradeType", model.UpgradeType);
            base.DBAccessor.AddParameters(4, "@UpgradeStatus", model.UpgradeStatus);
            base.DBAccessor.AddParameters(5, "@OldVersion", model.OldVersion);
            base.DBAccessor.AddParameters(6, "@NewVersion", model.NewVersion);
            base.DBAccessor.AddParameters(7, "@Remark", model.Remark);
            // ExecuteIdentity yields the key generated by the insert, which is stored on the model
            // and also returned.
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);

            // Clears the shared parameter list so these values are not sent with the next command.
            DBAccessor.ClearParameters();

            return model.AutoID;
        }

        /// <summary>
        /// 修改数据库升级日志
        /// </summary>
        /// <param name="model">数据库升级日志</param>
        /// <returns>影响行数</returns>
        public virtual int UpdateUpgradeLog(UpgradeLogModel model)
        {
            // Nine parameters: the eight column values plus @AutoID for the WHERE clause. Every
            // column is overwritten, so unset model fields are written with their current values.
            base.DBAccessor.CreateParameters(9);
            base.DBAccessor.AddParameters(0, "@ProgramName", model.ProgramName);
            base.DBAccessor.AddParameters(1, "@StartTime", model.StartTime);
            base.DBAccessor.AddParameters(2, "@EndTime", model.EndTime);
            base.DBAccessor.AddParameters(3, "@UpgradeType", model.UpgradeType);
            base.DBAccessor.AddParameters(4, "@UpgradeStatus", model.UpgradeStatus);
            base.DBAccessor.AddParameters(5, "@OldVersion", model.OldVersion);
            base.DBAccessor.AddParameters(6, "@NewVersion", model.NewVersion);
            base.DBAccessor.AddParameters(7, "@Remark", model.Remark);
            base.DBAccessor.AddParameters(8, "@AutoID", model.AutoID);
            // Returns the affected-row count; 0 means no row has that AutoID.
            int effectRow = base.DBAccessor.ExecuteNonQuery(@"update Cat_UpgradeLog 
                set ProgramName=@ProgramName,StartTime=@StartTime,EndTime=@EndTime,UpgradeType=@UpgradeType,UpgradeStatus=@UpgradeStatus
                    ,OldVersion=@OldVersion,NewVersion=@NewVersion,Remark=@Remark 
              where AutoID=@AutoID");

            DBAccessor.ClearParameters();
            return effectRow;
        }

        public virtual int UpdateUpgradeStatus(Int64 autoId, int upgradeStatus, string remark)
        {
            StringBuilder sqlStr = new StringBuilder("update Cat_UpgradeLog set");
            sqlStr.AppendFormat(" UpgradeStatus={0}", upgradeStatus);
            bool hasRemark = !string.IsNullOrEmpty(remark);
            // A null or empty remark leaves the stored Remark unchanged, and no parameters are
            // created.
            if (hasRemark)
            {
                sqlStr.Append(",Remark=@Remark");
                base.DBAccessor.CreateParameters(1);
                base.DBAccessor.AddParameters(0, "@Remark", remark);
            }
            sqlStr.AppendFormat(",EndTime={0}", GetFieldValueSql(DateTime.Now));
            sqlStr.AppendFormat(" where AutoID={0}", autoId);

            int effectRow = base.DBAccessor.ExecuteNonQuery(sqlStr.ToString());
            // Parameters are cleared only when they were created above.
            if (hasRemark)
            {
                DBAccessor.ClearParameters();
            }
            return effectRow;
        }

        /// <summary>
        /// 删除数据库升级日志
        /// </summary>
        /// <param name="autoId">自增主键</param>
        /// <returns>影响行数</returns>
        public virtual int DeleteUpgradeLog(Int64 autoId)
        {
            // Returns the number of rows deleted, 0 when no row has that id.
            base.DBAccessor.CreateParameters(1);
            base.DBAccessor.AddParameters(0, "@AutoID", autoId);
            int effectRow = base.DBAccessor.ExecuteNonQuery(@"delete from Cat_UpgradeLog where AutoID=@AutoID");

            DBAccessor.ClearParameters();
            return effectRow;
        }
        #endregion
    }
}
