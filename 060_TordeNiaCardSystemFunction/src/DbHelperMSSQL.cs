using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace TordeNia.CardSystem.Function
{
    /// <summary>
    /// SQL Server data access used by the DAL parts: plain SQL (values as parameters) and stored procedures.
    /// The connection string is appSetting DBConnection (XMLHelp.RoleConnectionString); callers may replace it.
    /// </summary>
    public abstract class DbHelperMSSQL
    {
        public static string connectionString = XMLHelp.RoleConnectionString;

        #region 执行SQL语句

        public static bool Exists(string strSql)
        {
            return ToExists(GetSingle(strSql));
        }

        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            return ToExists(GetSingle(strSql, cmdParms));
        }

        /// <summary>
        /// The first value of the first row decides: none or DBNull is false, a number is true when not 0,
        /// any other value is true.
        /// </summary>
        private static bool ToExists(object firstValue)
        {
            if (firstValue == null)
                return false;
            int count;
            return !int.TryParse(firstValue.ToString(), out count) || count != 0;
        }

        public static int ExecuteSql(string SQLString)
        {
            return ExecuteSql(SQLString, null);
        }

        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// Runs the statements in one transaction; returns the rows they changed in all. Any failure rolls back and throws.
        /// </summary>
        public static int ExecuteSqlTran(List<string> SQLStringList)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        int count = 0;
                        foreach (string sql in SQLStringList)
                        {
                            if (string.IsNullOrWhiteSpace(sql))
                                continue;
                            using (SqlCommand cmd = new SqlCommand(sql, connection, trans))
                                count += cmd.ExecuteNonQuery();
                        }
                        trans.Commit();
                        return count;
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs each key (SQL) with its value (its parameters) in one transaction.
        /// </summary>
        public static void ExecuteSqlTran(Hashtable SQLStringList)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (DictionaryEntry entry in SQLStringList)
                        {
                            using (SqlCommand cmd = new SqlCommand())
                            {
                                PrepareCommand(cmd, connection, trans, entry.Key.ToString(), (IEnumerable)entry.Value);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }

        public static object GetSingle(string SQLString)
        {
            return GetSingle(SQLString, null);
        }

        /// <summary>
        /// The first value of the first row, or null when there is none or it is DBNull.
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                object firstValue = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                if (firstValue == null || firstValue == DBNull.Value)
                    return null;
                return firstValue;
            }
        }

        public static SqlDataReader ExecuteReader(string strSQL)
        {
            return ExecuteReader(strSQL, null);
        }

        /// <summary>
        /// The connection closes when the caller closes the reader.
        /// </summary>
        public static SqlDataReader ExecuteReader(string SQLString, params SqlParameter[] cmdParms)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public static DataSet Query(string SQLString)
        {
            return Query(SQLString, null);
        }

        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            return Query(SQLString, cmdParms, 0);
        }

        /// <summary>
        /// Times: command timeout in seconds (0 keeps the default).
        /// </summary>
        public static DataSet Query(string SQLString, SqlParameter[] cmdParms, int Times)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                if (Times > 0)
                    cmd.CommandTimeout = Times;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds, "ds");
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
        }

        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, IEnumerable cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
                AddParameters(cmd, cmdParms);
        }

        /// <summary>
        /// Input parameters left null are sent as DBNull.
        /// </summary>
        private static void AddParameters(SqlCommand cmd, IEnumerable parameters)
        {
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter == null)
                    continue;
                if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                    parameter.Value == null)
                {
                    parameter.Value = DBNull.Value;
                }
                cmd.Parameters.Add(parameter);
            }
        }

        #endregion

        #region 存储过程操作

        /// <summary>
        /// 执行存储过程，返回SqlDataReader (the connection closes with the reader)
        /// </summary>
        public static SqlDataReader RunProcedure(string storedProcName, IDataParameter[] parameters)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();
                SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
                SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                command.Parameters.Clear();
                return reader;
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            return RunProcedure(storedProcName, parameters, tableName, 0);
        }

        /// <summary>
        /// Fills a DataSet whose first table is named tableName; Times is the command timeout in seconds (0 keeps the default).
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName, int Times)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
                if (Times > 0)
                    command.CommandTimeout = Times;
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(command))
                {
                    DataSet dataSet = new DataSet();
                    sqlDA.Fill(dataSet, tableName);
                    command.Parameters.Clear();
                    return dataSet;
                }
            }
        }

        /// <summary>
        /// 执行存储过程，返回存储过程返回值; rowsAffected gets the rows the procedure changed.
        /// </summary>
        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlCommand command = BuildIntCommand(connection, storedProcName, parameters);
                rowsAffected = command.ExecuteNonQuery();
                object result = command.Parameters["ReturnValue"].Value;
                command.Parameters.Clear();
                return result == null || result == DBNull.Value ? 0 : (int)result;
            }
        }

        /// <summary>
        /// As the out form: rowsAffected gets the rows the procedure changed; returns the procedure's return value.
        /// </summary>
        public static int RunProcedure(string storedProcName, SqlParameter[] parameters, ref int rowsAffected)
        {
            return RunProcedure(storedProcName, (IDataParameter[])parameters, out rowsAffected);
        }

        /// <summary>
        /// The form the ALROREN.AM DAL calls with its Jiami call description; nothing in the tree says what the
        /// procedures do with it, so the procedure runs as the ref form.
        /// </summary>
        public static int RunProcedure(string storedProcName, SqlParameter[] parameters, ref int rowsAffected, Jiami jiami)
        {
            return RunProcedure(storedProcName, parameters, ref rowsAffected);
        }

        /// <summary>
        /// 创建 SqlCommand 对象实例(用来返回一个整数值)
        /// </summary>
        private static SqlCommand BuildIntCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
            command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Default, null));
            return command;
        }

        private static SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(storedProcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
                AddParameters(command, parameters);
            return command;
        }

        #endregion
    }
}
