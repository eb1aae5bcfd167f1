/*
 * Reads a report definition from an XML file and turns it into what a SQL report needs: name, base
 * SQL, default condition, ordering, totals settings and per-field display and filter settings. The
 * document is loaded once in the constructor, and every member reads from it afterwards. Callers
 * supply Field lists; the Prepare methods match config entries to them by key and copy attribute
 * values onto the matching fields, while the Names properties list the keys in document order.
 * Filter options come either from literal option elements or from an options provider chosen by
 * type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

using TordeNia.CardSystem.Role.BLL;
using TordeNia.Common;

namespace TordeNia.CardSystem.Report.Providers
{
    /// <summary>
    /// XML配置的数据源的基类
    /// </summary>
    public abstract class ConfigReportProvider : SqlReportProvider
    {
        /// <summary>
        /// Accepts one column token made of word characters, dots and square brackets, optionally
        /// followed by asc or desc, e.g. "t.[Name] desc"; text such as "Name, Id" or anything with
        /// a semicolon or parentheses fails and is skipped by BuildOrderBy.
        /// </summary>
        private static readonly Regex SafeOrderPattern = new Regex(@"^\s*[\w\.\[\]]+(\s+(asc|desc))?\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// 配置文件
        /// </summary>
        private TotalConfig _totalConfig = null;
        /// <summary>
        /// A missing required element such as reportName or sql shows up as a
        /// NullReferenceException when the member reading it is used, not when the file is loaded.
        /// </summary>
        private XDocument document;

        private bool operCheckSelfCharge;

        private int operID;

        /// <summary>
        /// Set by the four-argument constructor; the other constructors leave it 0.
        /// </summary>
        private int cannotQueryRedList;
        /// <summary>
        /// 获取配置文件
        /// </summary>
        protected XDocument Doc
        {
            get
            {
                return document;
            }
        }

        protected bool OperCheckSelfCharge 
        {
            get { return operCheckSelfCharge; }
            set { operCheckSelfCharge = value; }
        }

        protected int OperID 
        {
            get { return operID; }
            set { operID = value; }
        }

        //不能查询红名单[重点车辆]  1 是，0 否 
        protected int CannotQueryRedList 
        {
            get { return cannotQueryRedList;}
            set { cannotQueryRedList = value;}
        }

        /// <summary>
        /// 配置文档构造函数
        /// </summary>
        public ConfigReportProvider(string configPath)
        {
            // XDocument.Load throws on a missing file or malformed XML, so a bad path fails
            // construction.
            document = XDocument.Load(configPath);
        }

        /// <summary>
        /// Chains to the path constructor first so the document is loaded before the operator
        /// settings are stored.
        /// </summary>
        public ConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID) : this(configPath)
        {
            this.operCheckSelfCharge = operCheckSelfCharge;
            this.operID = operID; 
        }

        public ConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID, int CannotQueryRedList)
            : this(configPath)
        {
            this.operCheckSelfCharge = operCheckSelfCharge;
            this.operID = operID;
            this.CannotQueryRedList = CannotQueryRedList;
        }

        /// <summary>
        /// 获取报表名称
        /// </summary>
        public override string ReportName
        {
            get
            {
                return T(document.Root.Element("reportName").Value);
            }
        }

        public override string TotalReportUrl
        {
            get
            {
                return this.TotalConfig.ReportUrl;
            }
        }

        public override TotalConfig TotalConfig
        {
            get
            {
                // Built on first access and cached, so the total element is read only once.
                if (_totalConfig == null)
                {
                    _totalConfig = new TotalConfig(Doc.Root.Element("total"));
                }
                return _totalConfig;
            }
        }
        /// <summary>
        /// 获取内容Sql
        /// </summary>
        public override string Sql
        {
            get {

                // The raw text is used unchanged; the paged query wraps it as a derived table, so
                // it must be a complete SELECT.
                var sql = Doc.Root.Element("sql").Value;
                return sql;
            }
        }

        public override Filter DefaultFilter
        {
            get
            {
                // A missing defaultCondition element and one holding only whitespace both fall
                // back to the base default.
                if (Doc.Root.Element("defaultCondition") == null)
                    return base.DefaultFilter;

                var conditition = Doc.Root.Element("defaultCondition").Value;

                if (!string.IsNullOrWhiteSpace(conditition))
                {
                    return new Filter(conditition, true)
                    {
                        Name = ReportName,
                        TotalConfig = this.TotalConfig,
                    };
                }

                return base.DefaultFilter;
            }
        }

        protected override void PrepareDisplayFields(IEnumerable<Field> fields)
        {
            ParseFieldName(fields, "displayFields");
        }

        protected override string BuildOrderBy(Filter filter)
        {
            // Caller-supplied entries take priority over the config: each is checked against
            // SafeOrderPattern and kept ones are joined by commas, e.g. ["Name desc", "Id;x",
            // "Code"] gives "order by Name desc,Code". If every entry is rejected the result is
            // null and the config orderby is not used.
            if (filter.OrderBy != null && filter.OrderBy.Any())
            {
                var sb = new StringBuilder();
                foreach (var order in filter.OrderBy.ToList())
                {
                    if (order == null || !SafeOrderPattern.IsMatch(order))
                        continue;
                    sb.Append(sb.Length == 0 ? string.Format("{0}", order) : string.Format(",{0}", order));
                }
                return sb.Length == 0 ? null : "order by " + sb;
            }
            else
            {
                // Config orderby text is used as written, without the pattern check; a missing or
                // blank element yields null.
                var orderbyElement = Doc.Root.Element("orderby");
                if (orderbyElement != null && !string.IsNullOrWhiteSpace(orderbyElement.Value))
                    return "order by " + orderbyElement.Value;
                return null;
            }
        }
        /// <summary>
        /// 解析字段
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="elementName"></param>
        private void ParseFieldName(IEnumerable<Field> fields, string elementName)
        {
            // Takes every descendant of each elementName section, not only field elements, and
            // drops those lacking a non-blank value attribute; a kept element without a key
            // attribute throws NullReferenceException.
            var fieldInfos = from item in Doc.Root.Descendants(elementName).Descendants()
                             select new
                             {
                                 item = item,
                                 value = item.Attribute("value")
                             } into f
                             where f.value != null && !string.IsNullOrWhiteSpace(f.value.Value)
                             select new
                             {
                                 // Flags are true only for the exact lowercase text "true", so
                                 // "True" or "1" read as false; missing text attributes become
                                 // null, except default, which becomes an empty string.
                                 Key = f.item.Attribute("key").Value,
                                 Value = f.item.Attribute("value").Value,
                                 Hidden = f.item.Attribute("hidden") != null ? f.item.Attribute("hidden").Value == "true" : false,
                                 Total = f.item.Attribute("total") != null ? f.item.Attribute("total").Value == "true" : false,
                                 Default = f.item.Attribute("default") != null ? f.item.Attribute("default").Value.Parse() : string.Empty,
                                 T = f.item.Attribute("t") != null ? f.item.Attribute("t").Value == "true" : false,
                                 Json = f.item.Attribute("json") != null ? f.item.Attribute("json").Value : null,
                                 Merge = f.item.Attribute("merge") != null ? f.item.Attribute("merge").Value == "true" : false,
                                 DesFormat = f.item.Attribute("desFormat") != null ? f.item.Attribute("desFormat").Value : null,
                                 DateFormat = f.item.Attribute("dateformat") != null ? f.item.Attribute("dateformat").Value : null,
                                 DateType = f.item.Attribute("datetype") != null ? f.item.Attribute("datetype").Value : null,
                                 CheckSelfCharge = f.item.Attribute("checkselfcharge") != null ? f.item.Attribute("checkselfcharge").Value == "true" : false
                                 
                             };

            foreach (var item in fieldInfos)
            {
                // Entries whose key matches no supplied field are ignored, fields with no entry
                // keep their values, and when two entries share a key the later one wins.
                var field = fields.FirstOrDefault(i => i.Name == item.Key);
                if (field != null)
                {
                    field.Display = item.Value;
                    //如果是设置为隐藏
                    field.Hidden = item.Hidden;
                    field.Total = item.Total;
                    field.DefaultValue = item.Default;
                    field.Json = item.Json;
                    field.T = item.T;
                    field.Merge = item.Merge;
                    field.DesFormat = item.DesFormat;
                    field.DateFormat = item.DateFormat;
                    field.DateType = item.DateType;
                    field.CheckSelfCharge = item.CheckSelfCharge;
                }
            }
        }

        protected override void PrepareFilterFields(IEnumerable<Field> fields)
        {
            // Display-style parsing runs first so filter fields also get Display, Hidden and the
            // other common settings before the filter-only attributes are read.
            ParseFieldName(fields, "filterFields");
            var filterFields = from item in Doc.Root.Descendants("filterFields").Descendants("field")
                               select new
                               {
                                   Name = item.Attribute("key").Value,
                                   T = item.Attribute("t") != null ? item.Attribute("t").Value == "true" : false,
                                   DateFormat = item.Attribute("dateformat") != null ? item.Attribute("dateformat").Value : null,
                                   DateType = item.Attribute("datetype") != null ? item.Attribute("datetype").Value : null,
                                   DataType = item.Attribute("type") != null ? item.Attribute("type").Value : null,
                                   DataLen = item.Attribute("length") != null ? int.Parse(item.Attribute("length").Value) : 0,
                                   EmptyValue = item.Attribute("emptyvalue") != null ? item.Attribute("emptyvalue").Value : null,
                                   Include = item.Attribute("include") != null ? item.Attribute("include").Value == "true" : false,
                                   Options = item.Element("options"),
                                   CheckSelfCharge = item.Attribute("checkselfcharge") != null ? item.Attribute("checkselfcharge").Value == "true": false
                               };

            foreach (var field in fields)
            {
                // Every field starts with an empty, non-null option set so the Union calls below
                // have a left side and fields without options never end up null.
                field.Options = Enumerable.Empty<KeyValue<string, string>>();
            }

            foreach (var item in filterFields)
            {
                var filter = fields.FirstOrDefault(i => i.Name == item.Name);
                if (filter != null)
                {

                    // An options element with a type attribute goes to a provider and then also
                    // needs args; without type, its option children are used directly and each
                    // needs key and value.
                    if (item.Options != null && item.Options.Attribute("type") != null)
                    {
                        var optionsProvider = CreateOptionsProvider(item.Options.Attribute("type").Value, item.Options.Attribute("args").Value, OperCheckSelfCharge, item.CheckSelfCharge, operID);

                        // An unrecognised type yields a null provider and leaves the options
                        // empty; Union drops repeats as KeyValue's equality defines them.
                        if (optionsProvider != null)
                            filter.Options = filter.Options.Union(optionsProvider.Options);
                    }
                    else if (item.Options != null)
                    {
                        var options = item.Options.Descendants("option").Select(i => new KeyValue<string, string>(i.Attribute("key").Value, i.Attribute("value").Value));
                        filter.Options = filter.Options.Union(options);
                    }

                    filter.T = item.T;
                    filter.DateFormat = item.DateFormat;
                    filter.DateType = item.DateType;
                    filter.EmptyValue = item.EmptyValue;
                    filter.Include = item.Include;
                    filter.CheckSelfCharge = item.CheckSelfCharge;
                    // Type and length are taken from the config only when no type is set yet, so
                    // an earlier type keeps its length too.
                    if (filter.DataType == null)
                    {
                        filter.DataType = GetDataType(item.DataType);
                        filter.DataLen = item.DataLen;
                    }
                }
            }
        }

        private Type GetDataType(string typeName)
        {
            // Names match case-sensitively; null, empty or unknown names such as "int" all give
            // string.
            if (string.IsNullOrEmpty(typeName))
            {
                return typeof(string);
            }
            Type result = null;
            switch (typeName)
            {
                case "Int":
                    result = typeof(int);
                    break;
                case "Long":
                    result = typeof(long);
                    break;
                case "DateTime":
                    result = typeof(DateTime);
                    break;
                case "Decimal":
                    result = typeof(decimal);
                    break;
                case "Double":
                    result = typeof(double);
                    break;
                default:
                    result = typeof(string);
                    break;
            }
            return result;
        }

        private IOptionsProvider CreateOptionsProvider(string typeName,string args, bool operCheckSelfCharger, bool checkSelfCharger, int operID)
        {
            // Only TypeList and Table are recognised, any other name returns null; TypeList also
            // receives Translate, while Table receives the operator settings instead.
            OptionsProviderBase optionsProvider = null;
            switch (typeName)
            {
                case "TypeList":
                    optionsProvider = new TypeListOptionsProvider(args);
                    optionsProvider.DataProvider = this.DataProvider;
                    optionsProvider.Translate = Translate;
                    break;
                case "Table":
                    optionsProvider = new TableOptionsProvider(args, operCheckSelfCharger, checkSelfCharger, operID);
                    optionsProvider.DataProvider = this.DataProvider;
                    break;
            }
            return optionsProvider;
        }

        /// <summary>
        /// 获取所有的显示字段
        /// </summary>
        protected override IEnumerable<String> DisplayNames
        {
            get
            {
                // Deferred query: the document is read again on each enumeration, and a field
                // element without a key throws.
                var result = from item in Doc.Root.Descendants("displayFields").Descendants("field")
                             select item.Attribute("key").Value;

                return result;
            }
        }

        /// <summary>
        /// 获取所有过滤字段的列表
        /// </summary>
        protected override IEnumerable<String> FilterNames
        {
            get
            {
                var result = from item in Doc.Root.Descendants("filterFields").Descendants("field")
                             select item.Attribute("key").Value;

                return result;
            }
        }
    }
}
