/*
 * SQL Server data provider that opens one connection on first use, built from the DBConnection app
 * setting, and reuses it for every adapter. Dispose closes and releases that connection, and the
 * next access to Connection opens a new one.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
namespace TordeNia.CardSystem.Report.Providers
{
    public class DefaultDataProvider : DataProviderBase, IDisposable
    {
        private string _conn =
            ConfigurationManager.AppSettings["DBConnection"];

        private DbConnection _cn;

        public DbConnection Connection
        {
            get
            {
                if (_cn == null)
                {
                    _cn = new SqlConnection(_conn);
                    _cn.Open();
                }
                else
                {
                    // A connection that was closed since its last use is reopened, so callers get
                    // it already open.
                    if (_cn.State == ConnectionState.Closed)
                    {
                        _cn.Open();
                    }
                }
                return _cn;
            }
        }

        #region IDataProvider 成员

        public override DbDataAdapter GetDataAdapter(string sql)
        {
            // Every adapter shares the instance's open connection, so Fill leaves that connection
            // open after each query.
            SqlDataAdapter adapter = new SqlDataAdapter(sql, Connection as SqlConnection);
            return adapter;
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            if (_cn != null)
            {
                if (_cn.State != ConnectionState.Closed)
                {
                    _cn.Close();
                }
                _cn.Dispose();
                // Resetting to null lets Connection build a new connection if the provider is used
                // after Dispose.
                _cn = null;
            }
        }

        #endregion
    }
}
