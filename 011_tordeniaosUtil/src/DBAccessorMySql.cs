/*
 * MySQL implementation of the DBAccessor base, supplying MySql connection, adapter, command and
 * parameter objects plus MySQL-specific SQL fragments for literals, short-date comparisons and
 * LIMIT paging. ExecuteIdentity runs a statement through the base's command preparation, then
 * reads LAST_INSERT_ID through the base ExecuteScalar.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace tordenia.os.Util
{
    public class DBAccessorMySql : DBAccessor
    {
        public DBAccessorMySql(string connectionString)
            : base(connectionString)
        {
             // The connection is created here without a connection string, which goes to the base
             // constructor instead.
             _idbConnection = new MySqlConnection();
        }

        public override IDbDataAdapter NewDataAdapter()
        {
            return new MySqlDataAdapter();
        }

        public override IDbCommand NewCommand()
        {
            return new MySqlCommand();
        }

        public override IDbDataParameter NewParameter()
        {
            return new  MySqlParameter();
        }

        /// <summary>
        /// Each slot gets its own new parameter; a count of zero returns an empty array.
        /// </summary>
        public override IDbDataParameter[] NewParameters(int paramsCount)
        {
            IDbDataParameter[] ps = new IDbDataParameter[paramsCount];

            for (int i = 0; i < paramsCount; i++)
            {
                ps[i] = new MySqlParameter();
            }

            return ps;
        }

        public override long ExecuteIdentity(string commandText)
        {
            CreateCommand();
            PrepareCommand(CommandType.Text, commandText);

            Logger.GetRoot().Debug("正在执行数据库编辑命令：" + commandText);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                if (!this.NeedClose) this.Close();

                Logger.GetRoot().Error("执行数据库编辑命令时出现错误。", ex);
                throw new Exception("执行数据库编辑命令时出现错误。", ex);
            }
            finally
            {
                // Parameters are cleared whether or not the statement succeeded, so the following
                // SELECT runs without them.
                Command.Parameters.Clear();
            }

            object result = ExecuteScalar(CommandType.Text, "SELECT LAST_INSERT_ID()");
            // A null or DBNull scalar yields 0; otherwise its text is parsed as a long.
            return (null == result || DBNull.Value == result) ? 0 : Convert.ToInt64(result.ToString());
        }

        public override string GetFieldValueSql(string fieldValue)
        {
            return SqlUtil.GetValue4MySql(fieldValue);
        }

        public override string GetFieldValueSql(DateTime fieldValue)
        {
            return string.Format("'{0}'", DateUtil.Format(fieldValue));
        }
        public override string GetFieldSql4ShortDateText(string field, DateTime value)
        {
            // The field is rendered as eight-digit year-month-day text and compared with
            // DateUtil.ToShortText of the value.
            return string.Format("DATE_FORMAT({0},'%Y%m%d')='{1}'", field, DateUtil.ToShortText(value));
        }

        protected override string GetNewSql(string sql, DBQueryFormat queryFormat)
        {
            // MySQL form is LIMIT offset,count: RowIndex 20 with MaxRowCount 10 appends "LIMIT
            // 20,10", returning rows 21 to 30.
            return string.Format("{0} LIMIT {1},{2}",
                sql,
                queryFormat.RowIndex,
                queryFormat.MaxRowCount
                );
        }

        public override void ExecuteBulkCopy(string tableName, DataTable dt)
        {
            throw new Exception("函数未实现");
        }
    
    }
}
