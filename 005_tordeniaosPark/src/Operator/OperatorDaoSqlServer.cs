/*
 * Builds SQL Server queries as text and maps their rows into models for four kinds of operator
 * shift record: sign-in, sign-out, work handover start and handover settlement. It also handles
 * the upload flag on handover rows and replaces the whole operator table. Each reader fills a
 * query template, appends a WHERE clause made by one of the GetWhere overloads and an ORDER BY,
 * then passes the SQL and a private row processor to DBAccessor.Query. The processor turns each
 * DataRow into a model. Money columns are stored as integer hundredths.
 */
using System;
using System.Collections.Generic;
using System.Data;

using tordenia.os.Util;

namespace tordenia.os.Park.Operator
{
    public class OperatorDaoSqlServer : DaoBase, OperatorDao
    {
        #region =============================================
        //上班SQL
        private const string SQL_GET_SIGNIN = "SELECT {0} Park_ID,Terminal_ID,OperNo,OperName,OperCard,Signin_Ls,Signin_Date FROM Sync_Signin";
        private string SqlGetSignIn
        {
            get { return string.Format(SQL_GET_SIGNIN, string.Empty); }
        }
        /// <summary>
        /// Gives "SELECT TOP 1 Park_ID,...". It is always used with SQL_GET_SIGNIN_ORDERBY, so the
        /// single row returned is the one with the latest Signin_Date.
        /// </summary>
        private string SqlGetLastSignIn
        {
            get { return string.Format(SQL_GET_SIGNIN, "TOP 1"); }
        }
        /// <summary>
        /// The leading space is needed because this is appended straight after the WHERE text.
        /// </summary>
        private const string SQL_GET_SIGNIN_ORDERBY = " ORDER BY Signin_Date DESC";
        //下班SQL
        private const string SQL_GET_SIGNOUT = @"
            SELECT {0} Park_ID,Terminal_ID,OperNo,OperName,OperCard,Signin_Ls,SignOut_Date,Leave_Count,Leave_Member_Count,Leave_Temp_Count
                  ,Leave_Payamount_Count,Leave_Arrears_Count,Leave_Free_Count,Should_Pay,Payamount_Pay,Total_Arrive,Arrears_Pay
              FROM Sync_Signout
        ";
        private string SqlGetSignOut
        {
            get { return string.Format(SQL_GET_SIGNOUT, string.Empty); }
        }
        private string SqlGetLastSignOut
        {
            get { return string.Format(SQL_GET_SIGNOUT, "TOP 1"); }
        }
        private const string SQL_GET_SIGNOUT_ORDERBY = " ORDER BY SignOut_Date DESC";
        //交班SQL
        private const string SQL_GET_WORKIN = "SELECT {0} ExchangeWorkID,ExchangeID,OperID,OperName,CardNo,WorkStationNo,WorkDate FROM Park_ExchangeWorkMaster";
        private string SqlGetWorkIn
        {
            get { return string.Format(SQL_GET_WORKIN, string.Empty); }
        }
        private string SqlGetLastWorkIn
        {
            get { return string.Format(SQL_GET_WORKIN, "TOP 1"); }
        }
        private const string SQL_GET_WORKIN_ORDERBY = " ORDER BY WorkDate DESC";
        //点交SQL
        private const string SQL_GET_WORKOUT = @"
            SELECT {0} ExchangeWorkID,ExchangeID,OperID,OperName,CardNo,WorkStationNo,TotalReceivable,TotalRealable,TotalFreeCharge,TotalConsume
                  ,PayAmount,ArrearsAmount,DiscountReality,DiscountParktime,DiscountCharge,DiscountCount,CardPayCharge,CardPayAmount,CarCount,MonthlyCarCount
                  ,TempCarCount,PayCarCount,ArrearsCarCount,FreeCarCount,ExchangeDate,WorkDate
                  ,(select top 1 ControllerNo from Park_Controller c where c.WorkStationNo=Park_ExchangeWorkMaster.WorkStationNo) as ControllerNo
                  ,(select sum(InCardCount) from Park_ExchangeWorkDetail d where d.ExchangeWorkID=Park_ExchangeWorkMaster.ExchangeWorkID) as InCardCount
              FROM Park_ExchangeWorkMaster
        ";
        private string SqlGetWorkOut
        {
            get { return string.Format(SQL_GET_WORKOUT, string.Empty); }
        }
        private string SqlGetLastWorkOut
        {
            get { return string.Format(SQL_GET_WORKOUT, "TOP 1"); }
        }
        /// <summary>
        /// Settlement lists are ordered by ExchangeDate, while handover-start lists are ordered by
        /// WorkDate, even though both read the same table.
        /// </summary>
        private const string SQL_GET_WORKOUT_ORDERBY = " ORDER BY ExchangeDate DESC";
        #endregion

        /// <summary>
        /// Returns every column, so GetOperator hands back whatever schema Pub_Operator has.
        /// </summary>
        private const string SQL_GET_OPERATOR = "select * from pub_operator";

