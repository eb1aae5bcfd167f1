/*
 * Runs a SQL Server stored procedure and hands back both its RETURN status and the affected row
 * count. RunProcedure asks BuildIntCommand for a command. BuildIntCommand gets a stored-procedure
 * command from BuildQueryCommand and appends a return-value parameter. RunProcedure then executes
 * the command and reads that parameter back. The caller supplies and owns the connection, and it
 * must already be open.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace ALROREN.Center.Comm
{
    public class DbHelperSQL
    {
        #region 存储过程操作
        /// <summary>
        /// 执行存储过程,返回存储过程返回值
        /// </summary>
        /// <param name="connection">数据库连接</param>
        /// <param name="storedProcName">存储过程名字</param>
        /// <param name="parameters">存储过程参数</param>
        /// <param name="rowsAffected">生效行数</param>
        /// <returns>存储过程返回值</returns>
        public static int RunProcedure(SqlConnection connection, string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            int result;
            SqlCommand command = BuildIntCommand(connection, storedProcName, parameters);

            // ExecuteNonQuery fills rowsAffected; a procedure that sets NOCOUNT ON reports -1
            // here.
            rowsAffected = command.ExecuteNonQuery();
            // The return-value parameter is populated only after execution, so this read must
            // follow ExecuteNonQuery; the key matches the name given in BuildIntCommand.
            result = (int)command.Parameters["ReturnValue"].Value;
            return result;
        }

        #endregion




        #region 私有方法

        /// <summary>
        /// 创建 SqlCommand 对象实例(用来返回一个整数值)
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <returns>SqlCommand 对象实例</returns>
        private static SqlCommand BuildIntCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
            command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Default, null));
            return command;
        }

        /// <summary>
        /// 创建 SqlCommand 对象实例
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <returns>SqlCommand 对象实例</returns>
        private static SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(storedProcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            // Each element is cast to SqlParameter, null entries are skipped, and a null array
            // throws. A SqlParameter can sit in only one command's collection, so passing the same
            // objects to a second command throws.
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    // 检查未分配值的输出参数,将其分配以DBNull.Value.
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null))
                    {
                        // SqlClient treats a null Value as an omitted argument, so DBNull makes
                        // the procedure receive SQL NULL instead.
                        parameter.Value = DBNull.Value;
                    }
                    command.Parameters.Add(parameter);
                }
            }

            return command;
        }
        #endregion
    }
}
