/*
 * Builds the SQL for a monthly detail report from a configured SQL template. BuildSql requires
 * year and month in the filter condition and turns them into a one-month date range. It fills the
 * {{InDateTime}} and {{OutDateTime}} placeholders with separate where-fragments, each being that
 * range and-ed with the full filter. It then wraps the result in an outer select with the chosen
 * fields and ordering. Field metadata is read once from the same template with both placeholders
 * removed, then cached. FilterFields supplies the year, month, workstation and operator choices
 * the filter is built from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TordeNia.CardSystem.Report.Providers;
using TordeNia.Common;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Report;
using TordeNia.CardSystem.Report.Expressions;

namespace PELVOTO.ReportProvider
{
    /// <summary>
    /// 月明细报表提供者
    /// </summary>
    public class MonthReportProvider : ConfigReportProvider
    {
        public MonthReportProvider(string configPath)
            : base(configPath)
        {
        }

        /// <summary>
        /// Filled on the first read of Fields and reused after that.
        /// </summary>
        IEnumerable<Field> _fields;
        protected override IEnumerable<Field> Fields
        {
            get
            {
                if (_fields == null)
                {
                    var sql = GetFieldSql();
                    var temp = DataProvider.GetFieldMetas(sql).ToList();
                    _fields = temp == null ? Enumerable.Empty<Field>() : temp;
                }
                return _fields;
            }
        }

        private string GetFieldSql()
        {
            // Removing the placeholders lets the template run with no date restriction, only to
            // read its column metadata.
            var result = this.Sql.Replace("{{OutDateTime}}", string.Empty);
            result = result.Replace("{{InDateTime}}", string.Empty);
            return result;
        }

        public override string BuildSql(Filter filter)
        {
            SeparateExpression se = new SeparateExpression(new string[] { "year", "month" });
            se.Seperate(filter.Condition as BinaryExpression);
            var expressions = se.Expressions;
            var fieldNames = expressions.Select(i => i.Left).Cast<ParameterExpression>().Select(i => i.Name);
            // Both year and month must appear as left-hand names among the separated expressions,
            // or no date range can be formed.
            if (!fieldNames.Contains("year") || !fieldNames.Contains("month"))
                throw new ArgumentException("年份和月份必须指定");
            // Each right side must hold a boxed int for the cast to succeed, and a repeated name
            // makes ToDictionary throw.
            var dic = expressions.ToDictionary(i => (i.Left as ParameterExpression).Name, i => (int)(i.Right as ConstantExpression).Value);
            var begin = new DateTime(dic["year"], dic["month"], 1);
            // AddMonths rolls the year over, so month 12 of year Y gives the range Y-12-01 up to
            // (Y+1)-01-01.
            var end = begin.AddMonths(1);

            // In-time and out-time each get their own range so the template can filter two sources
            // separately.
            var exp1 = BuildDateExpression("a.InDateTime", begin, end);
            var exp2 = BuildDateExpression("a.OutDateTime", begin, end);

            exp1 = new BinaryExpression[] { exp1, filter.Condition as BinaryExpression }.BuildExpression("and");
            exp2 = new BinaryExpression[] { exp2, filter.Condition as BinaryExpression }.BuildExpression("and");

            var p1 = new SqlExpressionVisitor();
            p1.Visit(exp1);
            var where1 = p1.ToString();
            var p2 = new SqlExpressionVisitor();
            p2.Visit(exp2);
            var where2 = p2.ToString();

            // The template must put each placeholder where an extra "and ..." clause is valid,
            // that is, after an existing where condition.
            var result = this.Sql.Replace("{{OutDateTime}}", "and " + where2);
            result = result.Replace("{{InDateTime}}", "and " + where1);
            // The filled template becomes derived table t, so the selected fields and the order by
            // refer to its columns.
            var sql = "select {0} from ({1}) as t {2}";
            var fields = string.Join(",", this.BuildFields(filter));
            return string.Format(sql, fields, result, this.BuildOrderBy(filter));
        }

        /// <summary>
        /// Builds parameter &gt;= begin and parameter &lt; end, a half-open range with both bounds
        /// as yyyy-MM-dd strings, so the month's last day is included and the next month's first
        /// day is not.
        /// </summary>
        private BinaryExpression BuildDateExpression(string parameter, DateTime begin, DateTime end)
        {
            var exp1 = new BinaryExpression()
            {
                Left = new ParameterExpression() { Name = parameter },
                Operator = ">=",
                Right = new ConstantExpression() { Value = begin.ToString("yyyy-MM-dd") }
            };
            var exp2 = new BinaryExpression()
            {
                Left = new ParameterExpression() { Name = parameter },
                Operator = "<",
                Right = new ConstantExpression() { Value = end.ToString("yyyy-MM-dd") }
            };
            var exp = new BinaryExpression[] { exp1, exp2 }.BuildExpression("and");
            return exp;
        }

        private IEnumerable<string> ParsePlaces()
        {
            // Yields the word inside each {{...}} in template order; \w* also matches an empty
            // {{}}.
            var matches = Regex.Matches(Sql, @"\{\{(?<text>\w*)\}\}");
            foreach (Match item in matches)
            {
                var name = item.Groups["text"].Value;
                yield return name;
            }
        }

        protected override IEnumerable<string> DisplayNames
        {
            get
            {
                // Column names shown in the report, in this order.
                return new string[]{
                    "IOTypeName",
                    "CardTypeName",
                    "CardCount",
                    "FreeCharge",
                    "Amount"
                };
            }
        }

        public override IEnumerable<Field> FilterFields
        {
            get
            {
                return new Field[]{
                    new Field()
                    {
                        Name="year",
                        Display="年",
                        DataType=typeof(int),
                        Options=GetNumbers(2000,DateTime.Now.Year).Reverse()
                    },
                    new Field()
                    {
                        Name="month",
                        Display="月",
                        DataType=typeof(int),
                        Options=GetNumbers(1,12)
                    },
                    new Field()
                    {
                        Name="ChargeWorkStationNo",
                        Display="收费工作站",
                        DataType=typeof(string),
                        Options=new TableOptionsProvider("Park_WorkStation,WorkStationNo,WorkStationNo").Options
                    },
                    new Field()
                    {
                        Name="Charger",
                        Display="收费员",
                        DataType=typeof(int),
                        Options=new TableOptionsProvider("Pub_Operator,OperID,OperName").Options
                    }
                };
            }
        }

        /// <summary>
        /// Yields every number from from to to inclusive as text, with key and value equal; it
        /// yields nothing when from exceeds to.
        /// </summary>
        private IEnumerable<KeyValue<string, string>> GetNumbers(int from, int to)
        {
            for (int i = from; i <= to; i++)
            {
                yield return new KeyValue<string, string>(i.ToString(), i.ToString());
            }
        }
    }
}