        public OperatorDaoSqlServer() { }
        /// <summary>
        /// Stores the connection string in the DaoBase field. The parameterless constructor leaves
        /// it to the base class.
        /// </summary>
        public OperatorDaoSqlServer(string connectString) { _connectString = connectString; }

        #region===================SignIn相关================
        /// <summary>
        /// The sequence number is written into the SQL as a bare number, with no quotes. For seqNo
        /// 42 the text ends "FROM Sync_Signin WHERE Signin_Ls = 42".
        /// </summary>
        public SignInModel GetSignIn(Int64 seqNo)
        {
            string sql = string.Format("{0} WHERE Signin_Ls = {1}"
                , SqlGetSignIn, seqNo);
            List<SignInModel> resultList = DBAccessor.Query<SignInModel>(sql, new SignInDBResultSetProcessor());
            // A null or empty result gives null, so callers must test for null. If several rows
            // match, the first is returned.
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        /// <summary>
        /// For an operNo of A01 that SqlUtil.GetValue4SqlServer leaves unchanged, the text is
        /// "SELECT TOP 1 ... FROM Sync_Signin WHERE OperNo = 'A01' ORDER BY Signin_Date DESC",
        /// which is the operator's latest sign-in.
        /// </summary>
        public SignInModel GetLastSignInByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperNo = '{1}'{2}"
                , SqlGetLastSignIn, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_SIGNIN_ORDERBY);
            List<SignInModel> resultList = DBAccessor.Query<SignInModel>(sql, new SignInDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public SignInModel GetLastSignInByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE OperCard = '{1}'{2}"
                , SqlGetLastSignIn, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_SIGNIN_ORDERBY);
            List<SignInModel> resultList = DBAccessor.Query<SignInModel>(sql, new SignInDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        /// <summary>
        /// Returns DBAccessor's list unchanged, newest first. Unlike the single-row readers, it
        /// does not turn a null result into anything else.
        /// </summary>
        public List<SignInModel> GetSignInListByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperNo = '{1}'{2}"
                , SqlGetSignIn, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_SIGNIN_ORDERBY);
            return DBAccessor.Query<SignInModel>(sql, new SignInDBResultSetProcessor());
        }

