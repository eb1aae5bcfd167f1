/*
 * Stores operation log rows in the SQL Server table Cat_OperLog and reads them back as
 * OperLogModel objects. Reads build SQL text and pass this object to DBAccessor.Query, which calls
 * ProcessResultSet once per returned row. Writes use positional parameters on DBAccessor, in the
 * order CreateParameters, AddParameters for each slot, execute, then ClearParameters. Lookups
 * return the first matching model or null.
 */
using System;
using System.Collections.Generic;
using System.Web;

using tordenia.os.Park.Area;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// 10001	SQLServer 仓储SQLServer 实现
    /// </summary>
    public class OperLogDaoSqlServer : DaoBase,OperLogDao, DBResultSetProcessor
    {
        #region SQL语句

        /// <summary>
        /// Shared column list for row reads; callers append WHERE and ORDER BY text to it.
        /// </summary>
        const string SQL_GET = @"
                SELECT AutoID,OperID,OperDateTime,LogID1,LogID2,Description,OperResult,Level,ErrorID,ErrorDesc
                  FROM Cat_OperLog";
        /// <summary>
        /// TOP 1 combined with the appended "order by OperDateTime desc" makes the GetLastOperLog
        /// queries return only the newest matching row.
        /// </summary>
        const string SQL_GET_TOP1 = @"
                SELECT top 1 AutoID,OperID,OperDateTime,LogID1,LogID2,Description,OperResult,Level,ErrorID,ErrorDesc
                  FROM Cat_OperLog";
        /// <summary>
        /// AutoID is not inserted; the database assigns it, and AddOperLog reads it back.
        /// </summary>
        const string SQL_INSERT = @"
            INSERT INTO Cat_OperLog(OperID,OperDateTime,LogID1,LogID2,Description,OperResult,Level,ErrorID,ErrorDesc) VALUES(@OperID,@OperDateTime,@LogID1,@LogID2,@Description,@OperResult,@Level,@ErrorID,@ErrorDesc)";
        #endregion

        #region DBResultSetProcessor接口实现
        /// <summary>
        /// Maps one DataRow to an OperLogModel. Nullable columns are copied only when not DBNull,
        /// so missing values keep the model's defaults.
        /// </summary>
        object DBResultSetProcessor.ProcessResultSet(System.Data.DataRow row)
        {
            OperLogModel model = new OperLogModel();
            // AutoID is converted without a DBNull check, so a row without it throws
            // InvalidCastException.
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            if (row["OperID"] != DBNull.Value)
                model.OperID = Convert.ToInt32(row["OperID"]);
            if (row["OperDateTime"] != DBNull.Value)
                model.OperDateTime = Convert.ToDateTime(row["OperDateTime"]);
            // LogID1 and ErrorDesc use Convert.ToString without a check, so a DBNull column
            // becomes an empty string rather than null.
            model.LogID1 = Convert.ToString(row["LogID1"]);
            if (row["LogID2"] != DBNull.Value)
                model.LogID2 = Convert.ToInt32(row["LogID2"]);
            if (row["Description"] != DBNull.Value)
                model.Description = Convert.ToString(row["Description"]);
            if (row["OperResult"] != DBNull.Value)
                model.OperResult = Convert.ToInt32(row["OperResult"]);
            if (row["Level"] != DBNull.Value)
                model.Level = Convert.ToInt32(row["Level"]);
            if (row["ErrorID"] != DBNull.Value)
                model.ErrorID = Convert.ToInt32(row["ErrorID"]);
            model.ErrorDesc = Convert.ToString(row["ErrorDesc"]);
            return model;
        }
        #endregion

        #region Construction
        /// <summary>
        /// Leaves the provider and connection string to whatever DaoBase supplies.
        /// </summary>
        public OperLogDaoSqlServer()
        {
        }
        /// <summary>
        /// Sets the provider on the base class and the connection string in the inherited field.
        /// </summary>
        public OperLogDaoSqlServer(DataProvider dbType, String connectString)
        {
            base.DBProvider = dbType;
            this._connectString = connectString;
        }

        #endregion

        #region OperLogDao

        /// <summary>查询操作记录</summary>
        public virtual OperLogModel GetOperLog(long  autoId)
        {
            // autoId is a long, so it is written straight into the SQL text as a number.
            String sql = String.Format("{0} WHERE AutoID={1}", SQL_GET, autoId);
            List<OperLogModel> models = DBAccessor.Query<OperLogModel>(sql, this);
            if (models != null && models.Count > 0)
                return models[0];
            return null;
        }

        /// <summary>
        /// 获取某个时间之后最近的一笔操作记录
        /// </summary>
        /// <param name="afterOperTime"></param>
        /// <param name="logID1"></param>
        /// <param name="logID2"></param>
        /// <param name="logID3"></param>
        /// <returns></returns>
        public virtual OperLogModel GetLastOperLog(DateTime afterOperTime, string logID1, int logID2,int logID3)
        {
            // Finds the newest row strictly later than afterOperTime with the given LogID1; both
            // values are rendered to SQL by GetFieldValueSql.
            String sql = String.Format("{0} WHERE OperDateTime>{1} and LogID1='{2}'"
                , SQL_GET_TOP1, this.GetFieldValueSql(afterOperTime), this.GetFieldValueSql(logID1));
            // A logID2 of zero or less adds no LogID2 filter, e.g. logID2 = 0 matches any LogID2.
            if (logID2>0) {
                sql = String.Format("{0} and LogID2={1}", sql, logID2);
            }
            // ORDER BY is appended last, after any optional filter, so the SQL stays well formed.
            sql += " order by OperDateTime desc";
            List<OperLogModel> models = DBAccessor.Query<OperLogModel>(sql, this);
            if (models != null && models.Count > 0)
                return models[0];
            return null;
        }

        /// <summary>
        /// 获取某个业务最近的一笔操作记录
        /// </summary>
        /// <param name="logID1"></param>
        /// <param name="logID2"></param>
        /// <param name="logID3"></param>
        /// <returns></returns>
        public virtual OperLogModel GetLastOperLog(string logID1, int logID2, int logID3)
        {
            // Same lookup as the time-bounded overload but with no lower bound on OperDateTime.
            String sql = String.Format("{0} WHERE LogID1='{1}'", SQL_GET_TOP1, this.GetFieldValueSql(logID1));
            if (logID2 > 0)
            {
                sql = String.Format("{0} and LogID2={1}", sql, logID2);
            }
            sql += " order by OperDateTime desc";
            List<OperLogModel> models = DBAccessor.Query<OperLogModel>(sql, this);
            if (models != null && models.Count > 0)
                return models[0];
            return null;
        }

        /// <summary>新增操作记录</summary>
        public virtual long AddOperLog(OperLogModel model)
        {
            // A missing OperDateTime is replaced with the current local time before the parameters
            // are bound.
            if (model.OperDateTime == null)
                model.OperDateTime = DateTime.Now;
            // The count of 9 matches the slots 0 to 8 filled below and the nine placeholders in
            // SQL_INSERT.
            DBAccessor.CreateParameters(9);
            DBAccessor.AddParameters(0, "@OperID", model.OperID);
            DBAccessor.AddParameters(1, "@OperDateTime", model.OperDateTime);
            DBAccessor.AddParameters(2, "@LogID1", model.LogID1);
            DBAccessor.AddParameters(3, "@LogID2", model.LogID2);
            DBAccessor.AddParameters(4, "@Description", model.Description);
            DBAccessor.AddParameters(5, "@OperResult", model.OperResult);
            DBAccessor.AddParameters(6, "@Level", model.Level);
            DBAccessor.AddParameters(7, "@ErrorID", model.ErrorID);
            DBAccessor.AddParameters(8, "@ErrorDesc", model.ErrorDesc);
            // ExecuteIdentity returns the new identity, which is written back onto the caller's
            // model as well as returned.
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);
            // Parameters are cleared after each command so the next call on DBAccessor starts from
            // an empty set.
            DBAccessor.ClearParameters();
            return model.AutoID;
        }

        /// <summary>修改操作记录</summary>
        public virtual int UpdateOperLog(OperLogModel model)
        {
            if (model.OperDateTime == null)
                model.OperDateTime = DateTime.Now;
            // Ten slots: the nine data columns plus AutoID in slot 9 as the WHERE key.
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(0, "@OperID", model.OperID);
            DBAccessor.AddParameters(1, "@OperDateTime", model.OperDateTime);
            DBAccessor.AddParameters(2, "@LogID1", model.LogID1);
            DBAccessor.AddParameters(3, "@LogID2", model.LogID2);
            DBAccessor.AddParameters(4, "@Description", model.Description);
            DBAccessor.AddParameters(5, "@OperResult", model.OperResult);
            DBAccessor.AddParameters(6, "@Level", model.Level);
            DBAccessor.AddParameters(7, "@ErrorID", model.ErrorID);
            DBAccessor.AddParameters(8, "@ErrorDesc", model.ErrorDesc);
            // The update matches only on AutoID and returns the affected row count, 0 when no row
            // has that AutoID.
            DBAccessor.AddParameters(9, "@AutoID", model.AutoID);
            int ret = DBAccessor.ExecuteNonQuery(@"update Cat_OperLog 
                set OperID=@OperID,OperDateTime=@OperDateTime,LogID1=@LogID1,LogID2=@LogID2,Description=@Description
                    ,OperResult=@OperResult,Level=@Level,ErrorID=@ErrorID,ErrorDesc=@ErrorDesc 
              where AutoID=@AutoID");
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>删除操作记录</summary>
        public virtual int DeleteOperLog(long autoId)
        {
            // Uses a single parameter and returns the number of deleted rows.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", autoId);
            int ret = DBAccessor.ExecuteNonQuery("delete from Cat_OperLog where AutoID=@AutoID");
            DBAccessor.ClearParameters();
            return ret;
        }
        #endregion

    }
}
