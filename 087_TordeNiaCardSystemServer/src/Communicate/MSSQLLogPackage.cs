/*
 * Writes each logged package as a row in Pub_LogPackage on SQL Server. A background thread-pool
 * loop deletes all but the newest 1000 rows once an hour. The connection string comes from the
 * Connection member of the JSON args, or from the DBConnection app setting when that member is
 * absent or blank. One connection is opened in the constructor and shared by the inserts and the
 * trim command. Failures in connecting, inserting and trimming are swallowed.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Configuration;
using System.Data.Common;
using System.Threading;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 数据库日志记录
    /// args 连接字符串
    /// </summary>
    public class MSSQLLogPackage : LogPackageBase
    {
        /// <summary>
        /// 参数化的插入语句
        /// </summary>
        private const string _INSERT_TEMPLATE = "Insert Into Pub_LogPackage (Command,Package,CDateTime) Values(@Command,@Package,@CDateTime)";

        /// <summary>
        /// Opened once and reused by every insert and by the trim command.
        /// </summary>
        private DbConnection _connection;

        private IStringPack _pack;

        /// <summary>
        /// Set by Dispose. The worker checks it before and after each hour's sleep.
        /// </summary>
        private bool _isEnd;

        /// <summary>
        /// Starts the hourly trim worker after the connection has been created and opened.
        /// </summary>
        public MSSQLLogPackage(string args)
            : base(args)
        {
            _pack = new ParkStringPack();

            try
            {
                string connectStr = null;
                try
                {
                    // Reading an absent member of the ExpandoObject throws, so the inner catch
                    // turns a missing Connection key into the fallback to the app setting.
                    connectStr = Args.Connection;
                }
                catch
                {
                }
                if (string.IsNullOrWhiteSpace(connectStr))
                {
                    connectStr = ConfigurationManager.AppSettings["DBConnection"];
                }
                this._connection = new System.Data.SqlClient.SqlConnection(connectStr);
                this._connection.Open();
            }
            catch
            {
            }

            // Queued even when creating or opening the connection failed.
            ThreadPool.QueueUserWorkItem(Work);
        }

        private void Work(object state)
        {
            // Keeps only the newest 1000 rows by deleting every row whose AutoID is below the
            // smallest AutoID among the top 1000 by descending AutoID. For example, with AutoIDs 1
            // to 1500 that minimum is 501, so rows 1 to 500 are deleted.
            string sql_delete = @"delete pub_logpackage ";
            sql_delete += @" where AutoID<(";
            sql_delete += @" select MIN(AutoID) ";
            sql_delete += @" from";
            sql_delete += @" ( ";
            sql_delete += @" select top 1000 AutoID";
            sql_delete += @" from Pub_LogPackage";
            sql_delete += @" order by AutoID desc";
            sql_delete += @" ) T ";
            sql_delete += @" )";

            DbCommand command = null;

            try
            {
                command = this._connection.CreateCommand();
                command.CommandText = sql_delete;
            }
            catch
            {
            }

            // The sleep comes first, so the first trim runs an hour after start. A Dispose during
            // the sleep is only noticed when the thread wakes.
            while (true)
            {
                if (_isEnd) return;
                Thread.Sleep(3600000);//1小时
                if (_isEnd) return;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch
                {
                }
            }
        }

        public override void Log(Package package)
        {
            String strPackage = this._pack.Pack(package);

            byte[] buff = new byte[2];
            // Splits the command into high and low bytes; for example, 0x1234 gives 0x12 and 0x34
            // before hex conversion. Only the low 16 bits are kept.
            buff[0] = (byte)(package.Command >> 8);
            buff[1] = (byte)(package.Command & 0xFF);

            string command = ByteHelper.BytesToHexString(buff);

            // Local time with milliseconds, stored as a string parameter.
            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");

            try
            {
                DbCommand insertCommand = this._connection.CreateCommand();
                insertCommand.CommandText = MSSQLLogPackage._INSERT_TEMPLATE;
                AddParameter(insertCommand, "@Command", command);
                AddParameter(insertCommand, "@Package", strPackage);
                AddParameter(insertCommand, "@CDateTime", dateTime);
                // Exceptions from creating or running the insert are swallowed, so a database
                // error does not reach the caller.
                insertCommand.ExecuteNonQuery();
            }
            catch
            {
            }
        }

        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull, so the parameter is still bound.
            parameter.Value = value ?? (object)DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Lets the worker stop at its next check and closes the connection. It does nothing if the
        /// connection was never created.
        /// </summary>
        public void Dispose()
        {
            if (this._connection != null)
            {
                this._isEnd = true;
                this._connection.Close();
            }
        }
    }
}
