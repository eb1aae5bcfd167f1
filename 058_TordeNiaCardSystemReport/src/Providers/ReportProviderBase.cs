/*
 * Base for report providers: a subclass supplies the full field list plus the names to show and to
 * filter on. This class turns those names into Field objects, lets the subclass adjust them, then
 * translates their display text through Translate. DisplayFields is built once and cached, while
 * FilterFields is rebuilt on every read and also translates the option values of fields marked T.
 * DataProvider and Translate are set from outside after construction. Translate must be assigned
 * before any field list is read or T is called.
 */
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common;
using TordeNia.Common.Localization;

namespace TordeNia.CardSystem.Report.Providers
{
    /// <summary>
    /// 报表数据提供程序通用特性
    /// </summary>
    public abstract class ReportProviderBase : IReportProvider
    {
        /// <summary>
        /// 该报表所有可选字段
        /// </summary>
        protected abstract IEnumerable<Field> Fields { get; }
        /// <summary>
        /// Cache for DisplayFields; it is null until the first read.
        /// </summary>
        private IEnumerable<Field> _displayFields;
        /// <summary>
        /// 报表名称
        /// </summary>
        public abstract string ReportName { get; }
        /// <summary>
        /// 获取统计报表的URL
        /// </summary>
        public abstract string TotalReportUrl { get; }
        /// <summary>
        /// 获取统计报表的参数
        /// </summary>
        public abstract TotalConfig TotalConfig { get; }
        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <param name="filter">格式化好的筛选值</param>
        /// <returns></returns>
        public abstract ReportSource GetDataSource(Filter filter);
        /// <summary>
        /// 默认配置
        /// </summary>
        public virtual Filter DefaultFilter
        {
            get
            {
                // A new Filter is returned on each read, so a caller may change it without
                // affecting later defaults.
                return new Filter
                {
                    Name = ReportName,
                    TotalConfig = TotalConfig
                };
            }
        }
        /// <summary>
        /// 设置显示字段的属性
        /// </summary>
        /// <param name="fields"></param>
        protected abstract void PrepareDisplayFields(IEnumerable<Field> fields);
        /// <summary>
        /// 设置筛选字段的属性
        /// </summary>
        /// <param name="fields"></param>
        protected abstract void PrepareFilterFields(IEnumerable<Field> fields);
        /// <summary>
        /// 显示字段名称列表
        /// </summary>
        protected abstract IEnumerable<string> DisplayNames { get; }
        /// <summary>
        /// 筛选字段名称列表
        /// </summary>
        protected abstract IEnumerable<string> FilterNames { get; }

        /// <summary>
        /// Does no setup; DataProvider and Translate are filled in through their setters.
        /// </summary>
        public ReportProviderBase()
        {
        }

        /// <summary>
        /// 字段描述
        /// </summary>
        public virtual IEnumerable<Field> DisplayFields
        {
            get
            {
                if (_displayFields == null)
                {
                    // Join keeps the order of DisplayNames, drops names with no matching Field,
                    // and yields every Field when a name matches several. The result stays a lazy
                    // query, so the changes made below land on the Field objects that Fields
                    // produces.
                    IEnumerable<Field> displayFields =
                        DisplayNames
                        .Join(Fields, name => name, @field => @field.Name, (name, @field) => @field);
                    PrepareDisplayFields(displayFields);
                    TranslateFields(displayFields);
                    _displayFields = displayFields;
                }
                return _displayFields;
            }
        }
        /// <summary>
        /// 翻译字段
        /// </summary>
        /// <param name="fields"></param>
        protected void TranslateFields(IEnumerable<Field> fields)
        {
            foreach (var f in fields)
            {
                f.Display = T(f.Display);
            }
        }
        /// <summary>
        /// 筛选字段
        /// </summary>
        public virtual IEnumerable<Field> FilterFields
        {
            get
            {
                // Unlike DisplayFields this is not cached, so the join, preparation and
                // translation run again on every read.
                List<Field> filterFields =
                FilterNames
                    .Join(Fields, name => name, @field => @field.Name, (name, @field) => @field)
                    .ToList();
                PrepareFilterFields(filterFields);
                TranslateFields(filterFields);
                foreach (var i in filterFields)
                {
                    if (i.T && i.Options != null)
                    {
                        // Options is copied into a list first so the translated values stick;
                        // changes to items of a lazily produced sequence would be lost the next
                        // time it is enumerated.
                        i.Options = i.Options.ToList();
                        foreach (var o in i.Options)
                        {
                            o.Value = T(o.Value);
                        }
                    }
                }
                return filterFields;
            }
        }
        /// <summary>
        /// 数据提供者
        /// </summary>
        public IDataProvider DataProvider { get; set; }
        /// <summary>
        /// 翻译
        /// </summary>
        public ITranslate Translate { get; set; }
        /// <summary>
        /// 翻译的方法
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected virtual string T(string key)
        {
            // Delegates to Translate, so a null Translate throws here.
            return Translate.T(key);
        }
    }
}
