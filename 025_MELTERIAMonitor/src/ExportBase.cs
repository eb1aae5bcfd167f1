/*
 * Holds the shared database plumbing for exporters. Query and ExcuteSql run text commands on the
 * context's connection inside its transaction. Map replaces a column value through one of the
 * context's lookup tables. BuildInsertSql, together with BuildFields and BuildValues, turns a
 * DataTable into a batch of INSERT statements with the values written as SQL literals. Subclasses
 * supply Export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml.Serialization;

namespace MELTERIA.Monitor
{
    /// <summary>
    /// 导出基类
    /// </summary>
    public abstract class ExportBase : IExportable
    {
        /// <summary>
        /// {0} is the table name, {1} the comma-separated column list and {2} the literal values.
        /// One statement is produced per row.
        /// </summary>
        private readonly string insertTemplate = "INSERT INTO {0}({1}) VALUES({2});";
        /// <summary>
        /// 数据格式转换上下文
        /// </summary>
        protected ExportContext Context
        {
            get;
            private set;
        }
        /// <summary>
        /// 与桩机数据库的连接
        /// </summary>
        protected DbConnection Connection
        {
            get;
            private set;
        }
        public ExportBase(ExportContext context)
        {
            this.Context = context;
            // The connection is captured once, at construction. The transaction is read from the
            // context on each command, and ADO.NET requires a command's transaction to belong to
            // the command's connection.
            this.Connection = context.Connection;
        }
        /// <summary>
        /// 根据应用上下文连接配置，执行sql
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet Query(string sql)
        {
            DataSet ds = new DataSet();
            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = sql;
                command.CommandType = CommandType.Text;
                // Every command runs in the context's transaction, so the delete and the inserts
                // of an export share it.
                command.Transaction = this.Context.Transaction;
                // The as cast yields a SqlCommand only for a SQL Server provider; for other
                // connections the adapter receives null.
                SqlDataAdapter da = new SqlDataAdapter(command as SqlCommand );
                // Fill opens and closes the connection itself when it is closed, and each result
                // set becomes one table in the DataSet.
                da.Fill(ds);
            }
            return ds;
        }
        /// <summary>
        /// 根据应用上下文连接配置执行非查询sql
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>sql执行影响到的行数</returns>
        public int ExcuteSql(string sql)
        { 
            using (DbCommand command = Connection.CreateCommand())
            {
                command.CommandText = sql;
                command.Transaction = this.Context.Transaction;
                // Unlike Fill, ExecuteNonQuery needs an already open connection. For a batch of
                // INSERTs it returns the total number of affected rows.
                return command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 数据映射，当包含此数据映射类型的键时，才进行数据映射，否则不映射
        /// 当指定映射类型不包含该数据的键时，抛出异常。
        /// </summary>
        /// <param name="row">数据行</param>
        /// <param name="mapType">映射类型</param>
        /// <param name="fieldName">数据库中字段名</param>
        /// <param name="convert">映射值的转换</param>
        protected void Map(DataRow row, MapType mapType, string fieldName, Func<string,object> convert)
        { 
            IDictionary<string,string> map = null;
            // If the context has no table for this map type, the row is left unchanged. If the
            // table exists but lacks the key, the method throws.
            if (Context.Maps.TryGetValue(mapType, out map))
            {
                object key = row[fieldName];
                string value = null;
                if (map.TryGetValue(key.ToString(), out value))
                {
                    // The delegate receives the mapped string, and its result must be assignable
                    // to the column's type or the DataRow assignment fails.
                    row[fieldName] = convert.Invoke(value);
                }else throw  new Exception(string.Format("无法映射{0}:{1}",fieldName,key));
            }
        }
        /// <summary>
        /// 根据数据表动态创建insert语句
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        protected virtual string BuildInsertSql(DataTable table)
        {
            StringBuilder sbSql = new StringBuilder();
            // The column list is built once and reused for every row, so all rows are written with
            // the same columns in the same order.
            string fields = BuildFields(table.Columns);
            string values = null;
            // A table without rows yields an empty string, so no statements are produced.
            foreach (DataRow row in table.Rows)
            {
                values = BuildValues(row);
                sbSql.AppendFormat(
                    insertTemplate,
                    table.TableName, fields, values);
                // Statements are separated by line breaks so that they run as one batch.
                sbSql.AppendLine();
            }
            return sbSql.ToString();
        }
        /// <summary>
        /// 根据列创建字段表达式
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        protected virtual string BuildFields(DataColumnCollection columns)
        { 
            StringBuilder sbFields = new StringBuilder();
            foreach (DataColumn dc in columns)
            {
                sbFields.Append(dc.ColumnName);
                sbFields.Append(",");
            }
            // This drops the trailing comma. The table needs at least one column, because with
            // none the length is 0 and Remove gets a start of -1 and throws.
            return sbFields.Remove(sbFields.Length - 1, 1).ToString();
        }
        /// <summary>
        /// 根据行创建值表达式
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        protected virtual string BuildValues(DataRow row)
        { 
            StringBuilder sbValues = new StringBuilder();
            object value = null;
            // ItemArray follows the order of Columns, so the values line up with the list from
            // BuildFields.
            foreach (var item in row.ItemArray)//为字段找到相应的值
            {
                value = item;
                // DBNull is written as NULL, DateTime as a quoted ISO string, bool as 1 or 0, and
                // other value types with the invariant culture; other values are
                // quoted with single quotes doubled, for example O'Neil becomes 'O''Neil'.
                if (value == null || value == DBNull.Value)
                {
                    sbValues.Append("NULL");
                }else if (value is DateTime)
                {
                    // The fixed pattern, with a literal T and milliseconds, keeps the text the
                    // same whatever the current culture is.
                    sbValues.AppendFormat("'{0}'", ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }else if (value is bool)
                {
                    sbValues.Append((bool)value ? "1" : "0");
                }else if (value.GetType().IsValueType)
                {
                    // The invariant culture keeps numbers such as 1.5 from being written as 1,5
                    // under a culture that uses a decimal comma.
                    sbValues.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
                }else
                {
                    sbValues.AppendFormat("'{0}'", value.ToString().Replace("'", "''"));
                }
                sbValues.Append(",");
            }
            // This removes the trailing comma, in the same way as in BuildFields.
            return sbValues.Remove(sbValues.Length - 1, 1).ToString(); ;
        }
        public abstract void Export();
    }

}
