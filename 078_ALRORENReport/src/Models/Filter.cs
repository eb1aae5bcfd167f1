/*
 * Holds a report filter parsed from a JSON object: the fields to show, a condition tree, the
 * report name, the frozen column count and the sort orders, and can write them back to JSON. The
 * string constructor deserializes the text and keeps the raw dictionary for GetValue and
 * Serialize. ParseDic then fills the properties, recursing through ConvertToExpression for nested
 * conditions. GetWhere and GetFields turn the parsed state into SQL fragments, and every field or
 * sort name that comes in must match paramReg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using ALROREN.Report.Expressions;
using System.Text.RegularExpressions;

namespace ALROREN.Report.Models
{
    /// <summary>
    /// 报表过滤
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Raw result of deserializing the constructor's JSON. It stays null for the parameterless
        /// constructor or for text that is not a JSON object; GetValue then returns null and
        /// Serialize ignores extra keys.
        /// </summary>
        private IDictionary<string, object> _dic;

        private IEnumerable<string> _fields;

        // 排序字段
        private List<KeyValuePair<string, string>> _orders;

        /// <summary>
        /// 是否转换值(数值/日期)
        /// </summary>
        private bool _parseValue;

        /// <summary>
        /// 只显示以下列
        /// </summary>
        public IEnumerable<string> Fields
        {
            get { return _fields; }
            set
            {
                // Each name must consist only of letters, digits, underscores or dots. For
                // example, "t.Name" passes, while "Name desc" throws ArgumentException before
                // anything is stored; a null or empty sequence is stored as it is.
                if (value != null && value.Count() > 0)
                {
                    foreach (var item in value)
                    {
                        if (!paramReg.IsMatch(item))
                            throw new ArgumentException("变量名非法");
                    }
                }
                this._fields = value;
            }
        }

        private Expression _condition;

        /// <summary>
        /// 过滤条件
        /// </summary>
        public Expression Condition
        {
            get { return this._condition; }
            set { this._condition = value; }
        }

        private string _name;

        /// <summary>
        /// 报表名
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// 冻结列数(左起)
        /// </summary>
        public int Freeze { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> Orders
        {
            get
            {
                return _orders;
            }
        }

        /// <summary>
        /// Initializes a new instance of the CA.Report.Models.Filter
        /// class.
        /// </summary>
        public Filter()
        {
            // Leaves _orders null, so Orders returns null and Serialize omits "orders" for a
            // filter built this way.
            Fields = Enumerable.Empty<string>();
        }

        /// <summary>
        /// Initializes a new instance of the CA.Report.Models.Filter
        /// class.
        /// </summary>
        /// <param name="str">  The string.</param>
        public Filter(string str)
            : this(str, false)
        {


        }

        /// <summary>
        /// Initializes a new instance of the CA.Report.Models.Filter
        /// class.
        /// </summary>
        /// <param name="str">  The string.</param>
        public Filter(string str, bool parseValue)
        {
            _orders = new List<KeyValuePair<string, string>>();
            _parseValue = parseValue;
            Fields = Enumerable.Empty<string>();
            var jsSerializer = new JavaScriptSerializer();
            // The as-cast gives null for a JSON array or scalar, so such input leaves every
            // property at its default instead of throwing.
            this._dic = jsSerializer.DeserializeObject(str) as IDictionary<string, object>;
            if (this._dic != null)
            {
                ParseDic(this._dic);
            }
        }

        /// <summary>
        /// 获取某项值
        /// </summary>
        /// <param name="key">  The key.</param>
        /// <returns>   .</returns>
        public object GetValue(string key)
        {
            if (this._dic != null)
            {
                object result = null;
                this._dic.TryGetValue(key, out result);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取某项值
        /// </summary>
        /// <param name="key">  The key.</param>
        /// <returns>   .</returns>
        public T GetValue<T>(string key)
        {
            object value = GetValue(key);
            if (value != null)
            {
                // The stored object is cast, not converted, so T must match the deserialized type
                // exactly; for example, a boxed int requested as long throws InvalidCastException.
                // A missing key or null value gives default(T).
                return (T)value;
            }
            return default(T);
        }

        /// <summary>
        /// Parse Dictionary From Json Deserialize
        /// </summary>
        /// <param name="dic">  The dictionary.</param>
        private void ParseDic(IDictionary<string, object> dic)
        {
            object value = null;
            if (dic.TryGetValue("fields", out value))
            {
                var list = value as IEnumerable<object>;
                // Select is lazy, but the Fields setter enumerates it at once, so each name is
                // checked against paramReg here.
                Fields = list == null ? Enumerable.Empty<string>() : list.Select(i => i as string);
            }
            if (dic.TryGetValue("filter", out value))
            {
                var condition = value as IDictionary<string, object>;
                // An empty object {} counts as no condition, so GetWhere later returns null.
                Condition = (condition == null || condition.Keys.Count == 0) ? null : ConvertToExpression(condition);
            }
            if (dic.TryGetValue("name", out value))
            {
                Name = value as string;
            }
            if (dic.TryGetValue("freeze", out value))
            {
                // Direct unboxing, so freeze must be a JSON integer; null or a fractional number
                // throws.
                Freeze = (int)value;
            }
            if (dic.TryGetValue("orders", out value) && value is IEnumerable<object>)
            {
                var orders = value as IEnumerable<object>;
                foreach (var order in orders)
                {
                    var d = order as IDictionary<string, object>;
                    // Entries that are not objects, or whose Field is blank, are skipped; a
                    // missing Field or Order key makes the indexer throw KeyNotFoundException.
                    if (d != null && !string.IsNullOrWhiteSpace(d["Field"].ToString()))
                    {
                        string field = d["Field"].ToString();
                        // A null Order becomes empty, which IsOrderDirection accepts as no
                        // explicit direction. The direction is stored as written, so "desc" stays
                        // lower case.
                        string direction = d["Order"] == null ? string.Empty : d["Order"].ToString();
                        if (!paramReg.IsMatch(field))
                            throw new ArgumentException("变量名非法");
                        if (!IsOrderDirection(direction))
                            throw new ArgumentException("排序方式非法");
                        _orders.Add(new KeyValuePair<string, string>(field, direction));
                    }
                }
            }
        }

        /// <summary>
        /// Convert Dictionary to Expression tree
        /// </summary>
        /// <param name="dic">  The dictionary.</param>
        private Expression ConvertToExpression(IDictionary<string, object> dic)
        {
            // Each JSON node needs left, operator and right keys, and readonly, when present, must
            // be a JSON boolean. An object on the left recurses, and any other left becomes a
            // ParameterExpression named by its text. For example,
            // {"left":"age","operator":">=","right":18} yields Parameter age >= Constant 18, and
            // an "and" node holding two such objects yields a tree two levels deep.
            var expression = new BinaryExpression()
            {
                Left =
                    dic["left"] is IDictionary<string, object> ?
                    ConvertToExpression(dic["left"] as IDictionary<string, object>) :
                    new ParameterExpression()
                    {
                        Name = dic["left"].ToString()
                    },
                Operator = dic["operator"].ToString(),
                Readonly = dic.ContainsKey("readonly") ? (bool)dic["readonly"] : false
            };
            // For like and not like, the right side is always a constant marked InLike, even when
            // it is an object, so a like pattern never recurses.
            if (expression.NodeType == ExpressionType.Like)
            {
                expression.Right =
                    new ConstantExpression()
                    {
                        Value = this._parseValue ?
                            dic["right"].ToString().Parse() :
                             dic["right"],
                        InLike = true
                    };
            }
            else
            {
                // Other operators recurse on an object right side. With _parseValue set, a scalar
                // goes through Parse on its string form; otherwise the deserialized value is kept,
                // so 20 stays a boxed int.
                expression.Right =
                    dic["right"] is IDictionary<string, object> ?
                     ConvertToExpression(dic["right"] as IDictionary<string, object>) :
                     new ConstantExpression()
                     {
                         Value = this._parseValue ?
                         dic["right"].ToString().Parse() :
                         dic["right"]
                     };
            }
            return expression;
        }

        /// <summary>
        /// 获取过滤条件部分SQL
        /// </summary>
        public string GetWhere()
        {
            if (this.Condition != null)
            {
                // The visitor walks the whole condition tree and its ToString gives the text
                // returned; a null Condition yields null rather than an empty string.
                var visitor = new ExtSqlExpressionVisitor();
                visitor.Visit(this.Condition);
                return visitor.ToString();
            }
            return null;
        }

        /// <summary>
        /// 获取显示字段部分SQL
        /// </summary>
        public string GetFields()
        {
            // The names were already checked by paramReg when assigned and are joined with bare
            // commas, so ["Id","Name"] gives "Id,Name"; no fields gives null.
            if (this.Fields != null && this.Fields.Count() > 0)
            {
                return string.Join(",", Fields);
            }
            return null;
        }


        /// <summary>
        /// 序列化
        /// </summary>
        public string Serialize()
        {
            return Serialize(Enumerable.Empty<string>());
        }


        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="keys"> The keys.</param>
        public string Serialize(IEnumerable<string> keys)
        {
            var jsSerializer = new JavaScriptSerializer();
            object condition = null;
            //仅支持 expression tree的序列化
            if (this.Condition != null && this.Condition is BinaryExpression)
            {
                var visitor = new JsonExpressionVisitor();
                visitor.Visit(this.Condition as BinaryExpression);
                // The visitor's JSON text is parsed back into objects, so the condition nests as a
                // JSON object rather than as an escaped string.
                condition = jsSerializer.DeserializeObject(visitor.ToString());
            }
            IDictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("name", this.Name);
            dic.Add("fields", this.Fields);
            dic.Add("filter", condition);
            dic.Add("freeze", this.Freeze);
            if (this.Orders != null) dic.Add("orders", this.Orders.Select(i => new { Field = i.Key, Order = i.Value }));

            if (this._dic != null)
            {
                // Extra keys copy raw values from the original JSON, or null where a key is
                // absent. A key equal to one already added, such as "name", makes Dictionary.Add
                // throw ArgumentException.
                foreach (var key in keys)
                {
                    object value = null;
                    this._dic.TryGetValue(key, out value);
                    dic.Add(key, value);
                }
            }
            string result = jsSerializer.Serialize(dic);
            return result;
        }

        /// <summary>
        /// Anchored match of one or more letters, digits, underscores or dots across the whole
        /// string, so spaces, commas, quotes and brackets are all rejected.
        /// </summary>
        private static Regex paramReg = new Regex(@"^[\._0-9A-Za-z]+$", RegexOptions.Compiled);

        private static bool IsOrderDirection(string direction)
        {
            // Trims before comparing, so " desc " is accepted even though ParseDic stores the
            // untrimmed value; blank means no explicit direction.
            string value = direction.Trim();
            return value.Length == 0
                || string.Equals(value, "ASC", StringComparison.OrdinalIgnoreCase)
                || string.Equals(value, "DESC", StringComparison.OrdinalIgnoreCase);
        }
    }
}
