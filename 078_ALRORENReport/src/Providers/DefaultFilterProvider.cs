/*
 * Answers filter-screen questions for one ReportConfig: which columns can be shown, filtered or
 * sorted, and what the default filter is. Before any column list is returned, it runs the report
 * query once with no rows, so each column's DataType matches what the database really returns.
 */
using System.Collections.Generic;
using System.Linq;
using ALROREN.Report.Models;
using TordeNia.Common.Data;

namespace ALROREN.Report.Providers
{
    /// <summary>
    /// 默认过滤器提供
    /// </summary>
    public class DefaultFilterProvider:FilterProviderBase
    {
        /// <summary>
        /// 报表配置
        /// </summary>
        protected ReportConfig Config { get; private set; }

        /// <summary>
        /// 数据库接口
        /// </summary>
        protected DbContext Db { get; private set; }

        /// <summary>
        /// 默认过滤器提供，获取报表过滤条件
        /// </summary>
        /// <param name="configuration">报表配置</param>
        /// <param name="db">数据库接口</param>
        public DefaultFilterProvider(ReportConfig configuration, DbContext db)
        {
            Config = configuration;
            Db = db;
        }

        /// <summary>
        /// 报表显示名
        /// </summary>
        public override string ReportName
        {
            get { return Config.Name; }
        }


        /// <summary>
        /// The template is prefixed with the statement's CTE list or with a bare with, giving for
        /// example "with a as (...), __inner_cte as (body) select * ... where 1&lt;&gt;1". The CTE
        /// text must therefore begin with with itself, and the always-false predicate returns only
        /// the column schema.
        /// </summary>
        private static readonly string SQL_TEMPLATE_QUERY_META = " __inner_cte as ({0})\r\n            select *\r\n            from __inner_cte\r\n            where 1<>1";

        /// <summary>
        /// Set only after a successful schema query, so later calls reuse the corrected types,
        /// while a failing query is retried on the next call.
        /// </summary>
        private bool _init = false;

        //确保和修正数据类型(有可能和xml定义的类型不一致)
        private void EnsureInitDataType()
        {
            if (!_init)
            {
                var columns = this.Config.ColumnHeaders;
                var sql = string.Format(SQL_TEMPLATE_QUERY_META, this.Config.Query.Body);
                string cte = string.IsNullOrWhiteSpace(Config.Query.CTE) ? "with" : Config.Query.CTE + ",";
                sql = cte + sql;
                var dataTable = Db.QueryTable(sql);
                foreach (System.Data.DataColumn column in dataTable.Columns)
                {
                    // Columns match by exact, case-sensitive Field name. Result columns without a
                    // header are ignored, and headers without a result column keep their XML type.
                    var item = columns.FirstOrDefault(i => i.Field == column.ColumnName);
                    if (item != null)
                    {
                        item.DataType = column.DataType;
                    }
                }

                _init = true;
            }
        }

        /// <summary>
        /// 获取可显示字段
        /// </summary>
        public override IEnumerable<ColumnHeader> GetDisplayFields()
        {
            EnsureInitDataType();
            return Config.ColumnHeaders.Where(i => !i.Hidden);
        }

        /// <summary>
        /// 获取可过滤字段
        /// </summary>
        public override IEnumerable<ColumnHeader> GetFilterFields()
        {
            EnsureInitDataType();
            return Config.ColumnHeaders.Where(i => i.Filter);
        }

        /// <summary>
        /// 获取可排序数据列
        /// </summary>
        public override IEnumerable<ColumnHeader> GetOrderFields()
        {
            EnsureInitDataType();
            return Config.ColumnHeaders.Where(i => i.Order);
        }

        /// <summary>
        /// 获取默认过滤条件
        /// </summary>
        public override Filter GetDefaultFilter()
        {
            // Does not run the schema query, so no database round trip happens here.
            return Config.DefaultFilter;
        }
    }
}
