/*
 * Abstracts database access for reports. It runs SQL into a DataTable, a DataSet or a
 * DbDataAdapter, and describes columns as Field entries.
 */
namespace TordeNia.CardSystem.Report.Providers
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    public interface IDataProvider
    {
        /// <summary>
        /// 获取数据表中所有字段的信息
        /// </summary>
        IEnumerable<Field> GetFieldMetas(DataTable table);

        IEnumerable<Field> GetFieldMetas(string sql);

        DataTable Query(string sql);

        DataSet QueryDS(string sql);

        DbDataAdapter GetDataAdapter(string sql);

        /// <summary>
        /// Parameter members take a count first, then per-index entries with a name, a DbType, a
        /// size, and a direction or a value.
        /// </summary>
        void CreateParameters(int paramsCount);

        void AddParameter(int index, string parameterName, DbType dbType, int size, ParameterDirection direction = ParameterDirection.Input);

        void AddParameter(int index, string parameterName, object parameterValue, DbType dbType, int size);

        void ClearParameters();
    }
}
