/*
 * Builds a report filter from JSON with optional fields, filter, name, freeze and orderBy keys,
 * and keeps the parsed dictionary for later lookups. The nested filter object is converted
 * recursively into binary, parameter and constant nodes. GetWhere renders these nodes with
 * SqlExpressionVisitor, and GetFields and GetOrderBy join the column lists. Serialize goes the
 * other way through JsonExpressionVisitor and adds chosen original keys plus totals settings. The
 * Fields and OrderBy setters check every name against the same pattern the SQL visitor uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;

using TordeNia.CardSystem.Report.Expressions;
using TordeNia.CardSystem.Report.Providers;

namespace TordeNia.CardSystem.Report
{
    /// <summary>
    /// 报表筛选条件对象
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Allows one or more letters, digits, dots or underscores, and nothing else.
        /// </summary>
        private static Regex paramReg = new Regex("^[\\._0-9A-Za-z]+$", RegexOptions.Compiled);

        /// <summary>
        /// The deserialized JSON root. It is null after the parameterless constructor or when the
        /// JSON root is not an object; GetValue and Serialize then skip it.
        /// </summary>
        private IDictionary<string, object> _dic;
        private IEnumerable<string> _fields;
        private IEnumerable<string> _orderBy;
        private bool _parseValue;

        /// <summary>
        /// 查询字段列表
        /// </summary>
        public IEnumerable<string> Fields
        {
            get { return _fields; }
            set
            {
                // Null and empty sequences pass unchecked. A null entry makes IsMatch throw
                // ArgumentNullException, whereas the OrderBy setter skips nulls.
                if (value != null && value.Count() > 0)
                {
                    foreach (var it in value)
                    {
                        if (!paramReg.IsMatch(it)) throw new ArgumentException("变量名非法");
                    }
                }

                _fields = value;
            }
        }

        /// <summary>
        /// 查询条件表达式
        /// </summary>
        public Expression Condition { get; set; }

        /// <summary>
        /// 报表名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 前几列冻结
        /// </summary>
        public int Freeze { get; set; }

        /// <summary>
        /// 排序字段，成对出现：排序字段+asc/desc
        /// </summary>
        public IEnumerable<string> OrderBy
        {
            get { return _orderBy; }
            set
            {
                if (value != null)
                {
                    foreach (var it in value)
                    {
                        if (it != null && !paramReg.IsMatch(it)) throw new ArgumentException("变量名非法");
                    }
                }

                _orderBy = value;
            }
        }

        public TotalConfig TotalConfig { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Filter() {
            // Starting with empty sequences lets GetFields and GetOrderBy count and join without a
            // null check.
            Fields = Enumerable.Empty<string>();
            OrderBy = Enumerable.Empty<string>();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="str">Filter对应的JSON字符串</param>
        public Filter(string str):this(str,false)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="str">Filter对应的JSON字符串</param>
        /// <param name="parseValue">是否转换特殊日期值，如 #now+1d</param>
        public Filter(string str,bool parseValue)
        {
            _parseValue = parseValue;

            Fields = Enumerable.Empty<string>();
            OrderBy = Enumerable.Empty<string>();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // DeserializeObject returns a dictionary only for a JSON object; an array or scalar
            // root leaves every property at its default.
            _dic = serializer.DeserializeObject(str) as IDictionary<string, object>;
            if (_dic != null)
            {
                ParseDic(_dic);
            }
        }

        /// <summary>
        /// 获取Filter中指定键的值
        /// </summary>
        /// <param name="key">键</param>
        /// <returns></returns>
        public object GetValue(string key)
        {
            if (_dic != null)
            {
                object value = null;
                _dic.TryGetValue(key, out value);
                return value;
            }
            return null;
        }

        /// <summary>
        /// 获取Filter中指定键的值，并强制转换成指定类型
        /// </summary>
        /// <typeparam name="T">转换类型</typeparam>
        /// <param name="key">键</param>
        /// <returns></returns>
        public T GetValue<T>(string key)
        {
            var value = GetValue(key);
            if (value != null)
            {
                // This is a cast, not a conversion, so T must match the runtime type the
                // serializer produced (e.g. int for a small JSON integer); missing keys and JSON
                // nulls give default(T).
                return (T)value;
            }

            return default(T);
        }

        /// <summary>
        /// 解析字典对象属件值
        /// </summary>
        /// <param name="dic"></param>
        private void ParseDic(IDictionary<string,object> dic)
        {
            object value = null;
            // Each key is optional; an absent key leaves the property as the constructor set it.
            if (dic.TryGetValue("fields", out value))
            {
                var list = value as IEnumerable<object>;
                // Non-string entries become null through the as-cast; the Select is deferred and
                // is enumerated by the setter check and again on each later read.
                Fields = list == null ? Enumerable.Empty<string>() : list.Select(i => i as string);
            }
            if (dic.TryGetValue("filter", out value))
            {
                var filter = value as IDictionary<string, object>;
                // An empty filter object gives a null Condition, so GetWhere returns null and
                // Serialize writes a null filter.
                Condition = (filter == null || filter.Keys.Count == 0) ? null : ConvertToExpression(filter);
            }
            if (dic.TryGetValue("name", out value))
            {
                Name = value as string;
            }
            if (dic.TryGetValue("freeze", out value))
            {
                // Unboxing accepts only an integer JSON value; a string or fractional freeze
                // throws InvalidCastException.
                Freeze = (int)value;
            }
            if (dic.TryGetValue("orderBy", out value))
            {
                var list = value as IEnumerable<object>;
                OrderBy = (list == null || !list.Any()) ? Enumerable.Empty<string>() : list.Select(i => i as string);
            }
        }

        /// <summary>
        /// 转换成表达式树
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private Expression ConvertToExpression(IDictionary<string, object> dic)
        {
            // Each node needs left, operator and right keys, otherwise the indexer throws
            // KeyNotFoundException. For example {"left":"age","operator":">","right":5} becomes
            // (age > 5) in GetWhere, assuming > maps to a non-Default node type.
            var node = new BinaryExpression();
            node.Left = dic["left"] is IDictionary<string, object> ? ConvertToExpression(dic["left"] as IDictionary<string, object>) : new ParameterExpression { Name = dic["left"].ToString() };
            node.Operator = dic["operator"].ToString();
            // readonly is optional and defaults to false; when present it must be a JSON boolean
            // for the cast.
            node.Readonly = dic.ContainsKey("readonly") ? (bool)dic["readonly"] : false;
            // A LIKE right side is always wrapped as a constant and never recursed into, so the
            // visitor quotes and escapes it.
            if (node.NodeType == ExpressionType.Like)
            {
                // With _parseValue the value becomes a string through Parse, so "#now-1d" turns
                // into yesterday's yyyy-MM-dd and other text is trimmed.
                node.Right = new ConstantExpression { Value = (_parseValue?dic["right"].ToString().Parse():dic["right"]), InLike = true };
            }
            else
            {
                node.Right = dic["right"] is IDictionary<string, object> ? ConvertToExpression(dic["right"] as IDictionary<string, object>) : new ConstantExpression { Value = (_parseValue ? dic["right"].ToString().Parse() : dic["right"]) };
            }

            return node;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        public string GetWhere()
        {
            if (Condition != null)
            {
                // A fresh visitor is needed per call because its builder keeps every appended
                // fragment.
                var visitor = new SqlExpressionVisitor();
                visitor.Visit(Condition);
                return visitor.ToString();
            }
            else return null;
        }

        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <returns></returns>
        public string GetFields()
        {
            if (Fields != null && Fields.Count() > 0)
            {
                // Fields are already pattern-checked, so they are joined as plain comma-separated
                // column names.
                return string.Join(",", Fields);
            }
            else return null;
        }

        /// <summary>
        /// 获取排序列表
        /// </summary>
        /// <returns></returns>
        public string GetOrderBy()
        {
            StringBuilder sb = new StringBuilder();
            // Entries are read in pairs of name then direction; e.g. [name, asc, age, desc, x]
            // gives "name asc,age desc" and the unpaired x is dropped. An empty list returns null.
            for (int i = 0; i + 1 < OrderBy.Count();i += 2)
            {
                sb.Append(i == 0 ? string.Format("{0} {1}", OrderBy.ToList()[i], OrderBy.ToList()[i+1]) : string.Format(",{0} {1}", OrderBy.ToList()[i], OrderBy.ToList()[i+1]));
            }

            return sb.Length==0?null:sb.ToString();
        }

        /// <summary>
        /// 序列化成JSON字符串
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            return Serialize(Enumerable.Empty<string>());
        }

        /// <summary>
        /// 序列化成JSON字符串
        /// </summary>
        /// <param name="keys">筛选保留的键值</param>
        /// <returns></returns>
        public string Serialize(IEnumerable<string> keys)
        {
            var serializer = new JavaScriptSerializer();

            object root = null;
            if (Condition != null && Condition is BinaryExpression)
            {
                var visitor = new JsonExpressionVisitor();
                visitor.Visit(Condition as BinaryExpression);
                // The visitor produces JSON text, which is parsed back so the filter nests as an
                // object rather than as an escaped string.
                root = serializer.DeserializeObject(visitor.ToString());
            }
            var data = new Dictionary<string,object>();
            data.Add("name", Name);
            data.Add("fields", Fields);
            data.Add("filter", root);
            data.Add("freeze", Freeze);
            data.Add("orderBy", OrderBy);
            if (_dic != null)
            {
                object value;
                // Each requested key is copied from the original JSON with null for missing ones;
                // a key equal to name, fields, filter, freeze or orderBy makes Add throw
                // ArgumentException.
                foreach (var k in keys)
                {
                    value = null;
                    _dic.TryGetValue(k, out value);
                    data.Add(k, value);
                }
            }
            if (TotalConfig != null)
            {
                // When Name equals this literal report name and the setting read by item name is
                // "1", a fixed totals URL replaces the configured one.
                if (Name == "缴费记录报表" && TordeNia.CardSystem.Role.BLL.Sys_InfoSet.GetModelByItemName("System", "ParkChargeSeparateDisplay").ItemValue == "1")
                {
                    data.Add("totalReportUrl", "/Report/Default.aspx?Config=Park/ChargeReportSeparateDisplay_Total");
                }
                else
                {
                    data.Add("totalReportUrl", TotalConfig.ReportUrl);
                }
                // The flags are written as "1"/"0" strings, not JSON booleans.
                data.Add("allowTotal", TotalConfig.AllowTotal ? "1" : "0");
                data.Add("allowTotalAll", TotalConfig.AllowTotalAll ? "1" : "0");
                data.Add("allowGetLastTotalStatus", TotalConfig.AllowGetLastTotalStatus ? "1" : "0");
            }

            return serializer.Serialize(data);
        }
    }
}