        public List<SignInModel> GetSignInListByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE OperCard = '{1}'{2}"
                , SqlGetSignIn, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_SIGNIN_ORDERBY);
            return DBAccessor.Query<SignInModel>(sql, new SignInDBResultSetProcessor());
        }

        /// <summary>
        /// GetWhere returns string.Empty for a null condition, so a null condition lists the whole
        /// table, newest first.
        /// </summary>
        public List<SignInModel> GetSignInList(SignInConditionModel condition)
        {
            string sql = SqlGetSignIn
                + GetWhere(condition)
                + SQL_GET_SIGNIN_ORDERBY;
            return DBAccessor.Query<SignInModel>(sql, new SignInDBResultSetProcessor());
        }
        #endregion

        #region===================SignOut相关================
        /// <summary>
        /// A sign-out is looked up by the Signin_Ls column, which is its sign-in sequence number,
        /// not a sign-out number of its own.
        /// </summary>
        public SignOutModel GetSignOut(Int64 seqNo)
        {
            string sql = string.Format("{0} WHERE Signin_Ls = {1}"
                , SqlGetSignOut, seqNo);
            List<SignOutModel> resultList = DBAccessor.Query<SignOutModel>(sql,new SignOutDBResultSetProcessor());
            return(resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        /// <summary>
        /// Same pattern as GetLastSignInByOperNo: TOP 1 with SignOut_Date DESC gives the newest
        /// sign-out for the operator, or null.
        /// </summary>
        public SignOutModel GetLastSignOutByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperNo = '{1}'{2}"
                , SqlGetLastSignOut, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_SIGNOUT_ORDERBY);
            List<SignOutModel> resultList = DBAccessor.Query<SignOutModel>(sql, new SignOutDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public SignOutModel GetLastSignOutByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE OperCard = '{1}'{2}"
                , SqlGetLastSignOut, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_SIGNOUT_ORDERBY);
            List<SignOutModel> resultList = DBAccessor.Query<SignOutModel>(sql, new SignOutDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public List<SignOutModel> GetSignOutListByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperNo = '{1}'{2}"
                , SqlGetSignOut, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_SIGNOUT_ORDERBY);
            return DBAccessor.Query<SignOutModel>(sql,new SignOutDBResultSetProcessor());
        }

        public List<SignOutModel> GetSignOutListByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE OperCard = '{1}'{2}"
                , SqlGetSignOut, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_SIGNOUT_ORDERBY);
            return DBAccessor.Query<SignOutModel>(sql, new SignOutDBResultSetProcessor());
        }

        /// <summary>
        /// Filters come from the SignOutConditionModel overload of GetWhere, which can also filter
        /// on arrears.
        /// </summary>
        public List<SignOutModel> GetSignOutList(SignOutConditionModel condition)
        {
            string sql = SqlGetSignOut
                + GetWhere(condition)
                + SQL_GET_SIGNOUT_ORDERBY;
            return DBAccessor.Query<SignOutModel>(sql, new SignOutDBResultSetProcessor());
        }
        #endregion

        #region===================WorkIn相关================
        /// <summary>
        /// The sequence number here is matched against ExchangeWorkID, the key of
        /// Park_ExchangeWorkMaster.
        /// </summary>
        public WorkInModel GetWorkIn(Int64 seqNo)
        {
            string sql = string.Format("{0} WHERE ExchangeWorkID = {1}"
                , SqlGetWorkIn, seqNo);
            List<WorkInModel> resultList = DBAccessor.Query<WorkInModel>(sql, new WorkInDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        /// <summary>
        /// The operator number is compared with the OperID column in quotes. SQL Server converts
        /// the text when OperID is numeric.
        /// </summary>
        public WorkInModel GetLastWorkInByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperID = '{1}'{2}"
                , SqlGetLastWorkIn, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_WORKIN_ORDERBY);
            List<WorkInModel> resultList = DBAccessor.Query<WorkInModel>(sql, new WorkInDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public WorkInModel GetLastWorkInByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE CardNo = '{1}'{2}"
                , SqlGetLastWorkIn, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_WORKIN_ORDERBY);
            List<WorkInModel> resultList = DBAccessor.Query<WorkInModel>(sql, new WorkInDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public List<WorkInModel> GetWorkInListByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperID = '{1}'{2}"
                , SqlGetWorkIn, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_WORKIN_ORDERBY);
            return DBAccessor.Query<WorkInModel>(sql, new WorkInDBResultSetProcessor());
        }

        public List<WorkInModel> GetWorkInListByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE CardNo = '{1}'{2}"
                , SqlGetWorkIn, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_WORKIN_ORDERBY);
            return DBAccessor.Query<WorkInModel>(sql, new WorkInDBResultSetProcessor());
        }

        /// <summary>
        /// Handover-start rows have no upload filter, so this lists marked and unmarked rows alike.
        /// </summary>
        public List<WorkInModel> GetWorkInList(WorkInConditionModel condition)
        {
            string sql = SqlGetWorkIn
                + GetWhere(condition)
                + SQL_GET_WORKIN_ORDERBY;
            return DBAccessor.Query<WorkInModel>(sql,new WorkInDBResultSetProcessor());
        }
        #endregion

        #region========================WorkOut相关================
        /// <summary>
        /// Reads one settlement by ExchangeWorkID using the full SQL_GET_WORKOUT column list. It
        /// returns null when nothing matches.
        /// </summary>
        public WorkOutModel GetWorkOut(Int64 seqNo)
        {
            WorkOutConditionModel condition = new WorkOutConditionModel();
            condition.SeqNo = seqNo;
            string sql = string.Format("{0} WHERE ExchangeWorkID = {1}"
                , SqlGetWorkOut, seqNo);
            List<WorkOutModel> resultList = DBAccessor.Query<WorkOutModel>(sql ,new WorkOutDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        /// <summary>
        /// Returns the newest settlement, by ExchangeDate, for the given OperID, or null.
        /// </summary>
        public WorkOutModel GetLastWorkOutByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperID = '{1}'{2}"
                , SqlGetLastWorkOut, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_WORKOUT_ORDERBY);
            List<WorkOutModel> resultList = DBAccessor.Query<WorkOutModel>(sql, new WorkOutDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public WorkOutModel GetLastWorkOutByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE CardNo = '{1}'{2}"
                , SqlGetLastWorkOut, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_WORKOUT_ORDERBY);
            List<WorkOutModel> resultList = DBAccessor.Query<WorkOutModel>(sql, new WorkOutDBResultSetProcessor());
            return (resultList == null || resultList.Count == 0) ? null : resultList[0];
        }

        public List<WorkOutModel> GetWorkOutListByOperNo(string operNo)
        {
            string sql = string.Format("{0} WHERE OperID = '{1}'{2}"
                , SqlGetWorkOut, SqlUtil.GetValue4SqlServer(operNo), SQL_GET_WORKOUT_ORDERBY);
            return DBAccessor.Query<WorkOutModel>(sql ,new WorkOutDBResultSetProcessor());
        }

        public List<WorkOutModel> GetWorkOutListByCardNo(string cardNo)
        {
            string sql = string.Format("{0} WHERE CardNo = '{1}'{2}"
                , SqlGetWorkOut, SqlUtil.GetValue4SqlServer(cardNo), SQL_GET_WORKOUT_ORDERBY);
            return DBAccessor.Query<WorkOutModel>(sql ,new WorkOutDBResultSetProcessor());
        }

        /// <summary>
        /// Uses the WorkOutConditionModel overload of GetWhere, which filters on ExchangeDate and
        /// ArrearsAmount.
        /// </summary>
        public List<WorkOutModel> GetWorkOutList(WorkOutConditionModel condition)
        {
            string sql = SqlGetWorkOut
                + GetWhere(condition)
                + SQL_GET_WORKOUT_ORDERBY;
            return DBAccessor.Query<WorkOutModel>(sql, new WorkOutDBResultSetProcessor());
        }

        /// <summary>
        /// Lists settlements whose UploadStatus is NULL or 0, which are the rows UpdateStatus has
        /// not yet set to 1. The query joins per-exchange sums of InCardCount and OutCardCount from
        /// Park_ExchangeWorkDetail. Because of the left join, a master row without detail rows
        /// still appears, with NULL counts. The order of rows is not fixed, since the query has no
        /// ORDER BY.
        /// </summary>
        public List<WorkOutModel> GetWorkOutList(int maxCount)
        {
            string sql = @"
select {0} t1.*,(select top 1 ControllerNo from Park_Controller where t1.WorkStationNo=WorkStationNo) as ControllerNo
 ,t2.incount as InCardCount,t2.outcount as OutCardCount from Park_ExchangeWorkMaster t1
left join (select ExchangeWorkID, sum(InCardCount) as incount, sum(OutCardCount) as outcount 
	from Park_ExchangeWorkDetail 
	group by ExchangeWorkID) t2 on t1.ExchangeWorkID=t2.ExchangeWorkID
where t1.UploadStatus is null or t1.UploadStatus=0";
            // Only 0 means "no limit". Any other value is written in as TOP n, so 20 gives "select
            // top 20 t1.*,...".
            if (maxCount == 0)
            {
                sql = string.Format(sql,"");
            }
            else
            {
                sql = string.Format(sql, "top " + maxCount);
            }
            return DBAccessor.Query<WorkOutModel>(sql, new WorkOutDBResultSetProcessor());
        }

        //更新交班主表上传的状态码
        public bool UpdateStatus(List<int> workIds)
        {
            // A null or empty list returns false without touching the database, which also keeps
            // the IN list from being empty.
            if (workIds == null || workIds.Count == 0) return false;
            // For ids 3, 7 and 9, string.Join gives "in (3,7,9)". The result is true when at least
            // one row was updated. Updated rows drop out of the next GetWorkOutList and
            // GetHandOver results.
            string sql = string.Format("update Park_ExchangeWorkMaster set UploadStatus=1 where ExchangeWorkID in ({0})", string.Join(",", workIds));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// This is the single-row form of UpdateStatus. It returns false when no row has that
        /// ExchangeWorkID.
        /// </summary>
        public bool UpdateHandOverStatus(int exchangeWorkId)
        {
            string sql = string.Format("update Park_ExchangeWorkMaster set UploadStatus=1 where ExchangeWorkID = {0}", exchangeWorkId);
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// Lists unmarked handovers with the operator's name. The inner join drops any handover
        /// whose OperID has no row in Pub_Operator. A maxCount of 0 means no limit, and any other
        /// value becomes TOP n.
        /// </summary>
        public List<HandOverModel> GetHandOver(int maxCount)
        {
            string sql = @"select {0} a.ExchangeWorkId,a.ExchangeDate,b.OperName from Park_ExchangeWorkMaster a 
                            inner join Pub_Operator b on a.OperID = b.OperID
                            where a.UploadStatus is null or a.UploadStatus=0";
            if (maxCount == 0) sql = string.Format(sql,"");
            else sql = string.Format(sql, "TOP " + maxCount);
            return DBAccessor.Query<HandOverModel>(sql, new HandOverDBResultSetProcessor());
        }

        /// <summary>
        /// Maps the three columns selected by GetHandOver. A NULL column leaves the model's default
        /// value.
        /// </summary>
        private class HandOverDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                // Conversion errors propagate unchanged to the caller of DBAccessor.Query.
                HandOverModel resultModel = new HandOverModel();
                try
                {
                    if (DBNull.Value != row["ExchangeDate"])
                    {
                        resultModel.ExchangeDate = Convert.ToDateTime(row["ExchangeDate"]);
                    }
                    if (DBNull.Value != row["OperName"])
                    {
                        resultModel.OperName = row["OperName"].ToString();
                    }
                    if (DBNull.Value != row["ExchangeWorkId"])
                    {
                        resultModel.ExchangeWorkId = Convert.ToInt32(row["ExchangeWorkId"]);
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }            
                return resultModel;
            }
        }

        #endregion

        #region 取得Operator
        /// <summary>
        /// 取得Operator
        /// </summary>
        public DataTable GetOperator()
        {
            // Returns null for a missing result and for a table with no rows, never an empty
            // DataTable. Callers must therefore check for null.
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, SQL_GET_OPERATOR);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }
        #endregion

        #region 設定作業員
        /// <summary>
        /// 設定作業員
        /// </summary>
        public void SetOperator(DataTable dt)
        {
            // A null or empty table returns before the transaction starts, so an empty input never
            // clears Pub_Operator.
            if (dt == null || dt.Rows.Count == 0) return;

            try
            {
                // The delete and all inserts run in one transaction, so a failure part-way leaves
                // the earlier operator rows in place after rollback.
                DBAccessor.BeginTransaction();

                // Every existing operator is removed first. The table then holds exactly the rows
                // of dt.
                string strDelSql = @"delete from Pub_Operator";
                DBAccessor.ExecuteNonQuery(strDelSql);

                // The IDENTITY_INSERT statements run with each insert, so the supplied column
                // values, including the identity column's, are stored as given. The template has
                // twenty quoted placeholders, {0} to {19}, matching the twenty array entries below
                // in column order.
                string strInsSql = @"
                      set IDENTITY_INSERT [Pub_Operator] off
                      set IDENTITY_INSERT [Pub_Operator] on
                      INSERT INTO [Pub_Operator]
                           ([UserNo],[OperNo],[OperID],[OperName],[Psw]
		                   ,[Status] ,[LoginRoleID]
		                   ,[OperDateTime],[LangID]
                           ,[LoginMode]
		                   ,[Remark] ,[COperID]
                           ,[CDateTime],[LMOperID]
                           ,[LMDateTime],[CardID]
                           ,[LoginCount],[LastLoginTime],[LastLoginIP]
                           ,[TaxOperNo])
                     VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}',
			                '{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}')
                ";

                string strTmpSql;
                foreach (DataRow row in dt.Rows)
                {
                    // OperID is converted with Convert.ToInt32, unlike the other columns. A
                    // non-numeric or DBNull value throws, which sends control to the rollback
                    // below. The other columns go through Convert.ToString, which turns DBNull
                    // into an empty string, so NULL source values are stored as ''.
                    strTmpSql = string.Format(strInsSql, new object[] 
                        {
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["UserNo"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["OperNo"])),
                            Convert.ToInt32(row["OperID"]),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["OperName"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["Psw"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["Status"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LoginRoleID"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["OperDateTime"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LangID"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LoginMode"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["Remark"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["COperID"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["CDateTime"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LMOperID"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LMDateTime"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["CardID"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LoginCount"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LastLoginTime"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["LastLoginIP"])),
                            SqlUtil.GetValue4SqlServer(Convert.ToString(row["TaxOperNo"]))
                        });
                    DBAccessor.ExecuteNonQuery(strTmpSql);
                }

                // Commit runs only after every row has been inserted.
                DBAccessor.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Any failure in the delete, the formatting or an insert undoes the whole
                // replacement, and the exception is rethrown to the caller.
                DBAccessor.RollbackTransaction();
                throw;
            }
        }
        #endregion

        #region===================Helper================
        /// <summary>
        /// Starting with " WHERE 1=1" lets each filter be appended with " AND" whatever combination
        /// is set. This overload needs a non-null condition. The typed overloads check for null
        /// before calling it.
        /// </summary>
        private string GetWhere(SignInBase condition)
        {
            string where = " WHERE 1=1";
            // Only positive sequence numbers filter, so 0 or a negative value means "any".
            if (condition.SeqNo > 0)
                where += string.Format(" AND Signin_Ls = {0}", condition.SeqNo);
            if (!string.IsNullOrEmpty(condition.TerminalID))
                where += string.Format(" AND Terminal_ID = '{0}'",SqlUtil.GetValue4SqlServer(condition.TerminalID));
            if (!string.IsNullOrEmpty(condition.OperNo))
                where += string.Format(" AND OperNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.OperNo));
            // The name is a substring match: "Li" becomes "OperName like '%Li%'". The other text
            // fields are exact matches.
            if (!string.IsNullOrEmpty(condition.OperName))
                where += string.Format(" AND OperName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.OperName));
            if (!string.IsNullOrEmpty(condition.CardNo))
                where += string.Format(" AND OperCard = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            return where;
        }

        /// <summary>
        /// Maps a Sync_Signin row. OperatorUtil.GetSignInBase is handed the row first, then the
        /// sign-in-specific fields are set.
        /// </summary>
        private class SignInDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                SignInModel resultModel = new SignInModel();

                OperatorUtil.GetSignInBase(row, resultModel);

                // Convert.ToString turns a NULL Park_ID into an empty string, not null.
                resultModel.ParkID = Convert.ToString(row["Park_ID"]);

                if (DBNull.Value != row["Signin_Date"])
                {
                    // Signin_Date is held as text. It is trimmed and parsed with
                    // DateUtil.FromLongText, the counterpart of the DateUtil.ToLongText used when
                    // filtering on this column.
                    resultModel.SignInDate = DateUtil.FromLongText(Convert.ToString(row["Signin_Date"]).Trim());
                }
                return resultModel;
            }
        }
        /// <summary>
        /// Maps a Sync_Signout row into SignOutModel. Counts are read as integers, and money
        /// columns are scaled to hundredths.
        /// </summary>
        private class SignOutDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                SignOutModel resultModel = new SignOutModel();

                OperatorUtil.GetSignInBase(row, resultModel);

                resultModel.ParkID = Convert.ToString(row["Park_ID"]);

                // SignOut_Date is also text and is parsed the same way as Signin_Date.
                if (DBNull.Value != row["SignOut_Date"])
                {
                    resultModel.SignOutDate = DateUtil.FromLongText(Convert.ToString(row["SignOut_Date"]).Trim());
                }
                if (DBNull.Value != row["Leave_Count"])
                {
                    resultModel.CarCount = Convert.ToInt32(row["Leave_Count"]);
                }
                if (DBNull.Value != row["Leave_Member_Count"])
                {
                    resultModel.MonthlyCarCount = Convert.ToInt32(row["Leave_Member_Count"]);
                }
                if (DBNull.Value != row["Leave_Temp_Count"])
                {
                    resultModel.TempCarCount = Convert.ToInt32(row["Leave_Temp_Count"]);
                }
                if (DBNull.Value != row["Leave_Payamount_Count"])
                {
                    resultModel.PayCarCount = Convert.ToInt32(row["Leave_Payamount_Count"]);
                }
                if (DBNull.Value != row["Leave_Arrears_Count"])
                {
                    resultModel.ArrearsCarCount = Convert.ToInt32(row["Leave_Arrears_Count"]);
                }
                if (DBNull.Value != row["Leave_Free_Count"])
                {
                    resultModel.FreeCarCount = Convert.ToInt32(row["Leave_Free_Count"]);
                }
                // Money is scaled by 100 and rounded by Convert.ToInt32, so a Should_Pay of 12.50
                // becomes 1250 and 0.005 becomes 0 under banker's rounding. A value above about 21
                // million throws OverflowException.
                if (DBNull.Value != row["Should_Pay"])
                {
                    resultModel.ReceivableAmount = Convert.ToInt32(Convert.ToDecimal(row["Should_Pay"]) * 100);
                }
                if (DBNull.Value != row["Payamount_Pay"])
                {
                    resultModel.PayAmount = Convert.ToInt32(Convert.ToDecimal(row["Payamount_Pay"]) * 100);
                }
                if (DBNull.Value != row["Total_Arrive"])
                {
                    resultModel.RealAmount = Convert.ToInt32(Convert.ToDecimal(row["Total_Arrive"]) * 100);
                }
                if (DBNull.Value != row["Arrears_Pay"])
                {
                    resultModel.ArrearsAmount = Convert.ToInt32(Convert.ToDecimal(row["Arrears_Pay"]) * 100);
                }
                return resultModel;
            }
        }
        /// <summary>
        /// A null condition gives string.Empty, so the query has no WHERE clause at all. Date
        /// filters are appended after the common filters.
        /// </summary>
        private string GetWhere(SignInConditionModel condition)
        {
            if (condition == null) 
                return string.Empty;

            string where = GetWhere((SignInBase)condition);
            // SyncTime is a strict lower bound, so only rows dated after the last sync time match.
            // The comparison is between text values in the layout DateUtil.ToLongText writes.
            if (!DateUtil.IsEmpty(condition.SyncTime))
                where += string.Format(" AND Signin_Date > '{0}'", DateUtil.ToLongText(condition.SyncTime));
            if (!DateUtil.IsEmpty(condition.SignInDateStart))
                where += string.Format(" AND Signin_Date >= '{0}'", DateUtil.ToLongText(condition.SignInDateStart));
            if (!DateUtil.IsEmpty(condition.SignInDateEnd))
                where += string.Format(" AND Signin_Date <= '{0}'", DateUtil.ToLongText(condition.SignInDateEnd));
            return where;
        }
        private string GetWhere(SignOutConditionModel condition)
        {
            if (condition == null) 
                return string.Empty;

            string where = GetWhere((SignInBase)condition);
            if (!DateUtil.IsEmpty(condition.SyncTime))
                where += string.Format(" AND SignOut_Date > '{0}'", DateUtil.ToLongText(condition.SyncTime));
            if (!DateUtil.IsEmpty(condition.SignOutDateStart))
                where += string.Format(" AND SignOut_Date >= '{0}'", DateUtil.ToLongText(condition.SignOutDateStart));
            if (!DateUtil.IsEmpty(condition.SignOutDateEnd))
                where += string.Format(" AND SignOut_Date <= '{0}'", DateUtil.ToLongText(condition.SignOutDateEnd));
            // HasArrears has three states. Null adds nothing, true keeps Arrears_Pay > 0, and
            // false keeps 0 or NULL, so rows without an arrears value count as having none.
            if (condition.HasArrears.HasValue && condition.HasArrears.Value)
                where += " AND Arrears_Pay > 0";
            else if (condition.HasArrears.HasValue && !condition.HasArrears.Value)
                where += " AND (Arrears_Pay = 0 OR Arrears_Pay IS NULL)";
            return where;
        }
        /// <summary>
        /// Same scheme as the sign-in helper but on handover columns. OperNo is compared with the
        /// OperID column, and OperName is matched as a substring.
        /// </summary>
        private string GetWhere(WorkInBase condition)
        {
            string where = " WHERE 1=1";
            if (condition.SeqNo > 0)
                where += string.Format(" AND ExchangeWorkID = {0}", condition.SeqNo);
            if (!string.IsNullOrEmpty(condition.WorkStationNo))
                where += string.Format(" AND WorkStationNo = '{0}'",SqlUtil.GetValue4SqlServer(condition.WorkStationNo));
            if (!string.IsNullOrEmpty(condition.ExchangeID))
                where += string.Format(" AND ExchangeID = '{0}'", SqlUtil.GetValue4SqlServer(condition.ExchangeID));
            if (!string.IsNullOrEmpty(condition.OperNo))
                where += string.Format(" AND OperID = '{0}'", SqlUtil.GetValue4SqlServer(condition.OperNo));
            if (!string.IsNullOrEmpty(condition.OperName))
                where += string.Format(" AND OperName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.OperName));
            if (!string.IsNullOrEmpty(condition.CardNo))
                where += string.Format(" AND CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            return where;
        }

        /// <summary>
        /// Maps a handover-start row. The selected columns include no park, so ParkID is taken from
        /// Config.ParkID for every row.
        /// </summary>
        private class WorkInDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                WorkInModel resultModel = new WorkInModel();

                OperatorUtil.GetSignInBase(row, resultModel);
                resultModel.ParkID = Config.ParkID;
                if (DBNull.Value != row["WorkDate"])
                {
                    // WorkDate is a real date column, read with Convert.ToDateTime rather than
                    // parsed from text. It is stored as the model's SignInDate.
                    resultModel.SignInDate =Convert.ToDateTime(row["WorkDate"]);
                }
                return resultModel;
            }
        }
        /// <summary>
        /// A null condition returns string.Empty. Otherwise the WorkInBase filters come first, then
        /// the WorkDate bounds.
        /// </summary>
        private string GetWhere(WorkInConditionModel condition)
        {
            if (condition == null) 
                return string.Empty;

            string where = GetWhere((WorkInBase)condition);
            if (!DateUtil.IsEmpty(condition.SyncTime))
                where += string.Format(" AND CONVERT(varchar,WorkDate,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            if (!DateUtil.IsEmpty(condition.SignInDateStart))
                where += string.Format(" AND CONVERT(varchar,WorkDate,120) >= '{0}'", DateUtil.Format(condition.SignInDateStart));
            if (!DateUtil.IsEmpty(condition.SignInDateEnd))
                where += string.Format(" AND CONVERT(varchar,WorkDate,120) <= '{0}'", DateUtil.Format(condition.SignInDateEnd));
            return where;
        }

        /// <summary>
        /// Maps a settlement row from either SQL_GET_WORKOUT or the GetWorkOutList query. Both
        /// provide every column read here, including ControllerNo, InCardCount and OperId.
        /// </summary>
        private class WorkOutDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                WorkOutModel resultModel = new WorkOutModel();
                try
                {
                    OperatorUtil.GetSignInBase(row, resultModel);
                    // ParkID comes from configuration here as well, and ExchangeDate becomes the
                    // model's SignOutDate.
                    resultModel.ParkID = Config.ParkID;
                    if (DBNull.Value != row["ExchangeDate"])
                    {
                        resultModel.SignOutDate = Convert.ToDateTime(row["ExchangeDate"]);
                    }
                   
                    if (DBNull.Value != row["CarCount"])
                    {
                        resultModel.CarCount = Convert.ToInt32(row["CarCount"]);
                    }
                    if (DBNull.Value != row["MonthlyCarCount"])
                    {
                        resultModel.MonthlyCarCount = Convert.ToInt32(row["MonthlyCarCount"]);
                    }
                    if (DBNull.Value != row["TempCarCount"])
                    {
                        resultModel.TempCarCount = Convert.ToInt32(row["TempCarCount"]);
                    }
                    if (DBNull.Value != row["PayCarCount"])
                    {
                        resultModel.PayCarCount = Convert.ToInt32(row["PayCarCount"]);
                    }
                    if (DBNull.Value != row["ArrearsCarCount"])
                    {
                        resultModel.ArrearsCarCount = Convert.ToInt32(row["ArrearsCarCount"]);
                    }
                    if (DBNull.Value != row["FreeCarCount"])
                    {
                        resultModel.FreeCarCount = Convert.ToInt32(row["FreeCarCount"]);
                    }
                    if (DBNull.Value != row["TotalReceivable"])
                    {
                        // Each money total is scaled to hundredths and rounded, as in the sign-out
                        // mapping, so 8.25 becomes 825.
                        resultModel.ReceivableAmount = Convert.ToInt32(Convert.ToDecimal(row["TotalReceivable"]) * 100);
                    }
                    if (DBNull.Value != row["PayAmount"])
                    {
                        resultModel.PayAmount = Convert.ToInt32(Convert.ToDecimal(row["PayAmount"]) * 100);
                    }
                    if (DBNull.Value != row["TotalRealable"])
                    {
                        resultModel.RealAmount = Convert.ToInt32(Convert.ToDecimal(row["TotalRealable"]) * 100);
                    }
                    if (DBNull.Value != row["ArrearsAmount"])
                    {
                        resultModel.ArrearsAmount = Convert.ToInt32(Convert.ToDecimal(row["ArrearsAmount"]) * 100);
                    }
                    if (DBNull.Value != row["TotalFreeCharge"])
                    {
                        resultModel.FreeAmount = Convert.ToInt32(Convert.ToDecimal(row["TotalFreeCharge"]) * 100);
                    }
                    if (DBNull.Value != row["TotalConsume"])
                    {
                        resultModel.ConsumeAmount = Convert.ToInt32(Convert.ToDecimal(row["TotalConsume"]) * 100);
                    }
                    if (DBNull.Value != row["DiscountReality"])
                    {
                        resultModel.DiscountReality = Convert.ToInt32(Convert.ToDecimal(row["DiscountReality"]) * 100);
                    }
                    if (DBNull.Value != row["DiscountParktime"])
                    {
                        // DiscountParktime is converted without the ×100 scaling applied to the
                        // money columns beside it.
                        resultModel.DiscountParktime = Convert.ToInt32(row["DiscountParktime"]);
                    }
                    if (DBNull.Value != row["DiscountCharge"])
                    {
                        resultModel.DiscountAmount = Convert.ToInt32(Convert.ToDecimal(row["DiscountCharge"]) * 100);
                    }
                    if (DBNull.Value != row["DiscountCount"])
                    {
                        resultModel.DiscountCount = Convert.ToInt32(row["DiscountCount"]);
                    }
                    if (DBNull.Value != row["CardPayCharge"])
                    {
                        resultModel.CardReceivableAmount = Convert.ToInt32(Convert.ToDecimal(row["CardPayCharge"]) * 100);
                    }
                    if (DBNull.Value != row["CardPayAmount"])
                    {
                        resultModel.CardRealAmount = Convert.ToInt32(Convert.ToDecimal(row["CardPayAmount"]) * 100);
                    }
                    if (DBNull.Value != row["ControllerNo"])
                    {
                        // ControllerNo is NULL when no Park_Controller row has this WorkStationNo,
                        // and the model keeps its default then.
                        resultModel.ControllerNo = Convert.ToString(row["ControllerNo"]);
                    }
                    if (DBNull.Value != row["WorkDate"])
                    {
                        resultModel.WorkDate = Convert.ToDateTime(row["WorkDate"]);
                    }
                    if (DBNull.Value != row["InCardCount"])
                    {
                        resultModel.InCardCount =  Convert.ToInt32(row["InCardCount"]);
                    }
                    if (DBNull.Value != row["ExchangeWorkID"])
                    {
                        resultModel.ExchangeWorkID = Convert.ToInt32(row["ExchangeWorkID"]);
                    }
                    // The select lists spell the column OperID. DataRow lookup by name is
                    // case-insensitive when only one column matches, so "OperId" finds it.
                    if (DBNull.Value != row["OperId"])
                    {
                        resultModel.OperId = Convert.ToInt32(row["OperId"]);
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }            
                return resultModel;
            }
        }
        /// <summary>
        /// This overload is the same as the WorkInConditionModel one, but its date bounds use
        /// ExchangeDate and it adds an ArrearsAmount filter.
        /// </summary>
        private string GetWhere(WorkOutConditionModel condition)
        {
            if (condition == null)
                return string.Empty;

            string where = GetWhere((WorkInBase)condition);
            if (!DateUtil.IsEmpty(condition.SyncTime))
                where += string.Format(" AND CONVERT(varchar,ExchangeDate,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            if (!DateUtil.IsEmpty(condition.SignOutDateStart))
                where += string.Format(" AND CONVERT(varchar,ExchangeDate,120) >= '{0}'", DateUtil.Format(condition.SignOutDateStart));
            if (!DateUtil.IsEmpty(condition.SignOutDateEnd))
                where += string.Format(" AND CONVERT(varchar,ExchangeDate,120) <= '{0}'", DateUtil.Format(condition.SignOutDateEnd));
            // Null HasArrears adds nothing. True requires ArrearsAmount > 0, and false accepts 0
            // or NULL.
            if (condition.HasArrears.HasValue && condition.HasArrears.Value)
                where += " AND ArrearsAmount > 0";
            else if (condition.HasArrears.HasValue && !condition.HasArrears.Value)
                where += " AND (ArrearsAmount = 0 OR ArrearsAmount IS NULL)";
            return where;
        }
        #endregion
    }
}
