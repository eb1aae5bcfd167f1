/*
 * Extends DBAccessor with conditions queued in _conditions and handed to exactly one command,
 * query helpers built on ExecuteDataSet and ExecuteScalar that turn rows into objects through a
 * DBResultSetProcessor, and overridable SQL Server–style SQL pieces. Because conditions are used
 * up by the next statement, methods that run two statements with the same conditions (a count and
 * a page) copy the list first and queue it again in between. Parameter arrays (_idbParameters) are
 * a separate path, set by RunProcedure and filled by AddParameters. ClearParameters resets both
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Util
{
    /// <summary>
    /// The DBAccessor members the DAOs and the provider accessors call beyond 070's DBAccessor.cs:
    /// named conditions, paged queries, identity inserts, single-column queries, procedures with an
    /// output value, and the provider-specific SQL pieces (overridden per provider).
    /// </summary>
    public abstract partial class DBAccessor
    {
        /// <summary>
        /// Parameters queued by AddCondition. AttachConditions moves them onto the next command and
        /// empties the list.
        /// </summary>
        private readonly List<IDbDataParameter> _conditions = new List<IDbDataParameter>();

        /// <summary>
        /// 命令超时(秒)，0 表示使用驱动的默认值
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// 添加一个命名参数，由下一条命令使用后清除
        /// </summary>
        public void AddCondition(string paramName, object value)
        {
            IDbDataParameter p = NewParameter();
            p.ParameterName = paramName;
            // A null argument is stored as DBNull.Value, so it reaches the database as SQL NULL.
            p.Value = value ?? DBNull.Value;
            _conditions.Add(p);
        }

        /// <summary>
        /// 清除参数与条件
        /// </summary>
        public void ClearParameters()
        {
            // AddParameters reads _idbParameters.Length, so a new array must be assigned before it
            // is called again.
            _idbParameters = null;
            _conditions.Clear();
        }

        /// <summary>
        /// 增加参数(指定类型与方向，如存储过程的输出参数)
        /// </summary>
        public void AddParameters(int index, string paramName, DbType dbType, ParameterDirection direction)
        {
            AddParameters(index, paramName, null, dbType, direction);
        }

        public void AddParameters(int index, string paramName, object objValue, DbType dbType, ParameterDirection direction)
        {
            // An index outside the array is ignored without error.
            if (index < _idbParameters.Length)
            {
                _idbParameters[index].ParameterName = paramName;
                _idbParameters[index].DbType = dbType;
                _idbParameters[index].Direction = direction;
                _idbParameters[index].Value = objValue ?? DBNull.Value;
            }
        }

        /// <summary>
        /// 执行存储过程，返回其结果集；输出参数的值留在 parameters 中
        /// </summary>
        public DataSet RunProcedure(string procedureName, IDbDataParameter[] parameters)
        {
            // The caller's array is stored by reference, so whatever the provider writes into its
            // output parameters can be read from that same array afterwards.
            _idbParameters = parameters;
            return ExecuteDataSet(CommandType.StoredProcedure, procedureName);
        }

        protected void CreateCommand()
        {
            _idbCommand = NewCommand();
        }

        // Called by PrepareCommand: conditions go with the next command only.
        private void AttachConditions()
        {
            // A value of 0 or less leaves the command's own default timeout in place.
            if (CommandTimeout > 0)
            {
                _idbCommand.CommandTimeout = CommandTimeout;
            }
            foreach (IDbDataParameter p in _conditions)
            {
                _idbCommand.Parameters.Add(p);
            }
            // Clearing here is what limits conditions to a single statement.
            _conditions.Clear();
        }

        /// <summary>
        /// 按命令类型(如存储过程)查询，第一个结果集的每行由处理器转换
        /// </summary>
        public List<T> Query<T>(CommandType commandType, string commandText, DBResultSetProcessor processor)
        {
            DataSet ds = ExecuteDataSet(commandType, commandText);
            List<T> list = new List<T>();
            // With no result set the list is empty. The cast throws if the processor returns
            // something other than T.
            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    list.Add((T)processor.ProcessResultSet(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 按命令类型查询(maxCount 大于 0 时最多取这么多行)
        /// </summary>
        public List<T> Query<T>(CommandType commandType, string commandText, DBResultSetProcessor processor, int maxCount)
        {
            List<T> list = Query<T>(commandType, commandText, processor);
            // Truncation happens after every row has been fetched and converted. For example, 50
            // rows with maxCount 20 removes the 30 rows starting at index 20.
            if (maxCount > 0 && list.Count > maxCount)
            {
                list.RemoveRange(maxCount, list.Count - maxCount);
            }
            return list;
        }

        /// <summary>
        /// 分页查询：sql 先返回总数(第一个结果集)，再返回一页数据(第二个结果集，maxCount 大于 0 时最多取这么多行)
        /// </summary>
        public DBQueryResult<T> QueryPage<T>(string sql, int maxCount, DBResultSetProcessor processor)
        {
            DataSet ds = ExecuteDataSet(CommandType.Text, sql);
            DBQueryResult<T> result = new DBQueryResult<T>();
            result.List = new List<T>();
            // Total stays 0 when the first result set is missing or has no rows.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                result.Total = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
            if (ds.Tables.Count > 1)
            {
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    // Rows past the limit are never converted. With maxCount 10, only rows 0 to 9
                    // reach the processor.
                    if (maxCount > 0 && result.List.Count >= maxCount) break;
                    result.List.Add((T)processor.ProcessResultSet(dr));
                }
            }
            return result;
        }

        /// <summary>
        /// 执行插入语句并返回新记录的标识值
        /// </summary>
        public virtual long ExecuteIdentity(string commandText)
        {
            // Appends SCOPE_IDENTITY, which is SQL Server syntax, so other providers override this
            // method. A null or DBNull result, such as when no identity row was inserted, gives 0.
            object result = ExecuteScalar(CommandType.Text, commandText + ";SELECT SCOPE_IDENTITY()");
            return (null == result || DBNull.Value == result) ? 0 : Convert.ToInt64(result);
        }

        /// <summary>
        /// 查询第 columnIndex 列的所有值
        /// </summary>
        /// <summary>
        /// 查询第一列的值
        /// </summary>
        public T[] QueryArray<T>(string sql)
        {
            // Reads column 0.
            return QueryArray<T>(sql, 0);
        }

        public T[] QueryArray<T>(string sql, int columnIndex)
        {
            DataSet ds = ExecuteDataSet(CommandType.Text, sql);
            List<T> list = new List<T>();
            if (ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    object v = dr[columnIndex];
                    // DBNull becomes default(T), for example 0 for int or null for string. Other
                    // values go through Convert.ChangeType, which throws when the value cannot be
                    // converted.
                    list.Add(v == DBNull.Value ? default(T) : (T)Convert.ChangeType(v, typeof(T)));
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 分页查询：countSql 取总数，querySql 按 queryFormat 取一页
        /// </summary>
        public DBQueryResult<T> QueryWithFormat<T>(string countSql, string querySql, DBResultSetProcessor processor, DBQueryFormat queryFormat)
        {
            DBQueryResult<T> result = new DBQueryResult<T>();
            // The same conditions serve both statements.
            List<IDbDataParameter> conditions = new List<IDbDataParameter>(_conditions);
            // ExecuteScalar uses up the queued conditions, so the saved copy is queued again for
            // the page query. AddCondition creates new parameter objects from the saved names and
            // values.
            result.Total = Convert.ToInt32(ExecuteScalar(CommandType.Text, countSql));
            foreach (IDbDataParameter p in conditions)
            {
                AddCondition(p.ParameterName, p.Value);
            }
            // With no format or a non-positive MaxRowCount, querySql runs unchanged and returns
            // every row from RowIndex 0.
            if (queryFormat == null || queryFormat.MaxRowCount <= 0)
            {
                result.List = Query<T>(querySql, processor);
                result.RowIndex = 0;
            }
            else
            {
                // RowIndex is reported as given, so the caller learns where the page starts.
                result.List = Query<T>(GetNewSql(querySql, queryFormat), processor);
                result.RowIndex = queryFormat.RowIndex;
            }
            return result;
        }

        /// <summary>
        /// 执行存储过程，返回其输出参数 @Result 的值
        /// </summary>
        public T ExecuteProcedureWithOutput<T>(string procedureName)
        {
            // The output parameter is queued like a condition, so AttachConditions puts it on the
            // command. After ExecuteNonQuery its Value holds what the procedure wrote, and null or
            // DBNull give default(T).
            IDbDataParameter output = NewParameter();
            output.ParameterName = "@Result";
            output.Direction = ParameterDirection.Output;
            output.DbType = DbType.Int64;
            _conditions.Add(output);
            ExecuteNonQuery(CommandType.StoredProcedure, procedureName);
            return output.Value == null || output.Value == DBNull.Value ? default(T) : (T)Convert.ChangeType(output.Value, typeof(T));
        }

        public virtual string GetFieldValueSql(string fieldValue)
        {
            return SqlUtil.GetValue4SqlServer(fieldValue);
        }

        public virtual string GetFieldValueSql(DateTime fieldValue)
        {
            return string.Format("'{0}'", DateUtil.Format(fieldValue));
        }

        public virtual string GetFieldSql4ShortDateText(string field, DateTime value)
        {
            // CONVERT style 112 yields 8-character yyyymmdd text, so the field's date part is
            // compared as text with DateUtil.ToShortText's output.
            return string.Format("CONVERT(varchar(8),{0},112)='{1}'", field, DateUtil.ToShortText(value));
        }

        /// <summary>
        /// 把查询语句改写为取一页的语句；查询需带 RowNum 列
        /// </summary>
        protected virtual string GetNewSql(string sql, DBQueryFormat queryFormat)
        {
            // RowIndex is zero-based and RowNum is one-based. With RowIndex 20 and MaxRowCount 10,
            // this selects RowNum 21 to 30.
            return string.Format("SELECT * FROM ({0}) temp WHERE RowNum BETWEEN {1} AND {2}", sql, queryFormat.RowIndex + 1,
              queryFormat.RowIndex + queryFormat.MaxRowCount);
        }

        public virtual void ExecuteBulkCopy(string tableName, DataTable dt)
        {
            throw new NotSupportedException("函数未实现");
        }

        /// <summary>
        /// 查询列表：querySql 的行由处理器转换(maxCount 大于 0 时最多取这么多行)，Total 为 countSql 返回的行数
        /// </summary>
        public DBQueryResult<T> QueryList<T>(string countSql, string querySql, int maxCount, DBResultSetProcessor processor)
        {
            DBQueryResult<T> result = new DBQueryResult<T>();
            // The same conditions serve both statements.
            List<IDbDataParameter> conditions = new List<IDbDataParameter>(_conditions);
            DataSet ds = ExecuteDataSet(CommandType.Text, countSql);
            // Total is the number of rows countSql returns, not a value inside them. A grouped
            // query returning 7 rows gives 7.
            result.Total = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
            foreach (IDbDataParameter p in conditions)
            {
                AddCondition(p.ParameterName, p.Value);
            }
            // The conditions queued again above apply to this query as well.
            result.List = Query<T>(querySql, processor, maxCount);
            return result;
        }
    }
}
