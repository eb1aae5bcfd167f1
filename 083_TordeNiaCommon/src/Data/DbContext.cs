/*
 * Wraps one ADO.NET connection for running raw SQL, stored procedures and reflection-built INSERT,
 * UPDATE and DELETE statements. The Connection property opens the connection on first use.
 * CreateCommand attaches the pending transaction, if any, so a call made between BeginTransaction
 * and Commit or Rollback joins that transaction. Every query reads its rows into a list with
 * Translate before the reader closes, giving typed objects or ExpandoObjects. Write methods turn a
 * record into column/value pairs with BuildMetas, then either bind them as @p0, @p1... parameters
 * or, in the Build*Sql methods, inline them as literals through ToSqlValue.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data.Linq.Mapping;

namespace TordeNia.Common.Data
{
    public class DbContext : IDisposable
    {
        /// <summary>
        /// Connection string; used to create a SqlConnection only when no connection was passed in.
        /// </summary>
        private string _conn;

        /// <summary>
        /// Pending transaction, or null when commands run outside one; read by CreateCommand,
        /// QueryTable and QueryDataSet.
        /// </summary>
        private DbTransaction _trans;

        public DbContext(string conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// The given connection is used as is, and Dispose will close and dispose it, so this
        /// context takes ownership of it.
        /// </summary>
        public DbContext(DbConnection cn)
        {
            _conn = cn.ConnectionString;
            _cn = cn;
        }

        /// <summary>
        /// Set by the DbConnection constructor, otherwise created on the first read of Connection.
        /// </summary>
        private DbConnection _cn;
        public DbConnection Connection
        {
            get
            {
                // The string constructor always leads to a SqlConnection, so that path works only
                // with SQL Server.
                if (_cn == null)
                {
                    _cn = new SqlConnection(_conn);
                    _cn.Open();
                }
                else
                {
                    // Only a Closed connection is reopened; any other state is returned unchanged.
                    if (_cn.State == ConnectionState.Closed)
                    {
                        _cn.Open();
                    }
                }
                return _cn;
            }
        }

        /// <summary>
        /// Maps each row to a new T by setting writable public properties whose names exactly match
        /// a column name. Columns with no matching property are ignored, and properties with no
        /// column keep their defaults. DBNull becomes null, so SetValue throws if a non-nullable
        /// value-type property meets NULL or if the column type does not match the property.
        /// </summary>
        protected IEnumerable<T> Translate<T>(DbDataReader reader) where T : new()
        {
            var ts = new List<T>();
            var ps = typeof (T).GetProperties().Where(i => i.CanWrite);
            var n = reader.FieldCount;
            string[] names = new string[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = reader.GetName(i);
            }
            // Lazy query, so it is filtered again for every row; the column names are read once
            // above.
            var props = ps.Where(i => names.Contains(i.Name));
            // Enumerating the reader yields one DbDataRecord per row and reads the current result
            // set to its end, which Querys relies on.
            foreach (DbDataRecord rc in reader)
            {
                var t = new T();
                foreach (var pi in props)
                {
                    pi.SetValue(t, DBNull.Value == rc[pi.Name] ? null : rc[pi.Name], null);
                }
                ts.Add(t);
            }
            return ts;
        }

        /// <summary>
        /// Turns each row into an ExpandoObject keyed by column name. Two columns with the same
        /// name, such as two Id columns from a join, make Add throw ArgumentException.
        /// </summary>
        protected IEnumerable<dynamic> Translate(DbDataReader reader)
        {
            var ts = new List<dynamic>();
            var n = reader.FieldCount;
            string[] names = new string[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = reader.GetName(i);
            }
            foreach (DbDataRecord rc in reader)
            {
                // Viewing the expando as a dictionary lets members be added by runtime column
                // names.
                var t = new ExpandoObject() as IDictionary<string, object>;
                foreach (var key in names)
                {
                    t.Add(key, DBNull.Value == rc[key] ? null : rc[key]);
                }
                ts.Add(t);
            }
            return ts;
        }

        public void BeginTransaction()
        {
            // A second call while a transaction is pending does nothing, so nested calls share one
            // transaction and the first Commit or Rollback ends it.
            if (_trans == null) _trans = Connection.BeginTransaction();
        }

        public void Rollback()
        {
            if (_trans == null) throw new InvalidOperationException("事务未开始");
            _trans.Rollback();
            // Clearing the field stops CreateCommand from attaching the finished transaction and
            // lets BeginTransaction start a new one.
            _trans = null;
        }

        public void Commit()
        {
            if(_trans==null)throw new InvalidOperationException("事务未开始");
            _trans.Commit();
            _trans = null;
        }

        private DbCommand CreateCommand()
        {
            var recordSetCommand = Connection.CreateCommand();
            // SqlClient rejects a command on a connection with a pending transaction unless the
            // command carries that transaction.
            if (_trans != null) recordSetCommand.Transaction = _trans;
            return recordSetCommand;
        }

        /// <summary>
        /// Returns every row of the named table; the name is placed into the SQL text as given.
        /// </summary>
        public IEnumerable<dynamic> GetTable(string tableName)
        {
            var sql = "SELECT * FROM {0}";
            var sqlCommand = string.Format(sql,tableName);
            using (var recordSetCommand = CreateCommand())
            {
                recordSetCommand.CommandText = sqlCommand;
                using (var reader = recordSetCommand.ExecuteReader())
                {
                    // Translate has built the whole list before this returns, so disposing the
                    // reader afterwards does not affect the result.
                    return Translate(reader);
                }
            }
        }

        public IEnumerable<T> GetTable<T>(string tableName) where T : new()
        {
            var sql = "SELECT * FROM {0}";
            var sqlCommand = string.Format(sql, tableName);
            using (var recordSetCommand = CreateCommand())
            {
                recordSetCommand.CommandText = sqlCommand;
                using (var reader = recordSetCommand.ExecuteReader())
                {
                    return Translate<T>(reader);
                }
            }
        }

        public IEnumerable<T> Query<T>(string sql) where T : new()
        {
            using (var recordSetCommand = CreateCommand())
            {
                recordSetCommand.CommandText = sql;
                using (var reader = recordSetCommand.ExecuteReader())
                {
                    return Translate<T>(reader);
                }
            }
        }

        public IEnumerable<dynamic> Query(string sql)
        {
            // -1 leaves the provider's default command timeout in place.
            return Query(sql, -1);
        }

        public IEnumerable<dynamic> Query(string sql, int timeout)
        {
            using (var recordSetCommand = CreateCommand())
            {
                // 0 passes this check and means no time limit for SqlCommand.
                if (timeout>-1)
                {
                    recordSetCommand.CommandTimeout = timeout;
                }
                recordSetCommand.CommandText = sql;
                using (var reader = recordSetCommand.ExecuteReader())
                {
                    return Translate(reader);
                }
            }
        }

        /// <summary>
        /// Runs a stored procedure by name; a null parameter array runs it without parameters.
        /// </summary>
        public IEnumerable<dynamic> Query(string procedure, DbParameter[] ps)
        {
            return Query(procedure, ps, -1);
        }

        public IEnumerable<dynamic> Query(string procedure, DbParameter[] ps, int timeout)
        {
            using (var cmd = CreateCommand())
            {
                if (timeout > -1)
                {
                    cmd.CommandTimeout = timeout;
                }
                cmd.CommandText = procedure;
                cmd.CommandType = CommandType.StoredProcedure;
                if (ps != null)
                {
                    cmd.Parameters.AddRange(ps);
                }
                using (var reader = cmd.ExecuteReader())
                {
                    return Translate(reader);
                }
            }
        }

        /// <summary>
        /// Fills a DataTable through SqlDataAdapter, so the connection must be a SqlConnection.
        /// </summary>
        public DataTable QueryTable(string sql)
        {
            var dt = new DataTable();
            using (var command = new SqlDataAdapter(sql, this.Connection as SqlConnection))
            {
                // The adapter's command does not pass through CreateCommand, so the transaction is
                // attached here; it is null when none is pending.
                command.SelectCommand.Transaction = _trans as SqlTransaction;
                // The connection is already open, so Fill leaves it open afterwards.
                command.Fill(dt);
            }
            return dt;
        }

        public DataSet QueryDataSet(string sql)
        {
            // Unlike the Query overloads, the default here is 0, meaning no time limit; a negative
            // timeout keeps the provider default.
            return QueryDataSet(sql, 0);
        }

        public DataSet QueryDataSet(string sql,int timeout)
        {
            var ds = new DataSet();
            using (var command = new SqlDataAdapter(sql, this.Connection as SqlConnection)) {
                command.SelectCommand.Transaction = _trans as SqlTransaction;
                if (timeout == 0)
                {
                    command.SelectCommand.CommandTimeout = 0;
                }
                else if (timeout>0)
                {
                    command.SelectCommand.CommandTimeout = timeout;
                }
                // Each result set becomes its own DataTable in the DataSet.
                command.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Returns one list per result set, in order. Translate reads each set to its end, then
        /// NextResult moves to the next one; the do-while ensures the first set is always read.
        /// </summary>
        public List<IEnumerable<dynamic>> Querys(string sql)
        {
            var datas = new List<IEnumerable<dynamic>>();
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = sql;
                using (var reader = cmd.ExecuteReader())
                {
                    do
                    {
                        var lists = Translate(reader);
                        datas.Add(lists);
                    } while (reader.NextResult());
                }
                return datas;
            }
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row. No rows gives null and SQL NULL
        /// gives DBNull, and both return default(T). The final cast is an unboxing, so T must match
        /// the column's runtime type exactly; for example, COUNT(*) comes back as int, and
        /// GetSingle&lt;long&gt; on it throws InvalidCastException.
        /// </summary>
        public T GetSingle<T>(string sql)
        {
            object o = null;
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = sql;
                o = cmd.ExecuteScalar();
            }
            if (o == null || o == DBNull.Value) return default(T);
            return (T)o;
        }

        public int Excute(string sql)
        {
            return Excute(sql, -1);
        }

        /// <summary>
        /// Returns ExecuteNonQuery's count of affected rows.
        /// </summary>
        public int Excute(string sql, int timeout)
        {
            int n = 0;
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = sql;
                if (timeout > -1)
                {
                    cmd.CommandTimeout = timeout;
                }
                n = cmd.ExecuteNonQuery();
            }
            return n;
        }

        public virtual long ExecuteIdentity(string sql)
        {
            long identity = 0;
            sql += ";SELECT @ID=SCOPE_IDENTITY();";
            // A SqlParameter is added to the command, so this method needs the SqlClient provider.
            SqlParameter idParam=new SqlParameter();
            idParam.ParameterName = "@ID";
            idParam.DbType = DbType.Int64;
            idParam.Direction = ParameterDirection.Output;
            using (var cmd = CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.Add(idParam);
                cmd.ExecuteNonQuery();
                if (idParam.Value != DBNull.Value)
                {
                    identity = Convert.ToInt64(idParam.Value);
                }
            }
            return identity;
        }

        public DateTime GetNow()
        {
            // Reads the database server's clock, not the local machine's.
            var sql = "select getdate()";
            return GetSingle<DateTime>(sql);
        }

        /// <summary>
        /// Uses the class name unless the type carries a TableAttribute, in which case that
        /// attribute's Name is returned.
        /// </summary>
        private static string GetTableName(Type type)
        {
            var name = type.Name;
            var attributes = type.GetCustomAttributes(typeof(TableAttribute), true);
            if (attributes != null && attributes.Length > 0)
                name = attributes.OfType<TableAttribute>().First().Name;
            return name;
        }

        public bool Insert(object record, IEnumerable<string> fields = null, bool invert = false, string table = null)
        {
            int n = 0;
            var tableName = table;
            if (string.IsNullOrWhiteSpace(table))
            {
                var type = record.GetType();
                tableName = GetTableName(type);
            }
            var metas = BuildMetas(record, fields, invert);
            const string sql = "INSERT INTO {0} ({1}) VALUES({2})";
            using (var cmd = CreateCommand())
            {
                var cs = string.Join(",", metas.Select(i => i.Item1).ToArray());
                // ToArray runs AddParameter once per column in column order, so @p0, @p1... line
                // up with the column list.
                var ps = string.Join(",", metas.Select(i => AddParameter(cmd, i.Item2)).ToArray());
                cmd.CommandText = string.Format(sql, tableName, cs, ps);
                n = cmd.ExecuteNonQuery();
            }
            return n > 0;
        }

        private static string AddParameter(DbCommand cmd, object value)
        {
            var p = cmd.CreateParameter();
            // Names come from the current parameter count, so they stay unique within one command.
            p.ParameterName = "@p" + cmd.Parameters.Count;
            p.Value = ToParameterValue(value);
            cmd.Parameters.Add(p);
            return p.ParameterName;
        }

        /// <summary>
        /// Null becomes DBNull.Value so the provider sends SQL NULL. An ArrayList is converted to
        /// byte[] element by element, and an element outside 0 to 255 makes Convert.ToByte throw
        /// OverflowException.
        /// </summary>
        private static object ToParameterValue(object value)
        {
            if (value == null) return DBNull.Value;
            var arr = value as ArrayList;
            if (arr != null)
            {
                var bytes = new byte[arr.Count];
                for (int i = 0; i < arr.Count; i++)
                {
                    bytes[i] = Convert.ToByte(arr[i]);
                }
                return bytes;
            }
            return value;
        }

        /// <summary>
        /// The fields filter works as follows: null or empty keeps every public property, invert
        /// excludes the listed ones, and otherwise only the listed ones are kept. The filter
        /// compares property names, while the emitted column name is the ColumnAttribute Name when
        /// one is set and non-blank.
        /// </summary>
        private static List<Tuple<string,object>> BuildMetas(object record, IEnumerable<string> fields, bool invert)
        {
            // ExpandoObject implements this interface, so rows returned by the dynamic queries can
            // be passed straight back to Insert, Update or Delete.
            if (record is IDictionary<string, object>) {
                return BuildDictionaryMetas(record as IDictionary<string, object>, fields,invert);
            }
            var pis = record.GetType().GetProperties()
                .Where(i =>
                {
                    // fields is enumerated again for each property, so it should be a collection
                    // rather than a one-pass sequence.
                    if (fields == null || fields.Count() == 0) return true;
                    if (invert) return !fields.Contains(i.Name);
                    return fields.Contains(i.Name);
                });
            var metas = new List<Tuple<string, object>>();
            foreach (var p in pis)
            {
                string key = p.Name;
                var attributes = p.GetCustomAttributes(typeof(ColumnAttribute),true);
                if (attributes != null && attributes.Length > 0)
                {
                    string name = attributes.OfType<ColumnAttribute>().First().Name;
                    if (!string.IsNullOrWhiteSpace(name)) key = name;
                }
                metas.Add(new Tuple<string, object>(key, p.GetValue(record, null)));
            }
            return metas;
        }

        /// <summary>
        /// Dictionary keys are used directly as column names, filtered the same way as properties.
        /// </summary>
        private static List<Tuple<string, object>> BuildDictionaryMetas(IDictionary<string, object> dic, IEnumerable<string> fields, bool invert)
        {
            var pis = dic.Where(i =>
                {
                    if (fields == null || fields.Count() == 0) return true;
                    if (invert) return !fields.Contains(i.Key);
                    return fields.Contains(i.Key);
                });
            var metas = new List<Tuple<string, object>>();
            string key;
            foreach (var pair in pis)
            {
                key = pair.Key;
                metas.Add(new Tuple<string, object>(key, pair.Value));
            }
            return metas;
        }

        public bool Update(object record, IEnumerable<string> keys, IEnumerable<string> fields = null, bool invert=false, string table = null)
        {
            var tableName = table;
            if (string.IsNullOrWhiteSpace(table))
            {
                var type = record.GetType();
                tableName = GetTableName(type);
            }
            var metas = BuildMetas(record, fields, invert);
            const string sql = "UPDATE {0} SET {1} WHERE {2}";
            int n = 0;
            using (var cmd = CreateCommand())
            {
                // The SET list is built first, so its parameters take the lower numbers and the
                // WHERE parameters follow.
                var setsqls = string.Join(",", metas.Where(i=>!keys.Contains(i.Item1)).Select(i=>i.Item1+"="+AddParameter(cmd, i.Item2)).ToArray());
                var filtersqls = string.Join(" AND ",metas.Where(i=>keys.Contains(i.Item1)).Select(i=>i.Item1+"="+AddParameter(cmd, i.Item2)).ToArray());
                cmd.CommandText = string.Format(sql, tableName, setsqls, filtersqls);
                n = cmd.ExecuteNonQuery();
            }
            return n > 0;
        }

        /// <summary>
        /// All properties are collected, but only key columns are used, each joined with AND in the
        /// WHERE clause. Returns true when at least one row was deleted.
        /// </summary>
        public bool Delete(object record, IEnumerable<string> keys, string table = null)
        {
            var tableName = table;
            if (string.IsNullOrWhiteSpace(table))
            {
                var type = record.GetType();
                tableName = GetTableName(type);
            }
            var metas = BuildMetas(record, null, false);
            const string sql = "DELETE {0} WHERE {1}";
            int n = 0;
            using (var cmd = CreateCommand())
            {
                var filtersqls = string.Join(" AND ", metas.Where(i => keys.Contains(i.Item1)).Select(i => i.Item1 + "=" + AddParameter(cmd, i.Item2)).ToArray());
                cmd.CommandText = string.Format(sql, tableName, filtersqls);
                n = cmd.ExecuteNonQuery();
            }
            return n > 0;
        }

        /// <summary>
        /// Produces the same statement as Delete, with values inlined through ToSqlValue instead of
        /// bound; nothing is executed.
        /// </summary>
        public string BuildDeleteSql(object record, IEnumerable<string> keys, string table = null)
        {
            var tableName = table;
            if (string.IsNullOrWhiteSpace(table))
            {
                var type = record.GetType();
                tableName = GetTableName(type);
            }
            var metas = BuildMetas(record, null, false);
            const string sql = "DELETE {0} WHERE {1}";
            var filtersqls = string.Join(" AND ", metas.Where(i => keys.Contains(i.Item1)).Select(i => i.Item1 + "=" + ToSqlValue(i.Item2)));
            var cmdtext = string.Format(sql, tableName, filtersqls);
            return cmdtext;
        }

        /// <summary>
        /// Names each parameter "@" plus the column name rather than numbering it.
        /// </summary>
        private void BuildParameters(DbCommand cmd, IEnumerable<Tuple<string,object>> metas)
        {
            foreach (var t in metas)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@"+t.Item1;
                p.Value = t.Item2;
                cmd.Parameters.Add(p);
            }
        }

        /// <summary>
        /// Inlines every value as a literal, in the same column order as the column list.
        /// </summary>
        private string BuildInsertSql(string tableName, IEnumerable<Tuple<string,object>> metas)
        {
            const string sql = "INSERT INTO {0} ({1}) VALUES({2})";
            var cs = string.Join(",", metas.Select(i => i.Item1));
            var ps = string.Join(",", metas.Select(i => ToSqlValue(i.Item2)));
            return string.Format(sql, tableName, cs, ps);
        }

        public string BuildInsertSql(object record, IEnumerable<string> fields = null, bool invert = false, string table = null)
        {
            var tableName = table;
            if (string.IsNullOrWhiteSpace(table))
            {
                var type = record.GetType();
                tableName = GetTableName(type);
            }
            var metas = BuildMetas(record, fields, invert);
            var sql = BuildInsertSql(tableName, metas);
            return sql;
        }

        /// <summary>
        /// Same SET and WHERE split as Update, with literal values instead of parameters.
        /// </summary>
        public string BuildUpdateSql(object record, IEnumerable<string> keys, IEnumerable<string> fields = null, bool invert = false, string table = null)
        {
            var tableName = table;
            if (string.IsNullOrWhiteSpace(table))
            {
                var type = record.GetType();
                tableName = GetTableName(type);
            }
            var metas = BuildMetas(record, fields, invert);
            const string sql = "UPDATE {0} SET {1} WHERE {2}";
            var setsqls = string.Join(",", metas.Where(i => !keys.Contains(i.Item1)).Select(i => i.Item1 + "=" + ToSqlValue(i.Item2)));
            var filtersqls = string.Join(" AND ", metas.Where(i => keys.Contains(i.Item1)).Select(i => i.Item1 + "=" + ToSqlValue(i.Item2)));
            var cmdtext = string.Format(sql, tableName, setsqls, filtersqls);
            return cmdtext;
        }

        /// <summary>
        /// Renders a value as a T-SQL literal. Strings become N'...' with single quotes doubled, so
        /// O'Brien becomes N'O''Brien'; bool becomes 1 or 0; DateTime is formatted to the
        /// millisecond. Other types use ToString() with the current culture.
        /// </summary>
        public static string ToSqlValue(object value)
        {
            if (value == null)
                return "null";
            else if (value is ArrayList)
                return ConvertByteArray(value as ArrayList);
            else if (value is bool)
                return ((bool)value) ? "1" : "0";
            else if (value is string)
                return "N'" + value.ToString().Replace("'", "''") + "'";
            else if (value is DateTime)
                return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff").Replace("'", "''") + "'";
            else
                return value.ToString();
        }

        /// <summary>
        /// Builds a binary literal with two lowercase hex digits per element, so [1, 255] gives
        /// 0x01ff, and an empty or null list gives 0x. The foreach unboxes each element to int, so
        /// elements must be boxed ints.
        /// </summary>
        private static string ConvertByteArray(ArrayList arr)
        {
            if (arr == null || arr.Count == 0)
                return "0x";
            var sb = new StringBuilder();
            sb.Append("0x");
            foreach (int v in arr)
            {
                string hex = Convert.ToString(v, 16);
                sb.Append(hex.PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Closes and disposes the connection, including one passed to the constructor. A
        /// transaction still pending at this point is not committed.
        /// </summary>
        public void Dispose()
        {
            if (_cn != null)
            {
                if (_cn.State != ConnectionState.Closed)
                {
                    _cn.Close();
                }
                _cn.Dispose();
            }
        }
    }
}
