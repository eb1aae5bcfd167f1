/*
 * Gives data providers a shared base where a subclass only supplies a DbDataAdapter for a SQL
 * string. The base runs that adapter into a DataTable or DataSet and derives field metadata from
 * the result columns. Query parameters live in one per-instance array: CreateParameters allocates
 * it, AddParameter fills its slots, QueryDS attaches them to the command and detaches them
 * afterwards, and ClearParameters drops the array. Only QueryDS uses these parameters, never
 * Query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace TordeNia.CardSystem.Report.Providers
{
    public abstract class DataProviderBase : IDataProvider
    {
        public abstract DbDataAdapter GetDataAdapter(string sql);

        #region IDataProvider 成员

        /// <summary>
        /// Runs the whole query just to learn the shape of its result columns.
        /// </summary>
        public IEnumerable<Field> GetFieldMetas(string sql)
        {
            DataTable table = Query(sql);
            if (table != null && table.Columns != null)
            {
                return GetFieldMetas(table);
            }
            else
                return Enumerable.Empty<Field>();
        }

        public IEnumerable<Field> GetFieldMetas(DataTable table)
        {
            // Deferred LINQ: each Field is built only when the sequence is enumerated.
            var fields = table.Columns.Cast<DataColumn>()
                .Select(column =>
                    new Field
                    {
                        Name = column.ColumnName,
                        DataType = column.DataType
                    });
            return fields;
        }

        public DataTable Query(string sql)
        {
            DataTable table = new DataTable();
            DbDataAdapter adapter = GetDataAdapter(sql);
            // Fill opens the adapter's connection if it is closed and returns it to that state
            // afterwards.
            adapter.Fill(table);
            return table;
        }

        public DataSet QueryDS(string sql)
        {
            return QueryDS(sql, 0);
        }

        public DataSet QueryDS(string sql, int timeout)
        {
            DataSet ds = new DataSet();
            DbDataAdapter adapter = GetDataAdapter(sql);
            // In ADO.NET a CommandTimeout of 0 means no limit, so the one-argument overload, which
            // passes 0, never times out. A negative value leaves the adapter's default timeout in
            // place.
            if (timeout == 0)
            {
                adapter.SelectCommand.CommandTimeout = 0;
            }
            else if (timeout > 0)
            {
                adapter.SelectCommand.CommandTimeout = timeout;
            }
            // The same parameter objects are attached on every call until ClearParameters or
            // CreateParameters replaces the array.
            if (_idbParameters != null)
            {
                AttachParameters(adapter.SelectCommand, _idbParameters);
            }
            

            try
            {
                adapter.Fill(ds);
            }
            finally
            {
                // Clearing in finally detaches the shared parameter objects even when Fill throws.
                // A SqlParameter cannot be added to a second command while it still belongs to
                // another.
                adapter.SelectCommand.Parameters.Clear();
            }
            return ds;
        }
        #endregion

        /// <summary>
        /// Shared state between CreateParameters, AddParameter, ClearParameters and QueryDS.
        /// </summary>
        private IDbDataParameter[] _idbParameters = null;

        /// <summary>
        /// Replaces any earlier array with blank parameters that AddParameter must fill before
        /// QueryDS runs.
        /// </summary>
        public void CreateParameters(int paramsCount)
        {
            _idbParameters = NewParameters(paramsCount);
        }

        /// <summary>
        /// 设置初始化一个SqlParameters参数
        /// </summary>
        public IDbDataParameter[] NewParameters(int paramsCount)
        {
            IDbDataParameter[] embParameters = new IDbDataParameter[paramsCount];
            for (int i = 0; i < paramsCount; i++)
            {
                // Always creates SqlParameter objects, so the parameters work only with the SQL
                // Server adapter.
                embParameters[i] = new SqlParameter();
            }
            return embParameters;
        }

        /// <summary>
        /// 需要参数化查询带参数化数据类型信息，平级方法
        /// </summary>
        public void AddParameter(int index, string parameterName, DbType dbType, int size, ParameterDirection direction = ParameterDirection.Input)
        {
            // Calls made before CreateParameters, or with an index at or past the array length,
            // are ignored silently.
            if (_idbParameters != null && index < _idbParameters.Length)
            {
                _idbParameters[index].ParameterName = parameterName;
                _idbParameters[index].DbType = dbType;
                _idbParameters[index].Size = size;
                // This overload leaves Value unset, so unless Value is set elsewhere,
                // AttachParameters sends DBNull.
                _idbParameters[index].Direction = direction;
            }
        }

        /// <summary>
        /// 只需要参数化查询，带参数化数据类型信息
        /// </summary>
        public void AddParameter(int index, string parameterName, object parameterValue, DbType dbType, int size)
        {
            if (_idbParameters != null && index < _idbParameters.Length)
            {
                _idbParameters[index].ParameterName = parameterName;
                _idbParameters[index].Value = parameterValue;
                _idbParameters[index].DbType = dbType;
                _idbParameters[index].Size = size;
                _idbParameters[index].Direction = ParameterDirection.Input;
            }
        }

        /// <summary>
        /// Dropping the array means later QueryDS calls attach no parameters.
        /// </summary>
        public void ClearParameters()
        {
            if (_idbParameters != null && _idbParameters.Length > 0)
            {
                _idbParameters = null;
            }
        }

        
        private static void AttachParameters(IDbCommand command, IDbDataParameter[] commandParameters)
        {
            foreach (IDbDataParameter p in commandParameters)
            {
                // ADO.NET treats a null Value as a missing argument, so null is replaced with
                // DBNull.Value to send SQL NULL. The change stays on the shared parameter object.
                if (p.Value == null)
                {
                    p.Value = DBNull.Value;
                }
                command.Parameters.Add(p);
            }
        }
    }
}
