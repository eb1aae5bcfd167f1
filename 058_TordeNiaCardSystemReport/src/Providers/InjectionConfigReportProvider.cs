/*
 * Builds the display and filter Field lists from the config, then answers a page request by
 * binding filter values as SQL parameters, running one batch for the page rows, row count and
 * summary, and wrapping the result in a ReportSource. The field lists are built on first access
 * and cached for the life of the instance. In GetDataSource, parameters are bound before the batch
 * runs and cleared right after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TordeNia.Common;
using TordeNia.CardSystem.Report.Expressions;

namespace TordeNia.CardSystem.Report.Providers
{
    /// <summary>
    /// 使用注入模式的配置报表
    /// </summary>
    public class InjectionConfigReportProvider : ConfigReportProvider
    {
        /// <summary>
        /// Filled on first read and never reset.
        /// </summary>
        private IEnumerable<Field> _fields = null;
        private IEnumerable<Field> _displayFields = null;
        private IEnumerable<Field> _filterFields = null;

        public InjectionConfigReportProvider(string configPath) : base(configPath)
        {

        }

        public InjectionConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID) : base(configPath, operCheckSelfCharge, operID)
        { 
        
        }

        public InjectionConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID, int CannotQueryRedList)
            : base(configPath, operCheckSelfCharge, operID, CannotQueryRedList) 
        {

        }

        /// <summary>
        /// 获取所有显示的字段
        /// </summary>
        public override IEnumerable<Field> DisplayFields
        {
            get
            {
                if (_displayFields == null)
                {
                    // One Field per configured key is created and materialised, so the settings
                    // and translations applied next stay on the kept objects.
                    var result = DisplayNames.Select(name => new Field { Name = name }).ToList();

                    PrepareDisplayFields(result);
                    TranslateFields(result);

                    _displayFields = result;
                }
                return _displayFields;
            }
        }
        /// <summary>
        /// 获取所有过滤字段
        /// </summary>
        public override IEnumerable<Field> FilterFields
        {
            get
            {
                if (_filterFields == null)
                {
                    var result = FilterNames.Select(name => new Field { Name = name }).ToList();
                    PrepareFilterFields(result);

                    TranslateFields(result);

                    foreach (var item in result)
                    {
                        // The options may be a lazy Union or Select that can build new items on
                        // each enumeration, so they are materialised before their values are
                        // translated, or the changes would be lost.
                        if (item.T && item.Options != null)
                        {
                            item.Options = item.Options.ToList();
                            foreach (var t in item.Options)
                            {
                                t.Value = T(t.Value);
                            }
                        }
                    }

                    _filterFields = result;
                }
                return _filterFields;
            }
        }
        /// <summary>
        /// 获取所有
        /// </summary>
        protected override IEnumerable<Field> Fields
        {
            get
            {
                if (_fields == null)
                {
                    // Filter fields come first, then display fields whose name is not yet present,
                    // e.g. filter [A, B] and display [B, C] give [A, B, C], with B taken from the
                    // filter list.
                    var fields = FilterFields.ToList();
                    foreach (var @field in DisplayFields)
                    {
                        var filterField = FilterFields.FirstOrDefault(p => p.Name == @field.Name);
                        if (filterField == null)
                        {
                            fields.Add(@field);
                        }
                    }
                    _fields = (FilterFields == null && DisplayFields == null) ? Enumerable.Empty<Field>() : fields;
                }
                return _fields;
            }
        }
        /// <summary>
        /// 获取报表数据来源
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <returns>报表数据来源</returns>
        public override ReportSource GetDataSource(Filter filter)
        {
            var pageIndex = filter.GetValue<int>("pageIndex");
            var pageSize = filter.GetValue<int>("pageSize");
            //首先在读取数据之前注入参数
            pageSize = (pageSize == 0) ? Int32.MaxValue : pageSize;

            // pageIndex is zero-based: pageIndex 2 and pageSize 20 give skip 40, so rows 41 to 60
            // are returned.
            var skip = (pageIndex * pageSize);

            PrepareParameters(filter);

            var sql = BuildSql(filter, pageSize, skip);
            var summary = BuildSummarySql(filter, false);
            // Table 0 holds the page rows, table 1 the total count, and a third table the totals
            // when the summary statement yields one.
            var ds = this.DataProvider.QueryDS(sql + ";" + summary);
            this.DataProvider.ClearParameters();  //清理参数
            // Each display field takes the type of the result column with its name, so every
            // display key must appear as a column.
            UpdateDataType(DisplayFields, ds.Tables[0]);

            if (null != ds && ds.Tables != null && ds.Tables.Count > 1)
            {
                TranslateData(ds.Tables[0], DisplayFields);
                DataRow totalRow = null;
                if (ds.Tables.Count > 2)
                {
                    // The total row borrows the page table's schema but is not added to it.
                    totalRow = ds.Tables[0].NewRow();
                    PrepareSummary(ds.Tables[2], totalRow);
                }

                return new ReportSource(ds.Tables[0], totalRow, (int)ds.Tables[1].Rows[0][0])
                {
                    TextFields = { Title = ReportName },
                    UsePage = true,
                    SeqNoDisplay = T("序号"),
                };
            }
            return null;
        }
        //准备参数
        protected virtual void PrepareParameters(Filter filter)
        {
            Dictionary<string, string> argumentsDict = null;

            //提取过滤条件中的字段
            if (filter.Condition != null)
            {
                var separateExpression = new SeparateExpression(FilterNames);
                separateExpression.Seperate(filter.Condition as BinaryExpression);

                //以字段名称为键，以条件值为值的字段值字典
                var arguments = separateExpression.Expressions;
                // Each separated part is read as a field name on the left and a string constant on
                // the right; a name appearing twice makes ToDictionary throw.
                argumentsDict = arguments.ToDictionary(i => (i.Left as ParameterExpression).Name, i => (string)(i.Right as ConstantExpression).Value);
            }
            if (FilterFields != null && FilterFields.Count() > 0)
            {
                // One parameter per filter field, added by position in FilterFields order and
                // named @ plus the field name.
                DataProvider.CreateParameters(FilterFields.Count());

                for (int i = 0; i < FilterFields.Count(); i++)
                {
                    var filterField = FilterFields.ElementAt(i);
                    var value = string.Empty;

                    if (argumentsDict != null)
                    {
                        value = argumentsDict.FirstOrDefault(p => p.Key == filterField.Name).Value;
                    }
                    // With no value in the condition, EmptyValue is used if set; otherwise a
                    // DateTime field gets null and other types keep the empty or missing value.
                    if (string.IsNullOrEmpty(value))
                    {
                        if (!string.IsNullOrEmpty(filterField.EmptyValue))
                        {
                            value = filterField.EmptyValue;
                        }
                        else if (filterField.DbType.Equals(DbType.DateTime))
                        {
                            value = null;
                        }
                    }
                    else
                    {
                        // Include wraps the value for a contains match, e.g. "abc" becomes
                        // "%abc%".
                        if (filterField.Include)
                        {
                            value = string.Format("%{0}%", value);
                        }
                    }

                    DataProvider.AddParameter(i, "@" + filterField.Name, value, filterField.DbType,filterField.DataLen);

                }
            }

        }
        /// <summary>
        /// 创建Sql语句
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="skip">要跳过的记</param>
        protected virtual string BuildSql(Filter filter, int pageSize, int skip)
        {
            var order = BuildOrderBy(filter);
            var fields = string.Join(",", BuildFields(filter));
            var newFields = string.Format("(ROW_NUMBER() OVER({0})) AS RowNum,{1}", order, fields);

            // With skip 40 and pageSize 20 the page filter is RowNum BETWEEN 41 AND 60; the outer
            // select lists only the fields, dropping RowNum, and the second statement counts all
            // rows of the unpaged config SQL.
            var result =
                string.Format(@"SELECT {0} FROM (SELECT {1} FROM ({2}) AS temp) AS temp WHERE RowNum BETWEEN {3} AND {4};
                                  SELECT COUNT(*) FROM ({2}) AS T2",
                                fields, newFields, this.Sql, skip + 1, skip + pageSize);

            return result;
        }
        protected virtual void UpdateDataType(IEnumerable<Field> fields, DataTable dataTable)
        {
            foreach (var item in fields)
            {
                item.DataType = dataTable.Columns[item.Name].DataType;
            }
        }
    }
}
