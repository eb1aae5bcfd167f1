/*
 * Reads and writes the SMS observation tables on SQL Server by building SQL text with string
 * formatting and handing it to DBAccessor. Send records go into Cat_SmsObserve, with a copy in
 * Cat_SmsObserveHistory. Per-IP tallies and a status flag live in Cat_SmsObserveTotal. Lock events
 * go into Cat_SmsObserveLockSingle and Cat_SmsObserveLockAll. The list methods share one shape: an
 * optional WHERE built from a condition model, a COUNT query over the same filter, and a
 * ROW_NUMBER wrapper around the base SELECT, with a nested processor class turning each DataRow
 * into a model. The check, count, delete and reset methods each run one statement or batch through
 * ExecuteScalar or ExecuteNonQuery.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.CATone.Sms
{
    public partial class SmsDaoSqlServer : DaoBase, SmsDao, DBResultSetProcessor
    {
        /// <summary>
        /// Base column list for send records; the list query appends its WHERE right after this
        /// text, so every filter there has to use the alias a.
        /// </summary>
        protected const string SQL_GET = @"
                SELECT a.AutoID,AreaID,a.IPAddress,a.SessionID,a.Mobile,a.SmsType,a.SmsContent,a.SmsTime
                  FROM Cat_SmsObserve a";
        /// <summary>
        /// Outer SELECT put in front of "FROM (SQL_GET + WHERE)"; it names columns without the
        /// alias because it reads the derived table, and RowNum numbers rows with the newest
        /// SmsTime first, using IP, session and mobile as tie-breakers.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY SmsTime DESC,IPAddress,SessionID,Mobile)) AS RowNum,AutoID,AreaID,IPAddress,SessionID,Mobile,SmsType,SmsContent,SmsTime";

        /// <summary>
        /// Per-IP tally columns; the single-row lookup in GetSmsObserveTotal also appends its own
        /// WHERE to this text.
        /// </summary>
        protected const string SQL_GET_TOTAL = @"
                SELECT a.IPAddress,a.CurrSmsCount,a.LastSmsTime,a.Status,a.HistorySmsCount,a.LastLockTime,a.UpdateTime
                  FROM Cat_SmsObserveTotal a";
        /// <summary>
        /// RowNum puts higher Status first, then the most recently updated, then the larger
        /// CurrSmsCount, with IP as the last tie-breaker.
        /// </summary>
        private const string SQL_GET_TOTAL_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY Status DESC,UpdateTime DESC,CurrSmsCount DESC,IPAddress)) AS RowNum,IPAddress,CurrSmsCount,LastSmsTime,Status,HistorySmsCount,LastLockTime,UpdateTime";

        /// <summary>
        /// The LEFT JOIN keeps lock rows whose UserID has no Cat_User match; UserName then comes
        /// back as DBNull, and the processor skips it.
        /// </summary>
        protected const string SQL_GET_LOCKSINGLE = @"
                SELECT a.AutoID,a.IPAddress,a.ObserveInterval,a.SmsCount,a.LastSmsTime,a.Status,a.CreateTime,a.UserID
                       ,b.UserName
                  FROM Cat_SmsObserveLockSingle a
             LEFT JOIN Cat_User b
                    ON a.UserID=b.UserID";
        /// <summary>
        /// Numbered by higher Status, newest CreateTime, larger SmsCount, then IP.
        /// </summary>
        private const string SQL_GET_LOCKSINGLE_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY Status DESC,CreateTime DESC,SmsCount DESC,IPAddress)) AS RowNum,AutoID,IPAddress,ObserveInterval,SmsCount,LastSmsTime,Status,CreateTime,UserID,UserName";

        /// <summary>
        /// Same join shape as the single-IP lock query, but these rows carry no IP column.
        /// </summary>
        protected const string SQL_GET_LOCKALL = @"
                SELECT a.AutoID,a.ObserveInterval,a.SmsCount,a.LastSmsTime,a.Status,a.CreateTime,a.UserID
                       ,b.UserName
                  FROM Cat_SmsObserveLockAll a
             LEFT JOIN Cat_User b
                    ON a.UserID=b.UserID";
        /// <summary>
        /// RowNum orders the newest CreateTime first, then the higher Status.
        /// </summary>
        private const string SQL_GET_LOCKALL_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY CreateTime DESC,Status DESC)) AS RowNum,AutoID,ObserveInterval,SmsCount,LastSmsTime,Status,CreateTime,UserID,UserName";

#region DBResultSetProcessor 成员
        #endregion
        #region SmsDao 成员
        /// <summary>
        /// Builds a count query and a numbered data query from the same filter, and passes both,
        /// together with queryFormat, to DBAccessor.QueryWithFormat.
        /// </summary>
        public DBQueryResult<SmsObserveModel> GetSmsObserveList(SmsObserveModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder where = new StringBuilder();
            // A null condition leaves the WHERE empty, so both the count and the data query cover
            // every row.
            if (condition != null)
            {
                where.Append(" WHERE 1=1");
                // A negative AreaID means no area filter, so a caller can pass -1 to get every
                // area; 0 and up filter exactly.
                if (condition.AreaID >= 0)
                {
                    where.Append(" AND a.AreaID=").Append(condition.AreaID).Append("");
                }
                // Same rule as AreaID: a negative SmsType skips the filter.
                if (condition.SmsType >= 0)
                {
                    where.Append(" AND a.SmsType=").Append(condition.SmsType).Append("");
                }
                // A null or empty IP or mobile skips its filter; when given, each matches exactly
                // with =, not as a pattern.
                if (!string.IsNullOrEmpty(condition.IPAddress))
                {
                    where.Append(" AND a.IPAddress='").Append(GetFieldValueSql(condition.IPAddress)).Append("'");
                }
                if (!string.IsNullOrEmpty(condition.Mobile))
                {
                    where.Append(" AND a.Mobile='").Append(GetFieldValueSql(condition.Mobile)).Append("'");
                }
                // Both time bounds are inclusive and either can be set alone; the DateTime text
                // from GetFieldValueSql goes in without the quotes that surround the string
                // fields.
                if (condition.SmsTimeStart != null)
                {
                    where.Append(string.Format(" AND a.SmsTime>={0}", GetFieldValueSql(condition.SmsTimeStart.Value)));
                }
                if (condition.SmsTimeEnd != null)
                {
                    where.Append(string.Format(" AND a.SmsTime<={0}", GetFieldValueSql(condition.SmsTimeEnd.Value)));
                }
            }
            // The count uses the same WHERE against the same alias a, so its total matches the
            // rows that the data query numbers.
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SmsObserve a {0}", where.ToString());

            // The WHERE sits inside the derived table, where the alias a exists, so RowNum is
            // computed only over the filtered rows; an IP filter that matches 3 rows yields RowNum
            // 1 to 3.
            string sqlQuery = string.Format("{0} FROM ({1} {2}) AS tempCat_SmsObserve", SQL_GET_WITH_ROWNUM, SQL_GET, where.ToString());

            // Each row is mapped by SmsObserveDBResultSetProcessor into a SmsObserveModel.
            return DBAccessor.QueryWithFormat<SmsObserveModel>(sqlCount, sqlQuery, new SmsObserveDBResultSetProcessor(), queryFormat);
        }

        /// <summary>
        /// Looks up the tally row for one IP; returns null when the query gives no list or an empty
        /// one, and otherwise the first row.
        /// </summary>
        public SmsObserveTotalModel GetSmsObserveTotal(string ip)
        {
            string sql = string.Format("{0} WHERE a.IPAddress='{1}'", SQL_GET_TOTAL, GetFieldValueSql(ip));
            List<SmsObserveTotalModel> list = DBAccessor.Query<SmsObserveTotalModel>(sql, new SmsObserveTotalDBResultSetProcessor(), 0);
            if (list == null || list.Count == 0) return null;
            return list[0];
        }

        /// <summary>
        /// Same count-plus-numbered-query pattern as GetSmsObserveList, over Cat_SmsObserveTotal; a
        /// null condition returns every tally row.
        /// </summary>
        public DBQueryResult<SmsObserveTotalModel> GetSmsObserveTotalList(SmsObserveTotalModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder where = new StringBuilder();
            if (condition != null)
            {
                where.Append(" WHERE 1=1");
                if (!string.IsNullOrEmpty(condition.IPAddress))
                {
                    where.Append(" AND a.IPAddress='").Append(GetFieldValueSql(condition.IPAddress)).Append("'");
                }
                // A negative Status skips the filter; 0 and above match exactly.
                if (condition.Status >= 0)
                {
                    where.Append(" AND a.Status=").Append(condition.Status);
                }
                // The UpdateTime bounds are inclusive and independent of each other.
                if (condition.UpdateTimeStart != null)
                {
                    where.Append(string.Format(" AND a.UpdateTime>={0}", GetFieldValueSql(condition.UpdateTimeStart.Value)));
                }
                if (condition.UpdateTimeEnd != null)
                {
                    where.Append(string.Format(" AND a.UpdateTime<={0}", GetFieldValueSql(condition.UpdateTimeEnd.Value)));
                }
            }
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SmsObserveTotal a {0}", where.ToString());

            string sqlQuery = string.Format("{0} FROM ({1} {2}) AS tempCat_SmsObserveTotal", SQL_GET_TOTAL_WITH_ROWNUM, SQL_GET_TOTAL, where.ToString());

            return DBAccessor.QueryWithFormat<SmsObserveTotalModel>(sqlCount, sqlQuery, new SmsObserveTotalDBResultSetProcessor(), queryFormat);
        }
        /// <summary>
        /// Filters lock rows by exact IP and by an inclusive CreateTime range; the count query
        /// reads Cat_SmsObserveLockSingle without the user join, while the data query includes it.
        /// </summary>
        public DBQueryResult<SmsObserveLockSingleModel> GetSmsObserveLockSingleList(SmsObserveLockSingleModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder where = new StringBuilder();
            if (condition != null)
            {
                where.Append(" WHERE 1=1");
                if (!string.IsNullOrEmpty(condition.IPAddress))
                {
                    where.Append(" AND a.IPAddress='").Append(GetFieldValueSql(condition.IPAddress)).Append("'");
                }
                if (condition.CreateTimeStart != null)
                {
                    where.Append(string.Format(" AND a.CreateTime>={0}", GetFieldValueSql(condition.CreateTimeStart.Value)));
                }
                if (condition.CreateTimeEnd != null)
                {
                    where.Append(string.Format(" AND a.CreateTime<={0}", GetFieldValueSql(condition.CreateTimeEnd.Value)));
                }
            }
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SmsObserveLockSingle a {0}", where.ToString());

            string sqlQuery = string.Format("{0} FROM ({1} {2}) AS tempCat_SmsObserveLockSingle", SQL_GET_LOCKSINGLE_WITH_ROWNUM, SQL_GET_LOCKSINGLE, where.ToString());

            return DBAccessor.QueryWithFormat<SmsObserveLockSingleModel>(sqlCount, sqlQuery, new SmsObserveLockSingleDBResultSetProcessor(), queryFormat);
        }

        /// <summary>
        /// Only the CreateTime bounds apply here; a non-null condition with neither bound set still
        /// returns every row.
        /// </summary>
        public DBQueryResult<SmsObserveLockAllModel> GetSmsObserveLockAllList(SmsObserveLockAllModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder where = new StringBuilder();
            if (condition != null)
            {
                where.Append(" WHERE 1=1");
                if (condition.CreateTimeStart != null)
                {
                    where.Append(string.Format(" AND a.CreateTime>={0}", GetFieldValueSql(condition.CreateTimeStart.Value)));
                }
                if (condition.CreateTimeEnd != null)
                {
                    where.Append(string.Format(" AND a.CreateTime<={0}", GetFieldValueSql(condition.CreateTimeEnd.Value)));
                }
            }
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SmsObserveLockAll a {0}", where.ToString());

            string sqlQuery = string.Format("{0} FROM ({1} {2}) AS tempCat_SmsObserveLockAll", SQL_GET_LOCKALL_WITH_ROWNUM, SQL_GET_LOCKALL, where.ToString());

            return DBAccessor.QueryWithFormat<SmsObserveLockAllModel>(sqlCount, sqlQuery, new SmsObserveLockAllDBResultSetProcessor(), queryFormat);
        }
        /// <summary>
        /// Returns the newest SmsTime in Cat_SmsObserve, or DateTime.MinValue when the table has no
        /// rows and ExecuteScalar gives null.
        /// </summary>
        public DateTime GetLastSmsTime()
        {
            string sql = string.Format("select top 1 SmsTime from Cat_SmsObserve order by SmsTime desc");
            object lastTime = DBAccessor.ExecuteScalar(sql);
            DateTime smsTime = DateTime.MinValue;
            if (lastTime != null)
            {
                smsTime = Convert.ToDateTime(lastTime);
            }
            return smsTime;
        }

        /// <summary>
        /// True only when the IP has a tally row whose Status reads as the text "1"; an IP with no
        /// row, or with Status 0 as set by ResetSmsObserveTotal, gives false.
        /// </summary>
        public bool CheckLoginIP(string ip)
        {
            string sql = string.Format("select top 1 Status from Cat_SmsObserveTotal where IPAddress ='{0}' ", GetFieldValueSql(ip));
            object status = DBAccessor.ExecuteScalar(sql);
            return status != null && status.ToString() == "1";
        }

        /// <summary>
        /// Takes the most recent send that shares the IP, the session or the mobile (one match is
        /// enough) and refuses the new send when that one falls within intervel minutes of now.
        /// </summary>
        public bool CheckSmsRight(string mobile, string session, string ip, int intervel)
        {
            bool right = true;
            string sql = string.Format("select top 1 SmsTime from Cat_SmsObserve where IPAddress ='{0}' or SessionID='{1}' or Mobile='{2}' order by SmsTime desc"
                , GetFieldValueSql(ip), GetFieldValueSql(session), GetFieldValueSql(mobile));
            object lastTime = DBAccessor.ExecuteScalar(sql);
            // When no earlier send matches any of the three keys, the send is allowed.
            if (lastTime != null)
            {
                DateTime smsTime = Convert.ToDateTime(lastTime);
                // The boundary is inclusive: with the last send at 10:00 and intervel 2, a send is
                // refused at 10:01 and at exactly 10:02, and allowed at 10:02:01. This interval is
                // in minutes, while DeleteSmsObserve and TotalSmsObserve4All take hours.
                if (smsTime.AddMinutes(intervel) >= DateTime.Now)
                {
                    right = false;
                }
            }
            return right;
        }

        /// <summary>
        /// Writes the same send record to Cat_SmsObserve and to Cat_SmsObserveHistory in one batch;
        /// the deletes and ClearAddSmsObserve touch only the first table, so the history copy
        /// outlives them.
        /// </summary>
        public bool AddSmsObserve(SmsObserveModel model)
        {
            string sql = @"INSERT INTO Cat_SmsObserve
                               (IPAddress
                               ,SessionID
                               ,Mobile
                               ,SmsType
                               ,SmsContent
                               ,SmsTime,AreaID)
                         VALUES
                               ('{0}'
                               ,'{1}'
                               ,'{2}'
                               ,'{3}'
                               ,'{4}'
                               ,{5},{6});
                    INSERT INTO Cat_SmsObserveHistory
                               (IPAddress
                               ,SessionID
                               ,Mobile
                               ,SmsType
                               ,SmsContent
                               ,SmsTime,AreaID)
                         VALUES
                               ('{0}'
                               ,'{1}'
                               ,'{2}'
                               ,'{3}'
                               ,'{4}'
                               ,{5},{6});";
            // Placeholders {0} to {6} are shared by both INSERTs, so each argument is supplied
            // once; SmsType goes inside quotes in the SQL, while AreaID goes in bare.
            sql = string.Format(sql, GetFieldValueSql(model.IPAddress), GetFieldValueSql(model.SessionID)
                , GetFieldValueSql(model.Mobile), model.SmsType, GetFieldValueSql(model.SmsContent), GetFieldValueSql(model.SmsTime), model.AreaID);
            int rowsAffected = DBAccessor.ExecuteNonQuery(sql);
            // True when DBAccessor reports any affected rows for the batch.
            return rowsAffected > 0;
        }

        /// <summary>
        /// Deletes one IP's send records that are older than intervel hours; with intervel 24 at
        /// 12:00 it removes rows from before 12:00 the previous day. Returns false when nothing
        /// matched.
        /// </summary>
        public bool DeleteSmsObserve(string ip, int intervel)
        {
            string sql = string.Format("delete from Cat_SmsObserve where IPAddress ='{0}' and SmsTime<{1}", GetFieldValueSql(ip), GetFieldValueSql(DateTime.Now.AddHours(0 - intervel)));
            int rowsAffected = DBAccessor.ExecuteNonQuery(sql);
            return rowsAffected > 0;
        }

        /// <summary>
        /// Removes every send record for the IP regardless of age; false when the IP had none.
        /// </summary>
        public bool DeleteSmsObserve(string ip)
        {
            string sql = string.Format("delete from Cat_SmsObserve where IPAddress ='{0}'", GetFieldValueSql(ip));
            int rowsAffected = DBAccessor.ExecuteNonQuery(sql);
            return rowsAffected > 0;
        }

        /// <summary>
        /// Counts what remains in Cat_SmsObserve for the IP, so the result depends on earlier
        /// deletes; 0 when the scalar is null.
        /// </summary>
        public int TotalSmsObserve4Single(string ip)
        {
            string sql = string.Format("select count(*) from Cat_SmsObserve where IPAddress='{0}'", GetFieldValueSql(ip));
            object count = DBAccessor.ExecuteScalar(sql);
            return count != null ? Convert.ToInt32(count) : 0;
        }

        /// <summary>
        /// Upsert keyed by IPAddress: the IF NOT EXISTS branch inserts a full row, and otherwise
        /// every tally column of the existing row is overwritten with the model's values rather
        /// than incremented. Returns DBAccessor's affected-row count.
        /// </summary>
        public int UpdateSmsObserveTotal(SmsObserveTotalModel model)
        {
            string sql = @"if not exists(select IPAddress from Cat_SmsObserveTotal where IPAddress='{0}')
                    INSERT INTO Cat_SmsObserveTotal
                               (IPAddress
                               ,CurrSmsCount
                               ,LastSmsTime
                               ,Status
                               ,HistorySmsCount
                               ,LastLockTime
                               ,UpdateTime)
                         VALUES ('{0}',{1},{2},{3},{4},{5},{6})
                           ELSE    
                         UPDATE Cat_SmsObserveTotal SET CurrSmsCount={1},LastSmsTime={2},Status={3},HistorySmsCount={4},LastLockTime={5},UpdateTime={6} WHERE IPAddress='{0}'";
            // {0} appears three times in the template (existence check, insert, update) and is
            // filled once here; the three times go in through GetFieldValueSql without quotes.
            sql = string.Format(sql, GetFieldValueSql(model.IPAddress), model.CurrSmsCount
                , GetFieldValueSql(model.LastSmsTime), model.Status, model.HistorySmsCount
                , GetFieldValueSql(model.LastLockTime), GetFieldValueSql(model.UpdateTime));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Inserts one lock record on each call, so calling it twice for the same IP adds two rows;
        /// UserID is written inside quotes as text.
        /// </summary>
        public int AddSmsObserveLock(SmsObserveLockSingleModel model)
        {
            string sql = @"INSERT INTO Cat_SmsObserveLockSingle
                               (IPAddress
                               ,ObserveInterval
                               ,SmsCount
                               ,LastSmsTime
                               ,Status
                               ,CreateTime
                               ,UserID)
                         VALUES ('{0}',{1},{2},{3},{4},{5},'{6}')";
            sql = string.Format(sql, GetFieldValueSql(model.IPAddress), model.ObserveInterval
                , model.SmsCount, GetFieldValueSql(model.LastSmsTime), model.Status
                , GetFieldValueSql(model.CreateTime), GetFieldValueSql(model.UserID));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Counts send records from every IP whose SmsTime lies within the last intervel hours,
        /// boundary included; with intervel 1 at 12:00 it counts rows from 11:00 on.
        /// </summary>
        public int TotalSmsObserve4All(int intervel)
        {
            string sql = string.Format("select count(*) from Cat_SmsObserve where SmsTime>={0}",
                GetFieldValueSql(DateTime.Now.AddHours(0 - intervel)));
            object count = DBAccessor.ExecuteScalar(sql);
            return count != null ? Convert.ToInt32(count) : 0;
        }

        /// <summary>
        /// Inserts a lock record that carries no IP into Cat_SmsObserveLockAll; ObserveInterval,
        /// SmsCount and Status go in bare, and UserID goes in quoted.
        /// </summary>
        public int AddSmsObserveLock4All(SmsObserveLockAllModel model)
        {
            string sql = @"INSERT INTO Cat_SmsObserveLockAll
                               (ObserveInterval
                               ,SmsCount
                               ,LastSmsTime
                               ,Status
                               ,CreateTime
                               ,UserID)
                         VALUES ({0},{1},{2},{3},{4},'{5}')";
            sql = string.Format(sql, model.ObserveInterval, model.SmsCount, GetFieldValueSql(model.LastSmsTime)
                , model.Status, GetFieldValueSql(model.CreateTime), GetFieldValueSql(model.UserID));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Empties Cat_SmsObserve for every IP, while Cat_SmsObserveHistory and the tally table
        /// keep their rows; returns the count DBAccessor reports.
        /// </summary>
        public int ClearAddSmsObserve()
        {
            return DBAccessor.ExecuteNonQuery("delete from Cat_SmsObserve");
        }

        /// <summary>
        /// Zeroes CurrSmsCount on every tally row and stamps UpdateTime with now; Status,
        /// HistorySmsCount and LastLockTime stay as they were.
        /// </summary>
        public int ResetSmsObserveTotalNum()
        {
            string sql = string.Format("update Cat_SmsObserveTotal set CurrSmsCount=0,UpdateTime={0}", GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Same reset limited to one IP; the template puts the time in {1} and the IP in {0},
        /// matching the argument order below. Returns 0 when no row has that IP.
        /// </summary>
        public int ResetSmsObserveTotalNum(string ip)
        {
            string sql = string.Format("update Cat_SmsObserveTotal set CurrSmsCount=0,UpdateTime={1} where IPAddress='{0}'",
                GetFieldValueSql(ip), GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Besides zeroing CurrSmsCount, sets Status to 0, after which CheckLoginIP returns false
        /// for this IP.
        /// </summary>
        public int ResetSmsObserveTotal(string ip)
        {
            string sql = string.Format("update Cat_SmsObserveTotal set CurrSmsCount=0,Status=0,UpdateTime={1} where IPAddress='{0}'",
                GetFieldValueSql(ip), GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }
        #endregion
        #region "Processor"
        /// <summary>
        /// Maps Cat_SmsObserve rows (SQL_GET's columns): the class's own processor reads Cat_Sms rows.
        /// </summary>
        class SmsObserveDBResultSetProcessor : DBResultSetProcessor
        {
            #region DBResultSetProcessor 成员

            /// <summary>
            /// AutoID is converted without a DBNull check, while nullable numeric and time columns
            /// are skipped when DBNull, which leaves the model's initial values. String columns go
            /// through Convert.ToString, which yields an empty string for DBNull.
            /// </summary>
            public object ProcessResultSet(System.Data.DataRow row)
            {
                SmsObserveModel item = new SmsObserveModel();

                item.AutoID = Convert.ToInt64(row["AutoID"]);
                if (row["AreaID"] != DBNull.Value)
                {
                    item.AreaID = Convert.ToInt32(row["AreaID"]);
                }
                item.IPAddress = Convert.ToString(row["IPAddress"]);
                item.SessionID = Convert.ToString(row["SessionID"]);
                item.Mobile = Convert.ToString(row["Mobile"]);
                if (row["SmsType"] != DBNull.Value)
                {
                    item.SmsType = Convert.ToInt32(row["SmsType"]);
                }
                item.SmsContent = Convert.ToString(row["SmsContent"]);
                if (row["SmsTime"] != DBNull.Value)
                {
                    item.SmsTime = Convert.ToDateTime(row["SmsTime"]);
                }
                return item;
            }
            #endregion
        }

        /// <summary>
        /// Maps a tally row; every column except IPAddress is guarded against DBNull, so a row with
        /// a null Status keeps the model's initial Status.
        /// </summary>
        class SmsObserveTotalDBResultSetProcessor : DBResultSetProcessor
        {
            #region DBResultSetProcessor 成员

            public object ProcessResultSet(System.Data.DataRow row)
            {
                SmsObserveTotalModel item = new SmsObserveTotalModel();

                item.IPAddress = Convert.ToString(row["IPAddress"]);
                if (row["CurrSmsCount"] != DBNull.Value)
                {
                    item.CurrSmsCount = Convert.ToInt32(row["CurrSmsCount"]);
                }
                if (row["LastSmsTime"] != DBNull.Value)
                {
                    item.LastSmsTime = Convert.ToDateTime(row["LastSmsTime"]);
                }
                if (row["Status"] != DBNull.Value)
                {
                    item.Status = Convert.ToInt32(row["Status"]);
                }
                if (row["HistorySmsCount"] != DBNull.Value)
                {
                    item.HistorySmsCount = Convert.ToInt32(row["HistorySmsCount"]);
                }
                if (row["LastLockTime"] != DBNull.Value)
                {
                    item.LastLockTime = Convert.ToDateTime(row["LastLockTime"]);
                }
                if (row["UpdateTime"] != DBNull.Value)
                {
                    item.UpdateTime = Convert.ToDateTime(row["UpdateTime"]);
                }
                return item;
            }
            #endregion
        }

        /// <summary>
        /// Maps a single-IP lock row, including the joined UserName; unlike the send-record
        /// processor, it also guards AutoID against DBNull.
        /// </summary>
        class SmsObserveLockSingleDBResultSetProcessor : DBResultSetProcessor
        {
            #region DBResultSetProcessor 成员

            public object ProcessResultSet(System.Data.DataRow row)
            {
                SmsObserveLockSingleModel item = new SmsObserveLockSingleModel();
                if (row["AutoID"] != DBNull.Value)
                {
                    item.AutoID = Convert.ToInt64(row["AutoID"]);
                }
                item.IPAddress = Convert.ToString(row["IPAddress"]);
                if (row["ObserveInterval"] != DBNull.Value)
                {
                    item.ObserveInterval = Convert.ToInt32(row["ObserveInterval"]);
                }
                if (row["SmsCount"] != DBNull.Value)
                {
                    item.SmsCount = Convert.ToInt32(row["SmsCount"]);
                }
                if (row["LastSmsTime"] != DBNull.Value)
                {
                    item.LastSmsTime = Convert.ToDateTime(row["LastSmsTime"]);
                }
                if (row["Status"] != DBNull.Value)
                {
                    item.Status = Convert.ToInt32(row["Status"]);
                }
                if (row["CreateTime"] != DBNull.Value)
                {
                    item.CreateTime = Convert.ToDateTime(row["CreateTime"]);
                }
                if (row["UserID"] != DBNull.Value)
                {
                    item.UserID = Convert.ToString(row["UserID"]);
                }
                if (row["UserName"] != DBNull.Value)
                {
                    item.UserName = Convert.ToString(row["UserName"]);
                }
                return item;
            }
            #endregion
        }

        /// <summary>
        /// Same mapping as the single-IP lock processor, without IPAddress, because these rows have
        /// no IP column.
        /// </summary>
        class SmsObserveLockAllDBResultSetProcessor : DBResultSetProcessor
        {
            #region DBResultSetProcessor 成员

            public object ProcessResultSet(System.Data.DataRow row)
            {
                SmsObserveLockAllModel item = new SmsObserveLockAllModel();
                if (row["AutoID"] != DBNull.Value)
                {
                    item.AutoID = Convert.ToInt64(row["AutoID"]);
                }
                if (row["ObserveInterval"] != DBNull.Value)
                {
                    item.ObserveInterval = Convert.ToInt32(row["ObserveInterval"]);
                }
                if (row["SmsCount"] != DBNull.Value)
                {
                    item.SmsCount = Convert.ToInt32(row["SmsCount"]);
                }
                if (row["LastSmsTime"] != DBNull.Value)
                {
                    item.LastSmsTime = Convert.ToDateTime(row["LastSmsTime"]);
                }
                if (row["Status"] != DBNull.Value)
                {
                    item.Status = Convert.ToInt32(row["Status"]);
                }
                if (row["CreateTime"] != DBNull.Value)
                {
                    item.CreateTime = Convert.ToDateTime(row["CreateTime"]);
                }
                if (row["UserID"] != DBNull.Value)
                {
                    item.UserID = Convert.ToString(row["UserID"]);
                }
                if (row["UserName"] != DBNull.Value)
                {
                    item.UserName = Convert.ToString(row["UserName"]);
                }
                return item;
            }
            #endregion
        }
        #endregion
    }
}
