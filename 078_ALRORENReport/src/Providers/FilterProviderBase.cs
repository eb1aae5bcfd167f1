using System.Collections.Generic;
using ALROREN.Report.Models;

namespace ALROREN.Report.Providers
{
    /// <summary>
    /// 过滤器提供
    /// </summary>
    public abstract class FilterProviderBase
    {
        /// <summary>
        /// 获取报表名称
        /// </summary>
        public abstract string ReportName{get;}

        /// <summary>
        /// 获取可显示字段
        /// </summary>
        public abstract IEnumerable<ColumnHeader> GetDisplayFields();

        /// <summary>
        /// 获取可排序字段
        /// </summary>
        public abstract IEnumerable<ColumnHeader> GetOrderFields();

        /// <summary>
        /// 获取可过滤字段
        /// </summary>
        public abstract IEnumerable<ColumnHeader> GetFilterFields();

        /// <summary>
        /// 获取默认过滤
        /// </summary>
        public abstract Filter GetDefaultFilter();

    }
}
