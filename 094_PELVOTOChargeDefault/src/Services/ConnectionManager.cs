/*
 * Builds one SQL Server connection per instance from a connection string, either passed in or read
 * from the "DBConnection" app setting, and wraps it in a single DbContext that later GetDbContext
 * calls return again. Dispose releases the context before its connection and clears both, so a
 * following GetDbContext call builds fresh ones.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient; 

using TordeNia.Common.Data; 
using System.Configuration;

namespace PELVOTO.Charge.Default.Services
{
    public class ConnectionManager : IDisposable
    {
        #region Variables

        /// <summary>
        /// Static, so connection creation is serialized across every instance, not only within one.
        /// </summary>
        private static readonly object _lock = new object();
        private string _conn;
        private DbConnection _cn;
        private TordeNia.Common.Data.DbContext _dbContext;

        #endregion

        #region Constructors

        public ConnectionManager()
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];
        }
        public ConnectionManager(string conn)
        {
            _conn = conn;
        }

        #endregion

        #region Properties

        public string ConnectionString
        {
            get
            {
                return _conn;
            }
        }

        #endregion

        #region General Method

        protected DbConnection GetConnection()
        {
            if (_cn == null)
            {
                lock (_lock)
                {
                    // Checked again inside the lock so two threads that both passed the outer
                    // check create only one SqlConnection.
                    if (_cn == null)
                        _cn = new SqlConnection(_conn);
                }
            }
            return _cn;
        }

        public DbContext GetDbContext()
        {
            if (_dbContext == null)
            {
                DbConnection conn = GetConnection();
                if (conn != null)
                {
                    _dbContext = new TordeNia.Common.Data.DbContext(conn);
                }
            }
            return _dbContext;
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            // The context goes first because it was built on the connection released below.
            if (_dbContext != null)
            {
                _dbContext.Dispose();
                _dbContext = null;
            }
            if (_cn != null)
            {
                _cn.Close();
                _cn.Dispose();
                _cn = null;
            }
        }

        #endregion

    }
}
