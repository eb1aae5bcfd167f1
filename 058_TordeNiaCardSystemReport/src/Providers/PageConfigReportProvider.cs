/*
 * Serves one page of a report whose data query comes from an XML configuration. GetDataSource
 * reads paging values from the filter. BuildSql wraps the configured query with the filter's where
 * clause, operator-specific restrictions and a ROW_NUMBER window. The page query, a row count and
 * the summary query then run as one batch, and their tables become the page rows, the total and an
 * optional summary row of a paged ReportSource.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using TordeNia.CardSystem.Report.Expressions;
using TordeNia.CardSystem.Report.Configurations;

namespace TordeNia.CardSystem.Report.Providers
{
    public class PageConfigReportProvider : ConfigReportProvider
    {
        /// <summary>
        /// The configured query text, trimmed. BuildSql places it in parentheses as a derived
        /// table, so it must be a statement that can stand as a subquery.
        /// </summary>
        protected virtual string TableName
        {
            get { return Sql.Trim(); }
        }

        /// <summary>
        /// Reads the key attribute of the first sql element. First throws InvalidOperationException
        /// when there is no sql element, and a missing attribute raises ArgumentNullException with
        /// a configuration message.
        /// </summary>
        protected virtual string Key
        {
            get
            {
                string key = null;
                XElement sqlElement = Doc.Root.Descendants("sql").First();
                if (sqlElement.Attribute("key") != null)
                    key = sqlElement.Attribute("key").Value;
                else
                    throw new ArgumentNullException("配置文件中sql节点缺少属性key");
                return key;
            }
        }
        /// <summary>
        /// Set only by the four-argument constructor. A value of 1 adds the red-list plate
        /// exclusion in BuildSql, and any other value leaves it off.
        /// </summary>
        int CannotQueryRedList = 0; //是否能查询红名单中的车牌号：0 不能；1能

        public PageConfigReportProvider(string configPath) : base(configPath) { }
        public PageConfigReportProvider(string configPath, bool operCheckSelfCharge, int operID)
            : base(configPath, operCheckSelfCharge, operID)
        { 

        }

        public PageConfigReportProvider(string configPath,bool operCheckSelfCharge, int operID, int CannotQueryRedList)
            : base(configPath, operCheckSelfCharge, operID, CannotQueryRedList)
        {
            this.CannotQueryRedList = CannotQueryRedList;
        }
        public override ReportSource GetDataSource(Filter filter)
        {
            int pageIndex = filter.GetValue<int>("pageIndex");
            int pageSize = filter.GetValue<int>("pageSize");
            // A page size of zero disables paging: with pageIndex 0 the window runs from row 1 to
            // int.MaxValue. Otherwise pageIndex 2 with pageSize 20 gives skip 40 and rows 41 to
            // 60.
            pageSize = pageSize == 0 ? int.MaxValue : pageSize;
            int skip = pageIndex * pageSize;
            string sql = BuildSql(filter, pageSize, skip);
            string summarysql = BuildSummarySql(filter, false);
            // The batch returns the page rows, then the count, then any summary tables; fewer than
            // two tables yields null.
            var ds = DataProvider.QueryDS(sql + ";" + summarysql);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 1)
            {
                TranslateData(ds.Tables[0], DisplayFields);
                DataRow summary = null;
                if (ds.Tables.Count > 2)
                {
                    // NewRow gives a row with the page table's columns but does not add it, so the
                    // summary stays apart from the page rows.
                    summary = ds.Tables[0].NewRow();
                    PrepareSummary(ds.Tables[2], summary);
                }
                // COUNT(*) comes back boxed as an int. It is unboxed as int before widening to
                // long, because unboxing it straight to long would throw.
                return new ReportSource(ds.Tables[0],summary, (long)((int)ds.Tables[1].Rows[0][0]))
                {
                    TextFields = { Title = ReportName },
                    UsePage = true,
                    SeqNoDisplay = T("序号")
                };
            }
            return null;
        }

        private string BuildSql(Filter filter, int pageSize, int skip)
        {
            // Every later clause starts with " and", so a base condition must already exist; 1=1
            // is used when the filter supplies none.
            string where = filter.GetWhere() ?? "1=1";

          

            TordeNia.CardSystem.Role.Entity.Pub_Operator model;
            if (ReportName == "访客进出统计")
            {
                model= TordeNia.CardSystem.Role.BLL.Pub_Operator.Instance().GetModel(this.OperID);
                // Single quotes in the company id are doubled so that the value stays inside its
                // SQL string literal.
                if (!string.IsNullOrEmpty(model.CompanyIDStr)) {
                    where += string.Format(" and CompanyId = '{0}'", model.CompanyIDStr.Replace("'", "''"));
                }
 
            }

            //进出场明细报表增加权限条件 缴费报表
            if (ReportName == "进出场明细" || ReportName == "收费报表" || ReportName == "缴费记录报表")  //交班报表中已加此条件
            {
                model = TordeNia.CardSystem.Role.BLL.Pub_Operator.Instance().GetModel(this.OperID);
                if (!string.IsNullOrEmpty(model.QueryAuthority))
                {
                    // Authority 0 limits rows to flag A, 1 to flag B, and 2 to either; any other
                    // value adds nothing.
                    switch (model.QueryAuthority)
                    {
                        case "0":
                            where += " and RecordFlag = 'A' ";
                            break;
                        case "1":
                            where += " and RecordFlag = 'B' ";    //无管辖车卡只能查询空场车卡
                            break;
                        case "2":
                            where += " and (RecordFlag = 'A' or RecordFlag = 'B')  ";
                            break;
                        default:
                            break;
                    }
                }
            }


            where = (where != null) ? " where " + where : " where 1=1 ";
            string reportName = ReportName;

            //不能查询红名单中的车牌信息
            // 进出场明细，进出场明细(统计版)，缴费记录报表，缴费记录报表(统计版)
            if (CannotQueryRedList == 1)
            {
                // The Chinese and English names of each report share one branch. Entry/exit
                // reports compare CardNo, and payment reports compare LicensePlate, against
                // PlateNo in Park_InOutRedList.
                switch (reportName)
                {
                    case "进出场明细":
                    case "进出场明细(统计版)":
                    case "Entry/Exit Details":
                    case "Entry and exit details (statistics version)":      //新增英文
                   
                        where += " and CardNo not in (" +       //进出场明细 车牌号字段
                                   "\tselect PlateNo from Park_InOutRedList" +
                             "\t) ";
                        break;
                    case "缴费记录报表":
                    case "缴费记录报表(统计版)":
                    case "Payment record report":
                    case "Payment Record Report (Statistical Version)":    //新增英文
                          where += " and LicensePlate not in (" +  
                                 "\tselect PlateNo from Park_InOutRedList" +
                           "\t) ";
                        break;
                    default:
                        break;
                }
            }


            //交班报表 进出场明细 收费报表
            if (ReportName == "进出场明细" || ReportName == "收费报表" || ReportName == "交班报表" ||ReportName == "缴费记录报表")
            {
                model = TordeNia.CardSystem.Role.BLL.Pub_Operator.Instance().GetModel(this.OperID);
                if (string.IsNullOrEmpty(model.QueryAuthority))
                {
                    switch (model.QueryAuthority)
                    {
                        case "0":
                            where += " and RecordFlag = 'A' ";
                            break;
                        case "1":
                            where += " and RecordFlag = 'A' ";    //无管辖车卡只能查询空场车卡
                            break;
                        case "2":
                            where += " and (RecordFlag = 'A' or RecordFlag = 'B')  ";
                            break;
                        default:
                            break;
                    }
                }
            }


            // Both statements use the same where clause, so the count matches the rows being
            // paged. ROW_NUMBER numbers the filtered rows in BuildOrderBy's order, and the outer
            // query keeps numbers skip+1 through skip+pageSize.
            string orderBy = BuildOrderBy(filter);
            string fields = string.Join(",",BuildFields(filter));
            string row_number=string.Format("(ROW_NUMBER() OVER({0})) AS RowNum,{1}",orderBy,fields);
            string sql = string.Format(@"SELECT {0} FROM (SELECT {1} FROM ({2}) AS temp {5}) AS temp WHERE RowNum BETWEEN {3} AND {4};
                                  SELECT COUNT(*) FROM ({2}) AS T2 {5}",
                                  fields,
                                  row_number,
                                  TableName,
                                  skip + 1,
                                  skip + pageSize,
                                  where);
            return sql;
        }
    }
}
