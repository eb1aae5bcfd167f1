/*
 * Builds paged report queries from the config document. It puts the table, the fields, the order
 * and the filter's WHERE text into a CTE and ROW_NUMBER template, then adds the summary query to
 * the same batch. One QueryDS call runs both statements, and GetDataSource wraps the page rows, a
 * summary row and the total count into a ReportSource. For certain report names, the operator's
 * company or query authority adds further conditions.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using TordeNia.CardSystem.Report.Providers;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.Common;
namespace TordeNia.CardSystem.Report.Providers
{
    public class Page2008ConfigReportProvider : ConfigReportProvider
    {
        /// <summary>
        /// The condition is applied inside the numbered subquery, so row numbers count only
        /// matching rows. The outer filter keeps numbers in the range from exclusive to to
        /// inclusive; ROW_NUMBER starts at 1, so from 40 and to 60 return rows 41 to 60.
        /// </summary>
        const string SQL_TEMPLATE_QUERY = @"with cte as ({table})
            select {field}
            from 
            (
	            select ROW_NUMBER() over(order by {orderby}) _row_number
		            ,*
	            from cte
                where {condition}
            ) T
            where T._row_number>{from} and T._row_number<={to}";

        /// <summary>
        /// Returns the text of the sql.total element, or null when the element is absent.
        /// </summary>
        public override string SqlTotal
        {
            get
            {
                if (Doc.Root.Element("sql.total") == null)
                    return null;
                else
                {
                    string total = Doc.Root.Element("sql.total").Value;
                    return total;
                }
            }
        }


        /// <summary>
        /// ROW_NUMBER needs an ORDER BY, so a missing or blank orderby element throws instead of
        /// producing invalid SQL.
        /// </summary>
        private string OrderBy
        {
            get
            {
                if (Doc.Root.Element("orderby") == null)
                    throw new ArgumentNullException("配置文件中缺少orderby节点");
                string orderby = Doc.Root.Element("orderby").Value;
                if (String.IsNullOrWhiteSpace(orderby))
                    throw new ArgumentNullException("配置文件中orderby节点必须给定值");
                return orderby;
            }
        }


        public Page2008ConfigReportProvider(string configPath)
            : base(configPath)
        {
        }
        public Page2008ConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID)
            : base(configPath, operCheckSelfCharge, operID)
        {

        }
        public Page2008ConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID, Int32 CannotQueryRedList)
            : base(configPath, operCheckSelfCharge, operID, CannotQueryRedList)
        {

        }



        public override ReportSource GetDataSource(Filter filter)
        {
            int pageIndex = filter.GetValue<int>("pageIndex");
            int pageSize = filter.GetValue<int>("pageSize");
            // A pageSize of 0 asks for everything: with pageIndex 0 the range becomes 0 to
            // int.MaxValue.
            pageSize = pageSize == 0 ? int.MaxValue : pageSize;

            // pageIndex is zero-based: pageIndex 2 with pageSize 20 gives from 40 and to 60.
            int from = pageIndex * pageSize;
            int to = from + pageSize;

            string sql = BuildSql(filter, from, to);
            string sqlcount = BuildSummarySql(filter,true);
            // The two statements run as one batch, so Tables[0] holds the page rows and Tables[1]
            // holds the summary.
            sql += ";" + sqlcount;

            DataSet ds = DataProvider.QueryDS(sql);

            // If the batch returns fewer than two tables, the result is null.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 1)
            {
                TranslateData(ds.Tables[0],DisplayFields);
                // The summary query's first row must have an _cnt column of SQL int, because
                // unboxing straight to int throws InvalidCastException on any other type, such as
                // bigint.
                long count = (int)(ds.Tables[1].Rows[0]["_cnt"]);
                // NewRow gives a row with the page table's schema without adding it to the table,
                // so the summary stays out of the page rows.
                DataRow row = ds.Tables[0].NewRow();
                PrepareSummary(ds.Tables[1],row);
                // The TextFields initializer sets Title on the collection the constructor already
                // created.
                return new ReportSource(ds.Tables[0],row,count)
                {
                    TextFields = { Title=ReportName },
                    UsePage = true,
                    SeqNoDisplay = T("序号")
                };

            }
            else
                return null;
        }


        private string BuildSql(Filter filter, int from, int to)
        {
            string where = filter.GetWhere();
            // A blank filter becomes 1=1, so the AND clauses appended below still form valid SQL.
            if (string.IsNullOrWhiteSpace(where))
                where = " 1=1 ";

            // For this report, rows are limited to the operator's company. Single quotes are
            // doubled so the value stays one string literal.
            if (ReportName == "访客进出统计")
            {
                Role.Entity.Pub_Operator POperator = Role.BLL.Pub_Operator.Instance().GetModel(OperID);
                if (!string.IsNullOrEmpty(POperator.CompanyIDStr))
                {
                    where += string.Format(" and CompanyId = '{0}'", POperator.CompanyIDStr.Replace("'", "''"));                   
                }
            }

            // QueryAuthority "0" or "1" limits rows to RecordFlag A, "2" allows A or B, and any
            // other value adds no condition.
            if (ReportName == "进出场明细" || ReportName == "收费报表" || ReportName == "缴费记录报表")
            {
                Role.Entity.Pub_Operator POperator = Role.BLL.Pub_Operator.Instance().GetModel(OperID);
                if (!string.IsNullOrEmpty(POperator.QueryAuthority))
                {
                    switch (POperator.QueryAuthority)
                    { 
                        case "0":
                             where = where + " and RecordFlag = 'A' ";
                             break;
                        case "1":
                             where = where + " and RecordFlag = 'A' ";
                            break;
                        case "2":
                            where = where + " and (RecordFlag = 'A' or RecordFlag = 'B')  ";
                            break;
                    }
                   
                }
            }            

            where = where != null ? where : " 1=1 ";
            // Matches each run of word characters directly followed by a closing brace, which
            // picks out the placeholder names such as table; the braces are removed afterwards.
            var regex = @"(?!=\{)\w+(?=\})";

            string tableName = Table;
            string fields = String.Join(",",BuildFields(filter));

            Regex re = new Regex(regex, RegexOptions.Multiline);
            // Each placeholder is replaced by its value, and an unknown name becomes an empty
            // string. OrderBy is read only here, so a missing orderby element throws at this
            // point.
            var sql = re.Replace(SQL_TEMPLATE_QUERY, i =>
            {
                string result = String.Empty;
                switch (i.Value)
                {
                    case "from": result = from.ToString(); break;
                    case "to": result = to.ToString(); break;
                    case "table": result = tableName; break;
                    case "condition": result = where; break;
                    case "field": result = fields; break;
                    case "orderby": result = OrderBy; break;
                    default: break;
                }
                return result;
            });
            

            // This removes every brace in the final text, including any inside the substituted
            // table, field or condition text.
            return sql.Replace("{", string.Empty).Replace("}", string.Empty);
        }
    }
}
