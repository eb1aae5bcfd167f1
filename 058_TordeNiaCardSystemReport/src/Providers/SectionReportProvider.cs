/*
 * Implements a SQL report that takes every setting from an XML document loaded once in the
 * constructor: report name, SQL text, default condition, ordering, totals, and the display and
 * filter field sections. The base class calls the Prepare methods with its fields. They copy
 * captions, flags and formats from field elements matched by key. Filter fields also get option
 * lists, either from inline option elements or from providers built by type name. The operator
 * flags given to the second constructor are passed on only to table-backed option providers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Linq;
using TordeNia.CardSystem.Report.Result;
using TordeNia.Common;

namespace TordeNia.CardSystem.Report.Providers
{
    public class SectionReportProvider : SqlReportProvider
    {
        /// <summary>
        /// XDocument.Load reads the file at once, so a missing or malformed file fails construction
        /// instead of a later property read.
        /// </summary>
        public SectionReportProvider(string configPath)
        {
            document = XDocument.Load(configPath);
        }
        public SectionReportProvider(string configPath, bool operCheckSelfCharger, bool checkSelfCharger, int operID)
            : this(configPath)
        {
            _operCheckSelfCharger = operCheckSelfCharger;
            _checkSelfCharger = checkSelfCharger;
            _operID = operID;
        }
        private XDocument document;
        private bool _operCheckSelfCharger;
        private bool _checkSelfCharger;
        private int _operID;
        /// <summary>
        /// 报表XML配置参数
        /// </summary>
        protected XDocument Doc
        {
            get
            {
                return document;
            }
        }

        public override string ReportName
        {
            get
            {
                // If the root has no reportName element, the .Value access throws.
                return T(document.Root.Element("reportName").Value);
            }
        }

        public override string TotalReportUrl
        {
            get { return TotalConfig.ReportUrl; }
        }

        private TotalConfig _totalConfig = null;
        public override TotalConfig TotalConfig
        {
            get
            {
                // Built from the total element on first access and cached for the provider's
                // lifetime; TotalReportUrl reads through this cache.
                if (_totalConfig == null)
                {
                    _totalConfig = new TotalConfig(Doc.Root.Element("total"));
                }
                return _totalConfig;
            }
        }

        public override string Sql
        {
            get {
                // The sql element text is used as written; if the element is missing, .Value
                // throws.
                string sql = Doc.Root.Element("sql").Value;
                return sql;
            }
        }

        public override Filter DefaultFilter
        {
            get
            {
                // Falls back to the base default both when defaultCondition is absent and when its
                // text is blank. Otherwise the text becomes a Filter named after the report.
                if (Doc.Root.Element("defaultCondition") == null) return base.DefaultFilter;
                string conditionStr = Doc.Root.Element("defaultCondition").Value;
                if (!string.IsNullOrWhiteSpace(conditionStr))
                {
                    return new Filter(conditionStr, true){ Name = ReportName};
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
            // Order terms from the caller take priority. Each term is checked against the known
            // field keys, and the accepted ones are joined with commas. If OrderBy has items but
            // none pass, the result is null and the XML orderby element is not used.
            if (filter.OrderBy != null && filter.OrderBy.Any())
            {
                StringBuilder sb = new StringBuilder();
                // A case-insensitive set of every display and filter key; for example, both Amount
                // and amount match a field keyed Amount.
                var knownNames = new HashSet<string>(DisplayNames.Concat(FilterNames), StringComparer.OrdinalIgnoreCase);
                foreach (string column in filter.OrderBy.ToList())
                {
                    string term = ToOrderTerm(column, knownNames);
                    if (term == null) continue;
                    sb.Append(sb.Length == 0 ? string.Format("{0}", term) : string.Format(",{0}", term));
                }
                return sb.Length == 0 ? null : "order by " + sb;
            }
            // When the caller gives no order terms, the configured orderby text is used as
            // written.
            var orderNode = Doc.Root.Element("orderby");
            if (orderNode != null && !string.IsNullOrWhiteSpace(orderNode.Value)) return "order by " + orderNode.Value;
            return null;
        }

        /// <summary>
        /// Accepts only a known column name, optionally followed by asc or desc in any case, and
        /// collapses whitespace runs to one space. Example: "  Amount   DESC " becomes "Amount
        /// DESC". "Amount desc, Name" splits into three parts and is rejected.
        /// </summary>
        private static string ToOrderTerm(string column, HashSet<string> knownNames)
        {
            if (string.IsNullOrWhiteSpace(column)) return null;
            string[] parts = column.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 2 || !knownNames.Contains(parts[0])) return null;
            if (parts.Length == 2
                && !parts[1].Equals("asc", StringComparison.OrdinalIgnoreCase)
                && !parts[1].Equals("desc", StringComparison.OrdinalIgnoreCase)) return null;
            return string.Join(" ", parts);
        }

        private void ParseFieldName(IEnumerable<Field> fields, string elementName)
        {
            // Walks every descendant, at any depth, of every element named elementName, and keeps
            // only those with a non-blank value attribute. Elements without one are skipped
            // entirely, so their fields keep whatever settings they already had.
            var filterSort = from f in
                                 (from item in document.Root.Descendants(elementName).Descendants()
                                  select new {item, temp = item.Attribute("value")})
                             where f.temp != null && !string.IsNullOrWhiteSpace(f.temp.Value)
                             select new
                                        {
                                            // key is read without a null check, so a kept element
                                            // that lacks it throws when the foreach enumerates the
                                            // query. Each flag is true only for the exact
                                            // lowercase text "true".
                                            key = f.item.Attribute("key").Value,
                                            value = f.item.Attribute("value").Value,
                                            hidden = f.item.Attribute("hidden") != null && f.item.Attribute("hidden").Value == "true",
                                            total = f.item.Attribute("total") != null && f.item.Attribute("total").Value == "true",
                                            defaultCon = f.item.Attribute("default") != null ? f.item.Attribute("default").Value.Parse() : string.Empty,
                                            t = f.item.Attribute("t") != null && f.item.Attribute("t").Value == "true",
                                            json = f.item.Attribute("json") != null ? f.item.Attribute("json").Value : null,
                                            merge = f.item.Attribute("merge") != null &&  f.item.Attribute("merge").Value == "true",
                                            desFormat = f.item.Attribute("desFormat") != null ? f.item.Attribute("desFormat").Value : null,
                                            dateFormat = f.item.Attribute("dateformat") != null ? f.item.Attribute("dateformat").Value : null,
                                            dataType = f.item.Attribute("datetype") != null ? f.item.Attribute("datetype").Value : null
                                        };
            foreach (var item in filterSort)
            {
                // Matching uses the exact, case-sensitive Name. Entries with no matching field are
                // ignored. If two entries share a key, the later one overwrites the earlier one.
                Field field = fields.FirstOrDefault(i => i.Name == item.key);
                if (field != null)
                {
                    field.Display = item.value;
                    field.Hidden = item.hidden;
                    field.Total = item.total;
                    field.DefaultValue = item.defaultCon;
                    field.Json = item.json;
                    field.T = item.t;
                    field.Merge = item.merge;
                    field.DesFormat = item.desFormat;
                    field.DateFormat = item.dateFormat;
                    field.DateType = item.dataType;
                }
            }
        }

        protected override void PrepareFilterFields(IEnumerable<Field> fields)
        {
            ParseFieldName(fields, "filterFields");
            // Produces one row per descendant of each field element under filterFields that has
            // any children. The row's type and args come from that descendant, and its children
            // are the option elements beneath it.
            var filterOptionGroup = from f in
                                        (from item in document.Root.Descendants("filterFields").Descendants("field")
                                         select new {item, options = item.Descendants()})
                                    where f.options != null && f.options.Count() > 0
                                    from option in f.options
                                    select new
                                    {
                                        key = f.item.Attribute("key").Value,
                                        t = f.item.Attribute("t") != null && f.item.Attribute("t").Value == "true",
                                        type = option.Attribute("type") != null ? option.Attribute("type").Value : null,
                                        args = option.Attribute("args") != null ? option.Attribute("args").Value : null,
                                        children = option.Descendants("option"),
                                        dateFormat = f.item.Attribute("dateformat") != null ? f.item.Attribute("dateformat").Value : null,
                                        dataType = f.item.Attribute("datetype") != null ? f.item.Attribute("datetype").Value : null,
                                    };
            // Every field, configured or not, starts with an empty option sequence. This gives the
            // Union calls below a non-null left side, and fields with no configured options report
            // none.
            foreach (var field in fields)
            {
                field.Options = Enumerable.Empty<KeyValue<string, string>>();
            }
            foreach (var item in filterOptionGroup)
            {
                Field field = fields.FirstOrDefault(i => i.Name == item.key);
                if (field != null)
                {
                    if (item.type != null)
                    {
                        // Rows with a type attribute get their options from a provider. An unknown
                        // type yields null, and the row adds nothing.
                        IOptionsProvider optionProvider = CreateOptionsProvider(item.type, item.args, _operCheckSelfCharger, _checkSelfCharger, _operID);
                        if (optionProvider != null)
                            field.Options = field.Options.Union(optionProvider.Options);
                    }
                    else
                    {
                        // Rows without a type add their nested option elements as key/value pairs.
                        // Union drops pairs that KeyValue equality treats as duplicates, and the
                        // sequence is not evaluated until it is read.
                        var options = item.children.Select(i => new KeyValue<string, string>(i.Attribute("key").Value, i.Attribute("value").Value));
                        field.Options = field.Options.Union(options);
                    }
                    // These repeat ParseFieldName's reading of the same field attributes. They
                    // also apply to fields whose element had no value attribute.
                    field.T = item.t;
                    field.DateFormat = item.dateFormat;
                    field.DateType = item.dataType;
                }
            }
        }

        /// <summary>
        /// Maps the type attribute to a provider. TypeList gets this report's DataProvider and
        /// Translate; Table gets the DataProvider plus the operator flags. Any other name returns
        /// null.
        /// </summary>
        private IOptionsProvider CreateOptionsProvider(string typeName, string args, bool operCheckSelfCharger, bool checkSelfCharger, int operId)
        {
            OptionsProviderBase provider = null;
            switch (typeName)
            {
                case "TypeList":
                    provider = new TypeListOptionsProvider(args);
                    provider.DataProvider = DataProvider;
                    provider.Translate = Translate;
                    break;
                case "Table":
                    provider = new TableOptionsProvider(args, operCheckSelfCharger, checkSelfCharger, operId);
                    provider.DataProvider = DataProvider;
                    break;
            }
            return provider;
        }

        protected override IEnumerable<string> DisplayNames
        {
            get
            {
                // Keys of the field elements under displayFields, evaluated again on each
                // enumeration. BuildOrderBy uses these together with FilterNames as the allowed
                // order columns.
                var names = (from item in document.Root.Descendants("displayFields").Descendants("field")
                            select item.Attribute("key").Value);
                return names;
            }
        }

        protected override IEnumerable<string> FilterNames
        {
            get
            {
                // Works like DisplayNames for filterFields; a field element without a key
                // attribute throws when the sequence is enumerated.
                var names = from item in document.Root.Descendants("filterFields").Descendants("field")
                            select item.Attribute("key").Value;
                return names;
            }
        }

        
    }
}
