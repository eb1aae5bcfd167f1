/*
 * Reads and writes the status of each subsystem. Queries start from Cat_SubSystemInfo and
 * left-join Cat_SubSystemState, so every subsystem appears even when it has no state row, and
 * ProcessResultSet guards the state-side columns that can then be NULL. Writes go to
 * Cat_SubSystemState, plus Cat_SubSystemStateHis for history. They bind named parameters on the
 * shared DBAccessor and clear them in a finally block. GetWhere is shared by this class's list
 * query and by the MySQL subclass.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using tordenia.os.Util;
using tordenia.os.CATone.SubSystemState;
namespace tordenia.os.CATone.SubSystemState
{
    /// <summary>
    /// 子系统状态Dao实现-SQLServer数据库
    /// </summary>
    public class SubSystemStateDaoSqlServer : DaoBase, SubSystemStateDao, DBResultSetProcessor
    {
        /// <summary>
        /// Starting from the info table means a subsystem with no state row still yields a row,
        /// where AutoID, FuncType, State, Remark and CDateTime are NULL. SysID is taken from
        /// b.AutoID so that it is never NULL.
        /// </summary>
        protected const string SQL_GET = @"SELECT a.AutoID,b.Code,b.Name,b.AutoID as SysID,a.FuncType,a.State,a.Remark,a.CDateTime FROM Cat_SubSystemInfo b left join Cat_SubSystemState a on a.SysID=b.AutoID";
        /// <summary>
        /// Selects from the derived table built from SQL_GET, so its column names must match
        /// SQL_GET's output names, including the SysID alias.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"SELECT (ROW_NUMBER() OVER(ORDER BY Name)) AS RowNum,AutoID,Code,Name,SysID,FuncType,State,Remark,CDateTime";
        private const string SQL_INSERT = @"INSERT INTO Cat_SubSystemState(SysID,FuncType,State,Remark,CDateTime) VALUES (@SysID,@FuncType,@State,@Remark,@CDateTime)";
        /// <summary>
        /// Matches rows by SysID, so it changes every state row of that subsystem and affects 0
        /// rows when the subsystem has none.
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE Cat_SubSystemState SET FuncType=@FuncType,State=@State,Remark=@Remark,CDateTime=@CDateTime WHERE SysID=@SysID";
        /// <summary>
        /// Uses the same columns and parameter names as SQL_INSERT, so the same five parameters can
        /// be bound for either statement.
        /// </summary>
        private const string SQL_INSERT_HIS = @"INSERT INTO Cat_SubSystemStateHis(SysID,FuncType,State,Remark,CDateTime) VALUES (@SysID,@FuncType,@State,@Remark,@CDateTime)";

        public object ProcessResultSet(DataRow row)
        {
            SubSystemStateModel model = new SubSystemStateModel();
            // A NULL AutoID means the subsystem has no state row yet, so AutoID stays at its
            // default.
            if (row["AutoID"] != System.DBNull.Value)
            {
                model.AutoID = Convert.ToInt64(row["AutoID"]);
            }
            model.Code = Convert.ToString(row["Code"]);
            model.Name = Convert.ToString(row["Name"]);
            // SysID is read without a NULL check because SQL_GET takes it from b.AutoID, which is
            // never NULL on the info side of the join.
            model.SysID = Convert.ToInt64(row["SysID"]);
            if (row["FuncType"] != System.DBNull.Value)
            {
                model.FuncType = Convert.ToString(row["FuncType"]);
            }
            if (row["State"] != System.DBNull.Value)
            {
                model.State = Convert.ToInt32(row["State"]);
            }
            else
            {
                // A missing state row reads as State 0, matching the COALESCE(a.State,0) filter.
                model.State = 0;
            }
            if (row["Remark"] != System.DBNull.Value)
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (!DBNull.Value.Equals(row["CDateTime"]))
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }
        #region 查询数据
        /// <summary>
        /// 获取子系统状态记录
        /// </summary>
        public virtual SubSystemStateModel GetSubSystemState(long autoId)
        {
            // Filtering on a.AutoID excludes subsystems that have no state row. When several rows
            // come back, only the first is returned, and no rows gives null.
            string sql = string.Format(@"{0} WHERE a.AutoID={1}", SQL_GET, autoId);
            List<SubSystemStateModel> list
                = DBAccessor.Query<SubSystemStateModel>(sql, this);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }
        /// <summary>
        /// 获取子系统状态记录
        /// </summary>
        public virtual SubSystemStateModel GetSubSystemStateBySysID(long sysId)
        {
            // a.SysID is NULL for subsystems with no state row, so those give null here even
            // though the subsystem exists.
            string sql = string.Format(@"{0} WHERE a.SysID={1}", SQL_GET, sysId);
            List<SubSystemStateModel> list
                = DBAccessor.Query<SubSystemStateModel>(sql, this);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }
        /// <summary>
        /// 获取满足条件的数据记录
        /// </summary>
        public virtual DBQueryResult<SubSystemStateModel> GetSubSystemStateList(SubSystemStateModel condition, DBQueryFormat queryFormat = null)
        {
            string whereSql = GetWhere(condition);
            // Counts over the same join and filter as the select, so the total covers subsystems
            // without state rows too.
            string sqlCount = string.Format(@"SELECT COUNT(1) AS rownum FROM Cat_SubSystemInfo b left join Cat_SubSystemState a on a.SysID=b.AutoID {0}"
                                , whereSql);
            // Example: with a Name filter, the SQL becomes "SELECT ROW_NUMBER... FROM (SQL_GET
            // WHERE 1=1 AND b.Name like '%x%') AS tempCat_SubSystemState", which numbers the
            // filtered rows by Name.
            string sqlGet = string.Format(@"{0} FROM ({1} {2}) AS tempCat_SubSystemState", SQL_GET_WITH_ROWNUM
                                        , SQL_GET, whereSql);
            return DBAccessor.QueryWithFormat<SubSystemStateModel>(sqlCount, sqlGet, this, queryFormat);
        }
        protected virtual string GetWhere(SubSystemStateModel condition)
        {
            StringBuilder sb = new StringBuilder();
            // A null condition gives an empty WHERE, which lists every subsystem. Otherwise, each
            // filter that is set adds one AND term.
            if (condition != null)
            {
                sb.Append(" WHERE 1=1");
                if (!string.IsNullOrEmpty(condition.Code))
                {
                    // Code is an exact match on the info table. Name is a substring match through
                    // LIKE '%…%'.
                    sb.AppendFormat(" AND b.Code='{0}'", GetFieldValueSql(condition.Code));
                }
                if (!string.IsNullOrEmpty(condition.Name))
                {
                    sb.Append(" AND b.Name like '%").Append(GetFieldValueSql(condition.Name)).Append("%'");
                }
                if (condition.State.HasValue)
                {
                    // COALESCE lets a filter on State 0 also match subsystems with no state row.
                    sb.Append(string.Format(" AND COALESCE(a.State,0)={0}", condition.State.Value));
                }
                if (condition.CreateDateStart.HasValue)
                {
                    // The date bounds are inclusive and apply to a.CDateTime, so subsystems with
                    // no state row have a NULL date and drop out whenever either bound is set.
                    sb.Append(string.Format(" AND a.CDateTime>={0}", GetFieldValueSql(condition.CreateDateStart.Value)));
                }
                if (condition.CreateDateEnd.HasValue)
                {
                    sb.Append(string.Format(" AND a.CDateTime<={0}", GetFieldValueSql(condition.CreateDateEnd.Value)));
                }
            }
            return sb.ToString();
        }
        #endregion
        #region 增删改数据
        /// <summary>
        /// 增加子系统状态记录
        /// </summary>
        public virtual int AddSubSystemState(SubSystemStateModel model)
        {
            // An empty CreateDate is set to the current time on the model itself, so the caller
            // also sees the stamped value.
            if (DateUtil.IsEmpty(model.CreateDate))
            {
                model.CreateDate = DateTime.Now;
            }
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@SysID", model.SysID);
            DBAccessor.AddParameters(1, "@FuncType", model.FuncType);
            DBAccessor.AddParameters(2, "@State", model.State);
            DBAccessor.AddParameters(3, "@Remark", model.Remark);
            DBAccessor.AddParameters(4, "@CDateTime", model.CreateDate);
            try
            {
                // The finally block clears the parameters even when the insert throws, so they are
                // never carried into the next command.
                return DBAccessor.ExecuteNonQuery(SQL_INSERT);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }
        /// <summary>
        /// 更新子系统状态记录
        /// </summary>
        public virtual int UpdateSubSystemState(SubSystemStateModel model)
        {
            // Stamps the current time when CreateDate is empty, the same as the insert does.
            if (DateUtil.IsEmpty(model.CreateDate))
            {
                model.CreateDate = DateTime.Now;
            }
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@SysID", model.SysID);
            DBAccessor.AddParameters(1, "@FuncType", model.FuncType);
            DBAccessor.AddParameters(2, "@State", model.State);
            DBAccessor.AddParameters(3, "@Remark", model.Remark);
            DBAccessor.AddParameters(4, "@CDateTime", model.CreateDate);
            try
            {
                // Returns the number of rows the update changed. 0 means no state row exists yet
                // for this SysID, and in that case AddSubSystemState would be needed.
                return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }

        /// <summary>
        /// 更新子系统状态_备注记录
        /// </summary>
        public virtual int UpdateStateAndRemark(long sysId,int state,string remark)
        {            
            // Changes only State and Remark, and leaves FuncType and CDateTime as they are.
            string sql = @"UPDATE Cat_SubSystemState SET State = @State,Remark = @Remark WHERE SysID = @SysID";
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@SysID", sysId);
            DBAccessor.AddParameters(1, "@State", state);
            // A null remark is stored as an empty string rather than NULL.
            DBAccessor.AddParameters(2, "@Remark", remark ?? string.Empty);
            try
            {
                return DBAccessor.ExecuteNonQuery(sql);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }

        /// <summary>
        /// 删除子系统状态记录
        /// </summary>
        public virtual int DeleteSubSystemState(long autoId)
        {
            // The id is a long written straight into the SQL text, so no parameters are bound and
            // none need clearing.
            string sql = string.Format(@"DELETE FROM Cat_SubSystemState WHERE AutoID={0}", autoId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除子系统的状态记录
        /// </summary>
        public virtual int DeleteSubSystemStateBySysID(long sysId)
        {
            // Removes every state row of the subsystem and returns how many rows were deleted.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@SysID", sysId);
            int count = DBAccessor.ExecuteNonQuery(CommandType.Text, "DELETE FROM Cat_SubSystemState WHERE SysID=@SysID");
            DBAccessor.ClearParameters();
            return count;
        }
        /// <summary>
        /// 增加子系统状态历史记录
        /// </summary>
        public virtual int AddSubSystemStateHis(SubSystemStateModel model)
        {
            // A history row gets the same default timestamp rule as the current-state insert.
            if (DateUtil.IsEmpty(model.CreateDate))
            {
                model.CreateDate = DateTime.Now;
            }
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@SysID", model.SysID);
            DBAccessor.AddParameters(1, "@FuncType", model.FuncType);
            DBAccessor.AddParameters(2, "@State", model.State);
            DBAccessor.AddParameters(3, "@Remark", model.Remark);
            DBAccessor.AddParameters(4, "@CDateTime", model.CreateDate);
            try
            {
                // Writes to the history table only. The current row in Cat_SubSystemState is left
                // unchanged.
                return DBAccessor.ExecuteNonQuery(SQL_INSERT_HIS);
            }
            finally
            {
                DBAccessor.ClearParameters();
            }
        }
        #endregion
    }
}
