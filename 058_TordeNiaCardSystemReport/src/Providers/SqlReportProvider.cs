/*
 * Wraps a subclass-supplied SQL query as a derived table and builds reports from it. Column
 * metadata is read once from an empty query. The data query selects the filter's fields, and an
 * optional second statement returns a row count plus a SUM for each displayed total field.
 * GetDataSource sends both statements in one batch and translates string columns marked T in the
 * first result table. It then copies the sums from the second result into a summary row built on
 * the first table's schema. DataProvider must be set before Fields or GetDataSource is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Report.Providers
{
    /// <summary>
    /// SQL报表生成
    /// </summary>
    public abstract class SqlReportProvider : ReportProviderBase
    {
        /// <summary>
        /// 定义统计数据运算SQL模板
        /// </summary>
        static readonly string SQL_TEMPLATE_TOTAL =
            "with cte as ({table})\r\n                select count(1) _cnt {total} from cte where {condition}";
        private IEnumerable<Field> _fields = null;
        /// <summary>
        /// 查询SQL
        /// </summary>
        public abstract string Sql { get; }
        /// <summary>
        /// 查询SQL的表名或视图名
        /// </summary>
        protected virtual string Table { get { return Sql.Trim(); } }
        /// <summary>
        /// 单独的统计查询语句（因为对复杂查询性能有影响）
        /// </summary>
        public virtual string SqlTotal { get { return null; } }
        /// <summary>
        /// 数据前多少行
        /// </summary>
        protected virtual int Top { get { return int.MaxValue; } }
        /// <summary>
        /// 所有字段清单
        /// </summary>
        protected override IEnumerable<Field> Fields
        {
            get
            {
                if (_fields == null)
                {
                    // The 1<>1 condition returns no rows, so only the column metadata of Sql comes
                    // back; the result is cached in _fields.
                    string sql = string.Format("select * from ({0}) as t where 1<>1", Sql);
                    var ret = DataProvider.GetFieldMetas(sql).ToList();
                    _fields = ret ?? Enumerable.Empty<Field>();
                }
                return _fields;
            }
        }
        /// <summary>
        /// 获取报表生成用的数据
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public override ReportSource GetDataSource(Filter filter)
        {
            string sql = BuildSql(filter);
            // With no total field selected this is an empty string. The batch then holds only the
            // data query, the DataSet has one table, and summary stays null.
            string sqlTotal = BuildSummarySql(filter, false);
            DataSet ds = DataProvider.QueryDS(sql + ";" + sqlTotal);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                TranslateData(ds.Tables[0], DisplayFields);
                string title = ReportName;
                DataRow summary = null;
                if (ds.Tables.Count > 1)
                {
                    // NewRow gives a detached row with the data table's columns, so the sums land
                    // under matching column names; the row is never added to the table.
                    summary = ds.Tables[0].NewRow();
                    PrepareSummary(ds.Tables[1], summary);
                }
                // The count passed on is the number of rows the data query returned, not the _cnt
                // value of the summary query.
                return new ReportSource(ds.Tables[0], summary, ds.Tables[0].Rows.Count)
                {
                    TextFields = { Title = title },
                    SeqNoDisplay = T("序号"),
                };
            }
            return null;
        }
        /// <summary>
        /// 获取各数值汇总
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        protected virtual DataRow PrepareTotal(DataTable dataTable, Filter filter)
        {
            // Sums in memory with DataTable.Compute over the loaded rows rather than in SQL. Only
            // fields marked Total and present in filter.Fields are summed, and columns missing
            // from the table are skipped; with no such field the result is null.
            var totoalFields = DisplayFields.Where(i => i.Total && filter.Fields.Contains(i.Name));
            if (totoalFields != null && totoalFields.Count() > 0)
            {
                var ret = dataTable.NewRow();
                foreach (var field in totoalFields)
                {
                    if (dataTable.Columns.Contains(field.Name))
                    {
                        ret[field.Name] = dataTable.Compute(string.Format("Sum({0})", field.Name), null);
                    }
                }
                return ret;
            }
            return null;
        }
        /// <summary>
        /// 获取汇总和数量查询SQL
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="needReturnCount"></param>
        /// <returns></returns>
        protected virtual string BuildSummarySql(Filter filter, bool needReturnCount)
        {
            var totoalFields = DisplayFields.Where(i => i.Total && filter.Fields.Contains(i.Name));
            string total = string.Empty;
            if (totoalFields != null && totoalFields.Count() > 0)
            {
                // Each total is aliased to its own name, for example "SUM(Amount) Amount", so
                // PrepareSummary can match result columns to display columns.
                var names = totoalFields.Select(i => string.Format("SUM({0}) {0}", i.Name));
                total = "," + string.Join(",", names);
            }
            else if (!needReturnCount)
            {
                // Without totals, a count-only statement is produced only when needReturnCount is
                // true.
                return string.Empty;
            }
            var @where = filter.GetWhere();
            @where = @where != null ? @where : " 1=1 ";
            // Matches each word directly followed by a closing brace, which in the template is
            // exactly table, total and condition.
            var pattern = @"(?!=\{)\w+(?=\})";
            var regex = new Regex(pattern, RegexOptions.Multiline);
            string replaced = regex.Replace(SQL_TEMPLATE_TOTAL, i =>
            {
                string ret = string.Empty;
                string val = i.Value;
                switch (val)
                {
                    case "table":
                        {
                            ret = string.IsNullOrWhiteSpace(SqlTotal) ? Table : SqlTotal;
                        }
                        break;
                    case "condition":
                        {
                            ret = @where;
                        }
                        break;
                    case "total":
                        {
                            ret = total;
                        }
                        break;
                }
                return ret;
            });
            // Strips the braces left around each substituted value, along with any braces inside
            // the substituted SQL or condition. Example: with condition X=1 and total field
            // Amount, the result is, apart from line break and spacing, "with cte as (<table>)
            // select count(1) _cnt ,SUM(Amount) Amount from cte where X=1".
            return replaced.Replace("{", string.Empty).Replace("}", string.Empty);
        }
        /// <summary>
        /// 处理汇总数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="summary"></param>
        protected virtual void PrepareSummary(DataTable dt, DataRow summary)
        {
            foreach (DataColumn column in dt.Columns)
            {
                // _cnt has no matching display column, so only the aliased sums are copied from
                // the single summary row.
                if (column.ColumnName != "_cnt")
                {
                    summary[column.ColumnName] = dt.Rows[0][column.ColumnName];
                }
            }
        }
        /// <summary>
        /// 获取查询字段
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public virtual IEnumerable<string> BuildFields(Filter filter)
        {
            return filter.Fields;
        }
        /// <summary>
        /// 根据配置生成代码
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public virtual string BuildSql(Filter filter)
        {
            string template = @"select {0} {1} from ({2}) as t {3}";
            string top = "top " + Top;
            string fields = string.Join(",", BuildFields(filter));
            string orderby = BuildOrderBy(filter);
            string where = filter.GetWhere();
            where = string.IsNullOrWhiteSpace(where) ? string.Empty : (" where " + @where);
            string more = where + " " + (string.IsNullOrWhiteSpace(orderby) ? string.Empty : orderby);
            // Example with Top at its default, fields A and B, condition X=1 and no ordering:
            // "select top 2147483647 A,B from (<Sql>) as t  where X=1 ".
            return string.Format(template, top, fields, Sql, more);
        }
        /// <summary>
        /// 构建排序
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        protected virtual string BuildOrderBy(Filter filter)
        {
            // No ordering by default. A non-blank result is appended after the where clause as it
            // stands, so it must carry its own order by keywords.
            return null;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="startRecord"></param>
        /// <param name="maxRecords"></param>
        /// <returns></returns>
        protected virtual DataSet Query(string sql, int startRecord = 0, int maxRecords = int.MaxValue)
        {
            DataSet ds = new DataSet();
            var adapter = DataProvider.GetDataAdapter(sql);
            // Fills only the requested window of rows, starting at startRecord, into a result
            // table named "table".
            adapter.Fill(ds, startRecord, maxRecords, "table");
            return ds;
        }
        /// <summary>
        /// 翻译 系统代码 对应的汉字
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fields"></param>
        protected virtual void TranslateData(DataTable dt, IEnumerable<Field> fields)
        {
            if (fields == null || dt == null || dt.Rows == null || dt.Rows.Count == 0) return;
            // Only string-typed columns whose name matches a field marked T are translated.
            List<DataColumn> columns =
                dt.Columns
                .Cast<DataColumn>()
                .Where(i => i.DataType == typeof(string))
                .Join(fields.Where(i => i.T), o => o.ColumnName, i => i.Name, (o, i) => o)
                .ToList();
            if (columns.Count == 0) return;
            foreach (DataRow row in dt.Rows)
            {
                foreach (var column in columns)
                {
                    // DBNull cells are left as they are, since they cannot be cast to string.
                    if (row[column] != DBNull.Value)
                        row[column] = T((string)row[column]);
                }
            }
        }
    }
}
