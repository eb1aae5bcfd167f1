/*
 * Data access for SMS records kept in the Cat_Sms table on SQL Server. Each public method first
 * registers its values on the shared DBAccessor and then runs one of the SQL constants. Lookups
 * and deletes use AddCondition, while insert and update use CreateParameters, AddParameters and
 * ClearParameters. Query methods pass this class as the row processor, so every returned row goes
 * through ProcessResultSet and comes back as an SmsModel. GetList and GetLastDayList build their
 * filter text from whichever arguments are supplied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using tordenia.os.Util;


namespace tordenia.os.CATone.Sms
{
    /// <summary>
    /// Sms 数据库访问类
    /// </summary>
    public partial class SmsDaoSqlServer : DaoBase, SmsDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// TOP 1 caps the result at one row even if several rows share a Guid.
        /// </summary>
        private const String SQL_GET_SMS_BY_GUID = "SELECT TOP 1 * FROM Cat_Sms WHERE Guid = @Guid";
        /// <summary>
        /// Fetches at most 10 messages with State 0, oldest first.
        /// </summary>
        private const String SQL_GET_SMS_TASK = "SELECT TOP 10 * FROM Cat_Sms WHERE State =0 ORDER BY CreateDate";
        /// <summary>
        /// Lists ten columns; CompleteDate is absent here and is first written by SQL_UPDATE_SMS.
        /// </summary>
        private const String SQL_ADD_SMS = "INSERT INTO Cat_Sms(Guid,ProxyServerIP,ProxyServerPort,CompanyCode,BusinessCode,ApiUrl,Message,CreateDate,CreateFrom,State)"
                                         + " VALUES(@Guid,@ProxyServerIP,@ProxyServerPort,@CompanyCode,@BusinessCode,@ApiUrl,@Message,@CreateDate,@CreateFrom,@State)";
        /// <summary>
        /// Matches on Guid alone, so every row with that Guid gets the same four values.
        /// </summary>
        private const String SQL_UPDATE_SMS = "UPDATE Cat_Sms SET State =@State,CompleteDate =@CompleteDate,Retrytimes =@Retrytimes,PostTimes=@PostTimes  WHERE Guid = @Guid";
        /// <summary>
        /// T-SQL accepts DELETE without FROM; all rows with the Guid are removed.
        /// </summary>
        private const String SQL_DEL_SMS_BY_GUID = "DELETE Cat_Sms WHERE Guid = @Guid";
        private const String SQL_SMS_PROPERTIES = "ProxyServerIP,ProxyServerPort,CompanyCode,BusinessCode,ApiUrl,message,CreateDate,state,CompleteDate,CreateFrom,RetryTimes,PostTimes";
        /// <summary>
        /// Selects pending messages and failed ones with fewer than 5 retries. The text already
        /// ends in ORDER BY, so it carries no placeholders.
        /// </summary>
        private const String SQL_WHERE_CLAUSE_SMS = "where ( State =0 OR (State = -1 and RetryTimes <5)) order by CreateDate ";
        private const String SQL_GET_LIST_SMS = SQL_GET_SMS_BY_GUID;
        #endregion

        #region DBResultSetProcessor
        /// <summary>
        /// Every listed column except those handled by ToString must be non-NULL, including
        /// CompleteDate, or Convert throws.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            // Columns are read by name, so the query must return every column used below or the
            // DataRow indexer throws.
            SmsModel model = new SmsModel();

            // Text columns go through ToString, so these members never come back as null.
            model.Guid = row["Guid"].ToString();
            model.ProxyServerIP = row["ProxyServerIP"].ToString();
            model.ProxyServerPort = Convert.ToInt32(row["ProxyServerPort"]);
            model.CompanyCode = row["CompanyCode"].ToString();
            model.BusinessCode = row["BusinessCode"].ToString();
            model.ApiUrl = row["ApiUrl"].ToString();
            model.Message = row["Message"].ToString();
            model.CreateDate = Convert.ToDateTime(row["CreateDate"]);
            model.State = Convert.ToInt32(row["State"]);
            model.CompleteDate = Convert.ToDateTime(row["CompleteDate"]);
            model.CreateFrom = row["CreateFrom"].ToString();
            model.RetryTimes = Convert.ToInt32(row["RetryTimes"]);
            model.PostTimes = Convert.ToInt32(row["PostTimes"]);

            return model;
        }
        #endregion

        #region 操作函数实现

        /// <summary>
        /// Returns null when no message has this Guid.
        /// </summary>
        public SmsModel GetSms(String charGuid)
        {
            // The Guid is registered as a condition before the query so the @Guid placeholder in
            // SQL_GET_SMS_BY_GUID has a value.
            DBAccessor.AddCondition("@Guid", charGuid);

            List<SmsModel> data = DBAccessor.Query<SmsModel>(SQL_GET_SMS_BY_GUID, this, 0);

            return data.FirstOrDefault();
        }

        public List<SmsModel> GetSmsTask()
        {
            // Takes no parameters; the fixed statement returns at most ten pending rows, so a
            // backlog larger than ten needs repeated calls.
            return DBAccessor.Query<SmsModel>(SQL_GET_SMS_TASK, this);
        }

        /// <summary>
        /// Throws CAException when qf is null or PageRowCount is below 1. Each supplied filter adds
        /// both SQL text and a named condition, and the end dates here are inclusive.
        /// </summary>
        public DBQueryResult<SmsModel> GetList(String proxyServerIP, int proxyServerPort, String companyCode, String businessCode
                                                , DateTime? beginCreateDate, DateTime? endCreateDate
                                                , int? state, DateTime? beginCompleteDate, DateTime? endCompleteDate
                                                , String createFrom, DBQueryFormat qf)
        {
            if (qf == null || qf.PageRowCount < 1)
            {
                // The check runs before any condition is registered, so a rejected qf leaves
                // DBAccessor untouched.
                throw new CAException("分页查询参数错误！");
            }

            StringBuilder sb = new StringBuilder();
            // Null or empty strings skip their filter, so passing "" is the same as not filtering
            // on that column.
            if (!String.IsNullOrEmpty(proxyServerIP))
            {
                sb.Append(" And ProxyServerIP = @ProxyServerIP");
                DBAccessor.AddCondition("@ProxyServerIP", proxyServerIP);
            }

            // A port of zero or below means no port filter.
            if (proxyServerPort > 0)
            {
                sb.Append(" And ProxyServerPort = @ProxyServerPort");
                DBAccessor.AddCondition("@ProxyServerPort", proxyServerPort);
            }

            if (!String.IsNullOrEmpty(companyCode))
            {
                sb.Append(" And CompanyCode = @CompanyCode");
                DBAccessor.AddCondition("@CompanyCode", companyCode);
            }

            if (!String.IsNullOrEmpty(businessCode))
            {
                sb.Append(" And BusinessCode = @BusinessCode");
                DBAccessor.AddCondition("@BusinessCode", businessCode);
            }

            // Nullable arguments filter only when they have a value; begin and end dates can be
            // given independently, leaving the range open on the other side.
            if (beginCreateDate != null)
            {
                sb.Append(" and CreateDate >= @BeginCreateDate");
                DBAccessor.AddCondition("@BeginCreateDate", beginCreateDate);
            }

            if (endCreateDate != null)
            {
                sb.Append(" and CreateDate <= @EndCreateDate");
                DBAccessor.AddCondition("@EndCreateDate", endCreateDate);
            }

            if (state != null)
            {
                sb.Append(" And State = @State");
                // State 0 is a real filter value here, because null, not zero, means no filter.
                DBAccessor.AddCondition("@State", state);
            }

            if (beginCompleteDate != null)
            {
                sb.Append(" and CompleteDate >= @BeginCompleteDate");
                DBAccessor.AddCondition("@BeginCompleteDate", beginCompleteDate);
            }

            if (endCompleteDate != null)
            {
                sb.Append(" and CompleteDate <= @EndCompleteDate");
                DBAccessor.AddCondition("@EndCompleteDate", endCompleteDate);
            }

            if (!String.IsNullOrEmpty(createFrom))
            {
                sb.Append(" And CreateFrom = @CreateFrom");
                DBAccessor.AddCondition("@CreateFrom", createFrom);
            }

            String where = String.Empty;
            // The WHERE is built only when at least one filter was added, and 1=1 lets every
            // fragment start with And; companyCode "A1" alone gives " WHERE 1=1 And CompanyCode =
            // @CompanyCode".
            if (sb.Length > 0)
            {
                where = " WHERE 1=1" + sb.ToString();
            }

            // Example: PageIndex 3 and PageRowCount 10 give bounds 20 and 30.
            int pageStart = (qf.PageIndex - 1) * qf.PageRowCount;
            int pageEnd = qf.PageIndex * qf.PageRowCount;

            String firstOrderByField = "";
            // An empty sort order is replaced with "ProxyServerIP" on the caller's own qf object,
            // so the change is still visible after the call.
            if (String.IsNullOrEmpty(qf.OrderBy) == true)
            {
                qf.OrderBy = "ProxyServerIP";
            }
            else
            {
                // Each comma-separated entry not picked out as firstOrderByField is appended to
                // qf.OrderBy again, followed by " ASC", so qf.OrderBy grows every time it passes
                // through here.
                String[] orderByList = qf.OrderBy.Split(',');
                for (int i = 0; i < orderByList.Length; ++i)
                {
                    if (string.Equals(orderByList[i].Substring(0, 3), "ProxyServerIP", StringComparison.OrdinalIgnoreCase))
                    {
                        firstOrderByField = orderByList[i];
                        continue;
                    }
                    qf.OrderBy += "," + orderByList[i] + " ASC";
                }
            }
            qf.OrderBy += "," + firstOrderByField;

            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat(SQL_WHERE_CLAUSE_SMS, qf.OrderBy);
            sbSql.Append(String.Format(" {0} ", where));

            // The same SQL text is given as both of QueryList's first two arguments, and rows map
            // through ProcessResultSet.
            return DBAccessor.QueryList<SmsModel>(sbSql.ToString(), sbSql.ToString(), 0, this);
        }

        /// <summary>
        /// Unlike GetList, the end dates here are exclusive ("&lt;").
        /// </summary>
        public List<SmsModel> GetLastDayList(String proxyServerIP, int proxyServerPort, String companyCode, String businessCode
                                                , DateTime? beginCreateDate, DateTime? endCreateDate
                                                , int? state, DateTime? beginCompleteDate, DateTime? endCompleteDate
                                                , String createFrom)
        {

            // Uses the same filter rules as GetList (empty strings, port 0 and null values skip a
            // filter) but takes no paging argument, and Query returns every matching row.
            StringBuilder sb = new StringBuilder();
            if (!String.IsNullOrEmpty(proxyServerIP))
            {
                sb.Append(" AND ProxyServerIP = @ProxyServerIP");
                DBAccessor.AddCondition("@ProxyServerIP", proxyServerIP);
            }

            if (proxyServerPort > 0)
            {
                sb.Append(" And ProxyServerPort = @ProxyServerPort");
                DBAccessor.AddCondition("@ProxyServerPort", proxyServerPort);
            }

            if (!String.IsNullOrEmpty(companyCode))
            {
                sb.Append(" AND CompanyCode = @CompanyCode");
                DBAccessor.AddCondition("@CompanyCode", companyCode);
            }

            if (!String.IsNullOrEmpty(businessCode))
            {
                sb.Append(" AND BusinessCode = @BusinessCode");
                DBAccessor.AddCondition("@BusinessCode", businessCode);
            }

            if (beginCreateDate != null)
            {
                sb.Append(" and CreateDate >= @BeginCreateDate ");
                DBAccessor.AddCondition("@BeginCreateDate", beginCreateDate);
            }

            if (endCreateDate != null)
            {
                sb.Append(" and CreateDate < @EndCreateDate");
                DBAccessor.AddCondition("@EndCreateDate", endCreateDate);
            }

            if (state != null)
            {
                sb.Append(" And State = @State");
                DBAccessor.AddCondition("@State", state);
            }

            if (beginCompleteDate != null)
            {
                sb.Append(" and CompleteDate >= @BeginCompleteDate ");
                DBAccessor.AddCondition("@BeginCompleteDate", beginCompleteDate);
            }

            if (endCompleteDate != null)
            {
                sb.Append(" and CompleteDate < @EndCompleteDate");
                DBAccessor.AddCondition("@EndCompleteDate", endCompleteDate);
            }

            if (!String.IsNullOrEmpty(createFrom))
            {
                sb.Append(" AND createFrom = @createFrom ");
                DBAccessor.AddCondition("@createFrom", createFrom);
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(SQL_WHERE_CLAUSE_SMS);
            sbSql.Append(sb.ToString());

            return DBAccessor.Query<SmsModel>(sbSql.ToString(), this);
        }

        /// <summary>
        /// Parameter indexes follow the order given here, not the column order in SQL_ADD_SMS.
        /// </summary>
        public void AddSms(SmsModel msg)
        {
            // Sizes the parameter set for indexes 0 to 11; each AddParameters call below fills one
            // slot.
            DBAccessor.CreateParameters(12);

            DBAccessor.AddParameters(0, "@Guid", msg.Guid);
            DBAccessor.AddParameters(1, "@ProxyServerIP", msg.ProxyServerIP);
            DBAccessor.AddParameters(2, "@ProxyServerPort", msg.ProxyServerPort);
            DBAccessor.AddParameters(3, "@CompanyCode", msg.CompanyCode);
            DBAccessor.AddParameters(4, "@BusinessCode", msg.BusinessCode);
            DBAccessor.AddParameters(5, "@ApiUrl", msg.ApiUrl);
            DBAccessor.AddParameters(6, "@Message", msg.Message);
            DBAccessor.AddParameters(7, "@CreateDate", msg.CreateDate);
            DBAccessor.AddParameters(8, "@State", msg.State);
            DBAccessor.AddParameters(9, "@CreateFrom", msg.CreateFrom);
            DBAccessor.AddParameters(10, "@RetryTimes", msg.RetryTimes);
            DBAccessor.AddParameters(11, "@PostTimes", msg.PostTimes);


            DBAccessor.ExecuteNonQuery(SQL_ADD_SMS);
            // ClearParameters runs only after ExecuteNonQuery returns normally; an exception from
            // the insert skips it.
            DBAccessor.ClearParameters();
        }

        /// <summary>
        /// Only State, CompleteDate, RetryTimes and PostTimes change, and the row is matched by
        /// Guid.
        /// </summary>
        public void UpdateSms(SmsModel msg)
        {
            // Five slots, with Guid last at index 4 for the WHERE clause.
            DBAccessor.CreateParameters(5);

            DBAccessor.AddParameters(0, "@state", msg.State);
            DBAccessor.AddParameters(1, "@CompleteDate", msg.CompleteDate);
            // RetryTimes goes in under @Retrytimes, spelled as in SQL_UPDATE_SMS.
            DBAccessor.AddParameters(2, "@Retrytimes", msg.RetryTimes);
            DBAccessor.AddParameters(3, "@PostTimes", msg.PostTimes);
            DBAccessor.AddParameters(4, "@Guid", msg.Guid);


            DBAccessor.ExecuteNonQuery(SQL_UPDATE_SMS);
            DBAccessor.ClearParameters();
        }

        public void DelSms(String charGuid)
        {
            // Nothing is returned, so deleting a Guid that has no row completes silently.
            DBAccessor.AddCondition("@Guid", charGuid);
            DBAccessor.ExecuteNonQuery(SQL_DEL_SMS_BY_GUID);
        }
        #endregion
    }
}
