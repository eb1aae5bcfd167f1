/*
 * Describes one report: its name, query and total statements, a tree of headers, the pagination
 * flag, the provider type and the default filter. ColumnHeaders flattens the header tree into its
 * leaf columns once and caches the list for every later caller.
 */
namespace ALROREN.Report.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// 报表配置
    /// </summary>
    public class ReportConfig
    {
        /// <summary>
        /// 报表名
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 查询语句
        /// </summary>
        public virtual SqlStatement Query { get; set; }

        /// <summary>
        /// 统计
        /// </summary>
        public SqlStatement Total { get; set; }

        /// <summary>
        /// 报表头(树型)
        /// </summary>
        public virtual GroupHeader Header { get; set; }

        private List<ColumnHeader> _cheaders;

        /// <summary>
        /// 所有数据列(column)
        /// </summary>
        public IEnumerable<ColumnHeader> ColumnHeaders
        {
            get
            {
                // The list is built on first read and never rebuilt. Header must therefore be set
                // before then, since a null Header throws, and later changes to the tree are not
                // seen.
                if (_cheaders == null)
                {
                    _cheaders = new List<ColumnHeader>();
                    TraversalColumns(this.Header.Headers, _cheaders);
                }
                return _cheaders;
            }
        }

        /// <summary>
        /// 报表类型
        /// </summary>
        public string ReportProviderType { get; set; }

        /// <summary>
        /// 是否分页
        /// </summary>
        public bool EnablePagination { get; set; }

        /// <summary>
        /// 过滤
        /// </summary>
        public Filter DefaultFilter { get; set; }

        /// <summary>
        /// Walks depth-first in document order, so root{A, group{B, C}, D} gives A, B, C, D; group
        /// headers themselves are never added.
        /// </summary>
        private void TraversalColumns(IEnumerable<Header> headers, List<ColumnHeader> columns)
        {
            foreach (var header in headers)
            {
                if (header is ColumnHeader)
                {
                    columns.Add(header as ColumnHeader);
                }
                if (header is GroupHeader)
                {
                    TraversalColumns((header as GroupHeader).Headers, columns);
                }
            }
        }
    }
}
