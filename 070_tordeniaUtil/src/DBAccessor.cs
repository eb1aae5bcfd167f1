/*
 * Abstract base for database access. A subclass supplies the provider's connection through
 * _idbConnection and its commands, parameters and adapter through the abstract New* methods, while
 * this class runs statements using one connection, the latest command and at most one pending
 * transaction. A caller opens the connection, optionally fills a parameter array with
 * CreateParameters and AddParameters, then calls an Execute method; PrepareCommand binds the
 * connection, the transaction and the parameters to a fresh command, and the parameters are
 * detached again afterwards. Unless NeedClose is true, which BeginTransaction sets,
 * ExecuteNonQuery, ExecuteScalar and ExecuteDataSet close the connection when they finish, while
 * ExecuteReader leaves it open for its reader. DaoBase keeps one accessor per DAO, reopens it
 * whenever it is marked closed, and forwards transaction calls to it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace tordenia.os.Util
{
    /// <summary>
    /// 数据访问接口
    /// </summary>
    public abstract partial class DBAccessor : IDisposable
    {
        #region public 方法

        /// <summary>
        /// Only the string is stored here; _idbConnection is null until a subclass assigns it, and
        /// Open, Close and Dispose all dereference it.
        /// </summary>
        public DBAccessor(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public void Open()
        {
            // Closed reads false from this point on, even if the open below throws.
            Closed = false;
            // The string is copied in on every Open, so a new ConnectionString takes effect at the
            // next Open after a Close.
            _idbConnection.ConnectionString = this.ConnectionString;
            if (_idbConnection.State != ConnectionState.Open)
            {
                try
                {
                    _idbConnection.Open();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("无法连接数据库。", ex);
                    // The provider's exception is kept as InnerException of the rethrown one.
                    throw new Exception("无法连接数据库。", ex);
                }
            }
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void Close()
        {
            Closed = true;
            if (_idbConnection.State != ConnectionState.Closed)
            {
                _idbConnection.Close();
            }
        }

        /// <summary>
        /// 资源清理
        /// </summary>
        public void Dispose()
        {
            // After Dispose both references are null, so any later Open, Close or Execute call
            // throws NullReferenceException.
            GC.SuppressFinalize(this);

            Close();

            _idbTransaction = null;
            _idbConnection = null;
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        /// <param name="paramsCount">参数数量</param>
        public void CreateParameters(int paramsCount)
        {
            // The array stays set after each command, so every later command is sent the same
            // parameters until CreateParameters is called again.
            _idbParameters = NewParameters(paramsCount);
        }

        /// <summary>
        /// 增加参数
        /// </summary>
        /// <param name="index">索引编号</param>
        /// <param name="paramName">参数名</param>
        /// <param name="objValue">参数值</param>
        public void AddParameters(int index, string paramName, object objValue)
        {
            // CreateParameters must come first, otherwise _idbParameters is null and this throws.
            // An index past the end is silently ignored, and a negative index throws.
            if (index < _idbParameters.Length)
            {
                _idbParameters[index].ParameterName = paramName;
                // ADO.NET treats a parameter whose Value is null as not supplied, so null is
                // turned into DBNull.Value to send SQL NULL.
                _idbParameters[index].Value = objValue ?? DBNull.Value;
            }
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTransaction()
        {
            // Only one transaction exists at a time; a second call keeps the pending one.
            if (_idbTransaction == null)
            {
                _idbTransaction = _idbConnection.BeginTransaction();
            }
            // NeedClose is not reset by Commit or Rollback, so the connection stays open after the
            // transaction until Close is called.
            NeedClose = true;
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitTransaction()
        {
            if (_idbTransaction != null)
            {
                _idbTransaction.Commit();
                // Clearing the reference lets the next BeginTransaction start a new transaction
                // and stops PrepareCommand from attaching the finished one.
                _idbTransaction = null;
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollbackTransaction()
        {
            if (_idbTransaction != null)
            {
                _idbTransaction.Rollback();
                _idbTransaction = null;
            }
        }

        /// <summary>
        /// 获得记录集
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL语句</param>
        public IDataReader ExecuteReader(CommandType commandType, string commandText)
        {
            // Unlike the other Execute methods this one neither logs nor wraps exceptions, and it
            // never closes the connection, because the reader still needs it; the caller ends with
            // CloseReader and, if needed, Close.
            _idbCommand = NewCommand();
            PrepareCommand(commandType, commandText);

            try
            {
                this.DataReader = _idbCommand.ExecuteReader();
            }
            finally
            {
                // Runs even on success, after the reader has been created, so the parameter
                // objects are free for the next command.
                _idbCommand.Parameters.Clear();
            }
            return this.DataReader;
        }

        /// <summary>
        /// 关闭记录集
        /// </summary>
        public void CloseReader()
        {
            // Only the most recent reader is closed, and DataReader keeps pointing at it
            // afterwards.
            if (this.DataReader != null)
                this.DataReader.Close();
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回受影响的行数</returns>
        public int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL语句</param>
        /// <returns>返回受影响的行数</returns>
        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            _idbCommand = NewCommand();
            PrepareCommand(commandType, commandText);

            int val = 0;
            Logger.GetRoot().Debug("正在执行数据库编辑命令：" + commandText);
            try
            {
                // Returns the affected-row count reported by the provider; a failure leaves val
                // unused and rethrows.
                val = _idbCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("执行数据库编辑命令时出现错误。", e);
                throw new Exception("执行数据库编辑命令时出现错误。", e);
            }
            finally
            {
                // Providers such as SqlClient reject a parameter that is still held by another
                // command's collection, so the shared parameters are detached before the next
                // command reuses them.
                _idbCommand.Parameters.Clear();
                // Sits in finally, so the connection is closed after a failure as well as after
                // success.
                if (!this.NeedClose) Close();
            }

            return val;
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL语句</param>
        /// <returns>返回执行结果</returns>
        public Object ExecuteScalar(CommandType commandType, string commandText)
        {
            _idbCommand = NewCommand();
            PrepareCommand(commandType, commandText);

            Object val = null;
            Logger.GetRoot().Debug("正在执行数据库查询命令：" + commandText);
            try
            {
                // By ADO.NET rules this returns null when there is no row and DBNull.Value when
                // the first cell is NULL.
                val = _idbCommand.ExecuteScalar();
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("执行数据库查询命令时出现错误。", e);
                throw new Exception("执行数据库查询命令时出现错误。", e);
            }
            finally
            {
                _idbCommand.Parameters.Clear();
                if (!this.NeedClose) Close();
            }

            return val;
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回执行结果</returns>
        public Object ExecuteScalar(string sql)
        {
            return ExecuteScalar(CommandType.Text, sql);
        }

        /// <summary>
        /// 返回记录集合
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL语句</param>
        /// <returns>返回DataSet</returns>
        public DataSet ExecuteDataSet(CommandType commandType, string commandText)
        {
            _idbCommand = NewCommand();
            PrepareCommand(commandType, commandText);

            DataSet dataSet = new DataSet();
            Logger.GetRoot().Debug("正在执行数据库查询命令：" + commandText);
            try
            {
                IDbDataAdapter da = NewDataAdapter();
                da.SelectCommand = _idbCommand;
                // Fill adds one DataTable per result set, named Table, Table1 and so on.
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("执行数据库查询命令时出现错误。", e);
                throw new Exception("执行数据库查询命令时出现错误。", e);
            }
            finally
            {
                _idbCommand.Parameters.Clear();
                if (!this.NeedClose) Close();
            }

            return dataSet;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="processor">处理器</param>
        /// <param name="maxCount">最大记录数，0为不限制</param>
        public System.Collections.Generic.List<T> Query<T>(string sql, DBResultSetProcessor processor, int maxCount = 0)
        {
            // Goes through ExecuteDataSet, so it follows the same logging, parameter and closing
            // rules; the whole result is fetched even when maxCount limits the list. Only the
            // first table is converted. For example, with maxCount 3 and 10 rows the loop stops
            // when i reaches 3 and returns 3 objects, while 0 or a negative value returns all 10.
            DataSet ds = ExecuteDataSet(CommandType.Text, sql);
            System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();

            if (ds.Tables.Count == 0)
            {
                return list;
            }

            try
            {
                int i = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // If the processor returns something that is not a T, the cast throws; that
                    // exception is wrapped below with a message naming T.
                    list.Add((T)processor.ProcessResultSet(dr));
                    i++;
                    if (maxCount > 0 && i >= maxCount)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                String message = String.Format("把DB记录转换为{0}对象时出现错误。", typeof(T).FullName);
                Logger.GetRoot().Error(message, e);
                throw new Exception(message, e);
            }

            return list;
        }
        #endregion

        #region  属性

        /// <summary>
        /// 返回数据库链接对象
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                return this._idbConnection;
            }
        }

        /// <summary>
        /// 数据集
        /// </summary>
        public IDataReader DataReader { get; set; }

        /// <summary>
        /// 数据访问提供程序类型
        /// </summary>
        public DataProvider ProviderType { get; set; }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 返回一个数据库脚本命令对象
        /// </summary>
        public IDbCommand Command
        {
            get
            {
                return this._idbCommand;
            }
        }

        /// <summary>
        /// 数据库事务对象 
        /// </summary>
        public IDbTransaction Transaction
        {
            get
            {
                return this._idbTransaction;
            }
        }

        /// <summary>
        /// 数据库脚本参数对象
        /// </summary>
        public IDbDataParameter[] Parameters
        {
            get
            {
                return _idbParameters;
            }
        }

        /// <summary>
        /// 是否保持连接.为false时每次执行命令后关闭连接;
        /// </summary>
        public bool NeedClose { get; set; }

        /// <summary>
        /// 是否已关闭
        /// </summary>
        public bool Closed { get; protected set; }
        #endregion

        #region 抽象方法

        /// <summary>
        /// 创建数据库适配器
        /// </summary>
        /// <returns>IDbDataAdapter</returns>
        public abstract IDbDataAdapter NewDataAdapter();

        /// <summary>
        /// 返回DbCommand对象
        /// </summary>
        /// <returns>IDbCommand</returns>
        public abstract IDbCommand NewCommand();

        /// <summary>
        /// 创建数据库脚本参数对象
        /// </summary>
        /// <returns>IDataParameter</returns>
        public abstract IDbDataParameter NewParameter();

        /// <summary>
        /// 创建数据库脚本参数对象
        /// </summary>
        /// <param name="paramsCount">参数数量</param>
        /// <returns>IDbDataParameter[]</returns>
        public abstract IDbDataParameter[] NewParameters(int paramsCount);

        #endregion

        #region private 属性

        /// <summary>
        /// Assigned by the subclass. _idbCommand is replaced by each Execute call, so Command
        /// returns only the latest one.
        /// </summary>
        protected IDbConnection _idbConnection;
        private IDbCommand _idbCommand;
        private IDbTransaction _idbTransaction = null;
        private IDbDataParameter[] _idbParameters = null;

        #endregion

        #region private 方法

        /// <summary>
        /// 加载参数
        /// </summary>
        /// <param name="command">命令</param>
        /// <param name="commandParameters">参数数组</param>
        private static void AttachParameters(IDbCommand command, IDbDataParameter[] commandParameters)
        {
            // Every array slot must be non-null, since p.Direction is read. Slots that
            // AddParameters never filled are attached as NewParameters created them.
            foreach (IDbDataParameter p in commandParameters)
            {
                if ((p.Direction == ParameterDirection.InputOutput) && (p.Value == null))
                {
                    p.Value = DBNull.Value;
                }
                command.Parameters.Add(p);
            }
        }

        /// <summary>
        /// 准备命令
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">SQL命令</param>
        protected void PrepareCommand(CommandType commandType, string commandText)
        {
            _idbCommand.Connection = this.Connection;
            _idbCommand.CommandText = commandText;
            _idbCommand.CommandType = commandType;

            // A transaction is attached only while one is pending, i.e. between BeginTransaction
            // and Commit or Rollback.
            if (this.Transaction != null)
            {
                _idbCommand.Transaction = this.Transaction;
            }

            if (this.Parameters != null)
            {
                AttachParameters(_idbCommand, this.Parameters);
            }
            AttachConditions();
        }
        #endregion
    }

    public partial class DaoBase
    {
        /// <summary>
        /// One accessor per DaoBase instance, created on first use of the property below.
        /// </summary>
        private DBAccessor _dbAccessor;

        /// <summary>
        /// Every use of this property can reopen the connection, so after an Execute call closes it
        /// (NeedClose false) the next DAO call through here opens it again.
        /// </summary>
        protected virtual DBAccessor DBAccessor
        {
            get
            {
                if (_dbAccessor == null)
                {
                    _dbAccessor = ObjectFactory.GetDBAccessor();
                    // a DAO built with a connection string (ObjectFactory.GetDao<T>(connectString)) speaks to that database:
                    // the accessor comes open on the configured one, and takes the new string when reopened below
                    if (!string.IsNullOrEmpty(_connectString)) { _dbAccessor.Close(); _dbAccessor.ConnectionString = _connectString; }
                }

                // The accessor's Closed flag decides this, not the connection's State, so
                // reopening follows the accessor's own Close and Open calls.
                if (_dbAccessor.Closed) {
                    _dbAccessor.Open();
                }

                return _dbAccessor;
            }
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        public virtual void BeginTransaction()
        {
            // Going through the property opens the connection first, since BeginTransaction needs
            // an open connection.
            this.DBAccessor.BeginTransaction();
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public virtual void CommitTransaction()
        {
            this.DBAccessor.CommitTransaction();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public virtual void RollbackTransaction()
        {
            this.DBAccessor.RollbackTransaction();
        }

    }

}
