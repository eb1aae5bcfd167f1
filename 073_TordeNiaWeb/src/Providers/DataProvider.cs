/*
 * Supplies one lazily opened SQL Server connection per instance, built from the DBConnection app
 * setting, and hands out data adapters bound to it; disposing closes and drops that connection.
 */
using System;
using System.Data.Common;
using System.Configuration;
using System.Data.SqlClient;

namespace TordeNia.Web.Providers
{
    [Obsolete("请改用TordeNia.CardSystem.Report.Providers.DefaultDataProvider")]
    public class DataProvider : IDisposable
    {
        string _conn = ConfigurationManager.AppSettings["DBConnection"];
        DbConnection _cn;
        public DbConnection Connection
        {
            get
            {
                if (_cn == null)
                {
                    // Created on first access and opened at once, so every adapter from
                    // GetDataAdapter shares this one open connection.
                    _cn = new SqlConnection(_conn);
                    _cn.Open();
                }
                else
                {
                    if (_cn.State == System.Data.ConnectionState.Closed)
                    {
                        _cn.Open();
                    }
                }
                return _cn;
            }
        }
        public DbDataAdapter GetDataAdapter(string sql)
        {
            var da = new SqlDataAdapter(sql, Connection as SqlConnection);
            return da;
        }
        public void Dispose()
        {
            if (_cn != null)
            {
                if (_cn.State != System.Data.ConnectionState.Closed)
                {
                    _cn.Close();
                }
                _cn.Dispose();
                // Clearing the field lets a later Connection read build a fresh connection after
                // Dispose.
                _cn = null;
            }
        }
    }
}
