/*
 * Reads and updates door access records in SQL Server by building SQL text with String.Format and
 * handing it to DBAccessor together with a row processor. Card swipe records in Acss_IORecord are
 * read through one shared SELECT template joined to card, user, door, company and controller
 * tables, and each returned DataRow becomes an IORecordModel through this class's own
 * ProcessResultSet. Face comparison records in Pub_VIORecord use a second template and the nested
 * VIORecoidDBResultSetProcessor. Filters come from two GetWhere overloads, whose text must go
 * after any extra JOIN and before the ORDER BY suffix. Upload, attendance, alarm and snapshot
 * status columns are set by UPDATE statements that also stamp the current time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// Serves as the SQL Server data access object for IO records and also as the row processor for
    /// IORecordModel, so it passes itself to DBAccessor.Query.
    /// </summary>
    public class IORecordDaoSqlServer : DaoBase,IORecordDao,DBResultSetProcessor
    {
        #region 常量声明
        /// <summary>
        /// {0} is the language ID used by the correlated subquery that looks up the open mode's
        /// display text in Sys_TypeList, and {1} is an optional TOP clause placed right after
        /// SELECT. The LEFT JOINs keep records whose card, user, door or company is unknown and
        /// leave those columns NULL, while the INNER JOIN on Acss_Controller drops records whose
        /// controller is not listed there. The text ends without WHERE so callers can append JOINs,
        /// filters and ordering, and its column aliases must match the names ProcessResultSet
        /// reads.
        /// </summary>
        private const String SQL_GET =
            @"
            SELECT {1} a.AutoID,a.ControllerNo,a.DoorNo,a.CardID,a.IODateTime,a.OpenMode AS OpenModeID,a.CollectDateTime,a.OperID
                   ,a.UploadStatus,a.UploadTime,a.Photo,a.Remark
                   ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'AcssOpenMode' AND ItemID = a.OpenMode) AS OpenMode
                   ,b.NumNo,b.UserNo
                   ,c.OtherID,c.FstName AS UserName,c.SndName,c.IdentityType,c.IdentityNo,EmployeeType,c.PersonNo
                   ,d.IOFlag,d.remark as DoorSetRemark,d.OtherID DoorSetOtherID,d.DoorName
                   ,e.AutoID AS CompanyID,e.OtherID AS OtherCompanyID,e.Fullname AS CompanyName
              FROM Acss_IORecord a
         LEFT JOIN Pub_CardInfo b ON a.CardID=b.CardID
         LEFT JOIN Pub_Hr_User c ON b.UserNo=c.UserNo
         LEFT JOIN Acss_DoorSet d ON a.ControllerNo=d.ControllerNo AND a.DoorNo=d.DoorNo
         LEFT JOIN Pub_ExamineCompany e ON c.CompanyName=CAST(e.AutoID AS varchar)
        INNER JOIN Acss_Controller f ON a.ControllerNo=f.ControllerNo";

        /// <summary>
        /// Has the same columns as SQL_GET but takes only {0}. The derived table aa keeps the
        /// highest AutoID per controller and door among rows with AlarmUploadStatus=1, so at most
        /// one row comes back per door; the key joins the two values with an underscore, e.g.
        /// controller C01 and door 2 give C01_2. No ORDER BY is applied.
        /// </summary>
        private const String SQL_GET_ALL_UPLOADED_ALERT =
            @"
            SELECT a.AutoID,a.ControllerNo,a.DoorNo,a.CardID,a.IODateTime,a.OpenMode AS OpenModeID,a.CollectDateTime,a.OperID
                   ,a.UploadStatus,a.UploadTime,a.Photo,a.Remark
                   ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'AcssOpenMode' AND ItemID = a.OpenMode) AS OpenMode
                   ,b.NumNo,b.UserNo
                   ,c.OtherID,c.FstName AS UserName,c.SndName,c.IdentityType,c.IdentityNo,EmployeeType,c.PersonNo
                   ,d.IOFlag,d.remark as DoorSetRemark,d.OtherID DoorSetOtherID,d.DoorName
                   ,e.AutoID AS CompanyID,e.OtherID AS OtherCompanyID,e.Fullname AS CompanyName
              FROM (SELECT MAX(AutoID) AutoID FROM Acss_IORecord WHERE AlarmUploadStatus=1 GROUP BY ControllerNo+'_'+CAST(DoorNo as varchar)) aa
         LEFT JOIN Acss_IORecord a ON a.AutoID=aa.AutoID
         LEFT JOIN Pub_CardInfo b ON a.CardID=b.CardID
         LEFT JOIN Pub_Hr_User c ON b.UserNo=c.UserNo
         LEFT JOIN Acss_DoorSet d ON a.ControllerNo=d.ControllerNo AND a.DoorNo=d.DoorNo
         LEFT JOIN Pub_ExamineCompany e ON c.CompanyName=CAST(e.AutoID AS varchar)
        INNER JOIN Acss_Controller f ON a.ControllerNo=f.ControllerNo";

        /// <summary>
        /// {0} is the optional TOP clause. Name, identity, mobile and person code come from
        /// Pub_Hr_User when IsGuest is 0 or NULL and from Pub_ExamineUser (matched on AutoID as
        /// text) when IsGuest is 1; isnull takes whichever join matched. CompareDateTime is aliased
        /// IOTime for the processor.
        /// </summary>
        private const String SQL_GET_VIORecord =
                @"
                            select {0} a.AutoID,a.ControllerNo,a.RecordID,a.CardID,a.CompareImg,a.CapturedImg,a.Similarity,a.CompareDateTime IOTime,a.FaceContrast,b.UserNo
                                   ,isnull(c.FstName,eu.UserName) UserName,c.SndName
                                   ,isnull(c.IdentityNo,eu.IdentityNo) IdentityNo,isnull(c.IdentityType,eu.IdentityType) IdentityType
                                   ,isnull(c.Mobile,eu.Mobile) Mobile,isnull(c.PersonCode,eu.PersonCode) PersonCode
                                   ,vc.ioFlag,vc.AutoID as DeviceAutoID
                                   ,a.UUID,b.IsGuest
                             from Pub_VIORecord a
                        left join Pub_faceEnroll b on b.UUID=a.UUID
                        left join Pub_Hr_User c on b.UserNo=c.UserNo and isnull(b.IsGuest,0)=0
                        left join Pub_ExamineUser eu on b.UserNo=cast(eu.AutoID as varchar) and isnull(b.IsGuest,0)=1
                        left join Pub_VideoCtrl vc on vc.ControllerNo = a.controllerNo";

        /// <summary>
        /// Must be appended after the WHERE text; the methods that pick TOP 1 depend on it to get
        /// the latest row.
        /// </summary>
        private const String SQL_GET_ORDERBY = " ORDER BY a.CollectDateTime DESC";
        /// <summary>
        /// {0} takes a WHERE clause from GetWhere; the query yields the highest AutoID for each
        /// card and serves as the IN list in GetLastIORecordList. With no condition it groups every
        /// record.
        /// </summary>
        private const String SQL_GET_LAST_SEQ_NO = "SELECT MAX(AutoID) FROM Acss_IORecord a {0} GROUP BY a.CardID";
        /// <summary>
        /// Used as a subquery inside IN (...), so a user who owns several cards matches records
        /// from any of them.
        /// </summary>
        private const String SQL_GET_CARD_ID_BY_USER = "SELECT CardID FROM Pub_CardInfo a WHERE a.UserNo = '{0}'";

        /** 取得签到部门 */
        private const String SQL_GET_CHECK_ATTEND_DEPT =
             @"
             SELECT * FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1
             UNION ALL
             SELECT a.* FROM dbo.Pub_HR_Dept a
             INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
             UNION ALL
             SELECT b.* FROM dbo.Pub_HR_Dept b
             INNER JOIN (
				     SELECT a.* FROM dbo.Pub_HR_Dept a
				     INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
			     ) p2 ON b.PDeptID = p2.DeptID
             UNION ALL 
             SELECT c.* FROM dbo.Pub_HR_Dept c
             INNER JOIN (
			     SELECT b.* FROM dbo.Pub_HR_Dept b
			     INNER JOIN (
					     SELECT a.* FROM dbo.Pub_HR_Dept a
					     INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
				     ) p2 ON b.PDeptID = p2.DeptID
		     ) p3 ON c.PDeptID = p3.DeptID
		     UNION ALL 
		     SELECT d.* FROM dbo.Pub_HR_Dept d
		     INNER JOIN (
			     SELECT c.* FROM dbo.Pub_HR_Dept c
			     INNER JOIN (
				     SELECT b.* FROM dbo.Pub_HR_Dept b
				     INNER JOIN (
						     SELECT a.* FROM dbo.Pub_HR_Dept a
						     INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
					     ) p2 ON b.PDeptID = p2.DeptID
			     ) p3 ON c.PDeptID = p3.DeptID
		    ) p4 ON d.PDeptID = p4.DeptID ";
        #endregion

        #region 实现方法
        /// <summary>
        /// Fills the TOP slot with an empty string, so the query has no row limit.
        /// </summary>
        private String SqlGet
        {
            get
            {
                return String.Format(SQL_GET,Config.LangID,String.Empty);
            }
        }

        /// <summary>
        /// For n = 10 the SELECT begins "SELECT  top 10 a.AutoID"; the default int.MaxValue acts as
        /// no limit.
        /// </summary>
        private String SqlGetN(int n = int.MaxValue)
        {
            return String.Format(SQL_GET, Config.LangID, " top "+n);
        }

        /// <summary>
        /// Used with SQL_GET_ORDERBY, so the single row is the one with the latest CollectDateTime,
        /// not the latest IODateTime.
        /// </summary>
        private String SqlGetLast
        {
            get
            {
                return String.Format(SQL_GET, Config.LangID, "TOP 1");
            }
        }

        /// <summary>
        /// Maps one row of SQL_GET or SQL_GET_ALL_UPLOADED_ALERT to an IORecordModel by column
        /// alias. AutoID and IODateTime are converted without a DBNull check, so those columns must
        /// not be NULL or Convert throws. Numeric and date fields from nullable columns are checked
        /// first and keep their defaults when NULL.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            IORecordModel ioRecord = new IORecordModel();
            ioRecord.SeqNo = Convert.ToInt64(row["AutoID"]);
            ioRecord.ControllerNo = Convert.ToString(row["ControllerNo"]);
            // DoorNo stays at the model's default when the column is NULL.
            if (DBNull.Value != row["DoorNo"]) {
                ioRecord.DoorNo = Convert.ToInt32(row["DoorNo"]);
            }
            // Convert.ToString turns DBNull into an empty string, so DoorName, CardID, OpenMode,
            // Photo and Remark become "" rather than null when missing.
            ioRecord.DoorName = Convert.ToString(row["DoorName"]);
            ioRecord.CardID = Convert.ToString(row["CardID"]);
            ioRecord.IOTime = Convert.ToDateTime(row["IODateTime"]);
            if (DBNull.Value != row["OpenModeID"]) {
                ioRecord.OpenModeID = Convert.ToInt32(row["OpenModeID"]);
            }
            // Empty when Sys_TypeList has no entry for this open mode in the configured language.
            ioRecord.OpenMode = Convert.ToString(row["OpenMode"]);
            ioRecord.Photo = Convert.ToString(row["Photo"]);
            if (DBNull.Value != row["CollectDateTime"]) {
                ioRecord.CollectTime = Convert.ToDateTime(row["CollectDateTime"]);
            }
            if (DBNull.Value != row["OperID"]) {
                ioRecord.OperID = Convert.ToInt32(row["OperID"]);
            }
            // These columns come from the LEFT JOINs, so they are NULL when the card is not in
            // Pub_CardInfo or the user or company row is missing; the model properties then keep
            // their defaults.
            if (DBNull.Value != row["NumNo"]) {
                ioRecord.NumNo = Convert.ToString(row["NumNo"]);
            }
            if (DBNull.Value != row["OtherID"]) {
                ioRecord.OtherID = Convert.ToString(row["OtherID"]);
            }
            if (DBNull.Value != row["UserNo"]) {
                ioRecord.UserNo = Convert.ToString(row["UserNo"]);
            }
            if (DBNull.Value != row["PersonNo"]) {
                ioRecord.PersonNo = Convert.ToString(row["PersonNo"]);
            }
            if (DBNull.Value != row["UserName"]) {
                ioRecord.UserName = Convert.ToString(row["UserName"]);
            }
            if (DBNull.Value != row["SndName"]) {
                ioRecord.SndName = Convert.ToString(row["SndName"]);
            }
            if (DBNull.Value != row["IdentityType"]) {
                ioRecord.IdentityType = Convert.ToString(row["IdentityType"]);
            }
            if (DBNull.Value != row["EmployeeType"]) {
                ioRecord.EmployeeType = Convert.ToString(row["EmployeeType"]);
            }
            if (DBNull.Value != row["IdentityNo"]) {
                ioRecord.IdentityNo = Convert.ToString(row["IdentityNo"]);
            }
            if (DBNull.Value != row["IOFlag"]) {
                ioRecord.IOFlag = Convert.ToInt32(row["IOFlag"]);
            }
            // CompanyID comes from Pub_ExamineCompany.AutoID, which the join matches to the user's
            // CompanyName text.
            if (DBNull.Value != row["CompanyID"]) {
                ioRecord.CompanyID = Convert.ToInt64(row["CompanyID"]);
            }
            if (DBNull.Value != row["OtherCompanyID"]) {
                ioRecord.OtherCompanyID = Convert.ToString(row["OtherCompanyID"]);
            }
            if (DBNull.Value != row["CompanyName"]) {
                ioRecord.CompanyName = Convert.ToString(row["CompanyName"]);
            }
            if (DBNull.Value != row["UploadStatus"]) {
                ioRecord.UploadStatus = Convert.ToInt32(row["UploadStatus"]);
            }
            if (DBNull.Value != row["UploadTime"]) {
                ioRecord.UploadTime = Convert.ToDateTime(row["UploadTime"]);
            }
            if (DBNull.Value != row["DoorSetRemark"])
            {
                ioRecord.DoorSetRemark = Convert.ToString(row["DoorSetRemark"]);
            }
            if (DBNull.Value != row["DoorSetOtherID"])
            {
                ioRecord.DoorSetOtherID = Convert.ToString(row["DoorSetOtherID"]);
            }
            ioRecord.Remark = Convert.ToString(row["Remark"]);
            return ioRecord;
        }
        /** {@inheritDoc} */
        public IORecordModel GetIORecord(long seqNo)
        {
            // Returns the first matching row, or null when the query gives no rows or a null list.
            List<IORecordModel> list =  DBAccessor.Query<IORecordModel>(String.Format("{0} WHERE a.AutoID = {1}",SqlGet, seqNo), this);
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /** {@inheritDoc} */
        public IORecordModel GetLastIORecordByCardID(String cardID)
        {
            // TOP 1 together with the ORDER BY suffix returns the most recently collected record
            // for the card; without the ORDER BY, TOP 1 would return whichever matching row SQL
            // Server reads first.
            List<IORecordModel> list = DBAccessor.Query<IORecordModel>(String.Format("{0} WHERE a.CardID = '{1}'{2}", SqlGetLast, SqlUtil.GetValue4SqlServer(cardID),SQL_GET_ORDERBY),this);
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /** {@inheritDoc} */
        public IORecordModel GetLastIORecordByUserNo(String userNo)
        {
            // Same pattern as the card lookup, but matches every card the user owns through the
            // nested SQL_GET_CARD_ID_BY_USER subquery.
            List<IORecordModel> list = DBAccessor.Query<IORecordModel>(String.Format("{0} WHERE a.CardID IN ({1}){2}", 
                SqlGetLast, String.Format(SQL_GET_CARD_ID_BY_USER, SqlUtil.GetValue4SqlServer(userNo)), SQL_GET_ORDERBY),this);
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /** {@inheritDoc} */
        public List<IORecordModel> GetLastIORecordList(IORecordConditionModel condition)
        {
            // Two steps: the inner query finds the newest AutoID per card under the filters, and
            // the outer query loads full rows for those IDs. Example: card A with records 5 and 9
            // and card B with record 7 give IN (9,7), and the results are sorted by
            // CollectDateTime descending. GetWhere's filters use the alias a, which the inner
            // query also uses.
            String sql = String.Format(SQL_GET_LAST_SEQ_NO,GetWhere(condition));
            return DBAccessor.Query<IORecordModel>(String.Format("{0} WHERE a.AutoID IN ({1}){2}",
                SqlGet, sql, SQL_GET_ORDERBY), this);
        }

        /** {@inheritDoc} */
        public List<IORecordModel> GetIORecordListByCardID(String cardID)
        {
            // Returns every record of the card, newest collection time first, with no row limit.
            return DBAccessor.Query<IORecordModel>(String.Format("{0} WHERE a.CardID = '{1}'{2}", 
                SqlGet, SqlUtil.GetValue4SqlServer(cardID),SQL_GET_ORDERBY),this);
        }

        /** {@inheritDoc} */
        public List<IORecordModel> GetIORecordListByUserNo(String userNo)
        {
            // Returns every record of every card the user owns, newest collection time first.
            return DBAccessor.Query<IORecordModel>(String.Format("{0} WHERE a.CardID IN ({1}){2}",
                SqlGet, String.Format(SQL_GET_CARD_ID_BY_USER, SqlUtil.GetValue4SqlServer(userNo)), SQL_GET_ORDERBY), this);
        }

        /** {@inheritDoc} */
        public List<IORecordModel> GetIORecordList(IORecordConditionModel condition)
        {
            StringBuilder builder = new StringBuilder();
            // condition is dereferenced here, so unlike GetWhere this method needs a non-null
            // condition; a null TopCount means no row limit.
            builder.AppendFormat(SQL_GET,Config.LangID, condition.TopCount.HasValue ? "top " + condition.TopCount : String.Empty);
            // CheckAttendance is a nullable bool and only true adds the join. It limits users to
            // departments flagged CheckAttendance = 1 and their descendants up to four levels
            // down. The JOIN has to come before the WHERE text, which is why it is appended first.
            if (null != condition.CheckAttendance && true == condition.CheckAttendance)
            {
                builder.AppendFormat(" INNER JOIN ({0}) att ON c.OrgID = att.DeptID ", SQL_GET_CHECK_ATTEND_DEPT);
            }
            builder.Append(GetWhere(condition));
            // NoOrderBy lets callers skip the sort.
            if (!condition.NoOrderBy)
            {
                builder.Append(SQL_GET_ORDERBY);
            }
            return DBAccessor.Query<IORecordModel>(builder.ToString(), this);
        }
        /** {@inheritDoc} */
        public virtual List<IORecordModel> GetUnuploadIORecordList() {
            // Uses a default batch of 10 records.
            return GetUnuploadIORecordList(10);
        }

        /** {@inheritDoc} */
        public virtual List<IORecordModel> GetUnuploadIORecordList(int num) {
            // A NULL UploadStatus counts as not uploaded the same as 0; with no ORDER BY, the
            // batch SQL Server picks has no set order.
            String sql = String.Format("{0} WHERE (a.UploadStatus='{1}' OR a.UploadStatus IS NULL)", SqlGetN(num), 0);
            return DBAccessor.Query<IORecordModel>(sql, this);
        }

        /** {@inheritDoc} */
        public virtual int UpdateUploadStatus(long seqNo, int uploadStatus) {
            // The placeholders run {1}, {2}, {0}: status, the SQL value GetFieldValueSql gives for
            // the current time, then the record ID. The result of DBAccessor.ExecuteNonQuery is
            // returned unchanged.
            String sql = String.Format("UPDATE Acss_IORecord SET UploadStatus='{1}',UploadTime={2} WHERE AutoID='{0}' ",seqNo,uploadStatus,
                GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /** {@inheritDoc} */
        public virtual int UpdateUploadedAttendance(long seqNo,int status)
        {
            // Unlike UpdateUploadStatus, this records no timestamp.
            String sql = String.Format("UPDATE Acss_IORecord SET UploadedAttendance={1} WHERE AutoID={0} ", seqNo, status);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public virtual List<VIORecordModel> GetUnuploadVIORecord(int num) { 
            // Selects face records not yet uploaded, at most num of them, with a NULL UploadStatus
            // counted as 0.
            String sql = String.Format("{0} WHERE (a.UploadStatus='{1}' OR a.UploadStatus IS NULL) ", string.Format(SQL_GET_VIORecord, "top " + Convert.ToString(num)), 0);
            return DBAccessor.Query<VIORecordModel>(sql, new VIORecoidDBResultSetProcessor());
        }

        public virtual List<VIORecordModel> GetVIORecordList(VIORecordConditionModel condition)
        {
            // A null condition adds neither TOP nor WHERE, so every face record comes back
            // unsorted.
            String sql = String.Format("{0} {1}", string.Format(SQL_GET_VIORecord, condition != null && condition.TopCount.HasValue ? "top " + condition.TopCount.Value : String.Empty), GetWhere(condition));
            return DBAccessor.Query<VIORecordModel>(sql, new VIORecoidDBResultSetProcessor());

        }
        /// <summary>
        /// Any filter value below zero switches that filter off, and NULL columns compare as 0.
        /// Example: UploadStatus 0, SnapUploadStatus -1, FaceContrast -1 and IgnoreFaceContrast 2
        /// give " WHERE 1=1 AND isnull(a.UploadStatus, 0)=0 AND isnull(a.FaceContrast,
        /// 0)&lt;&gt;2".
        /// </summary>
        private String GetWhere(VIORecordConditionModel condition)
        {
            if (null == condition)
            {
                return String.Empty;
            }
            StringBuilder builder = new StringBuilder();
            // Starting with 1=1 lets every filter begin with AND whether or not an earlier one was
            // added.
            builder.Append(" WHERE 1=1");
            //上传标志未上传已上传
            if (condition.UploadStatus >= 0)
            {
                builder.AppendFormat(" AND isnull(a.UploadStatus, 0)={0}", condition.UploadStatus);
            }
            if (condition.SnapUploadStatus >= 0)
            {
                builder.AppendFormat(" AND isnull(a.SnapUploadStatus, 0)={0}", condition.SnapUploadStatus);
            }
                //人脸比对状态：已匹配未匹配
            if (condition.FaceContrast >= 0)
            {
                    builder.AppendFormat(" AND isnull(a.FaceContrast, 0)={0}", condition.FaceContrast);
            }
                //比对状态枚举
            if (condition.IgnoreFaceContrast >= 0)
            {
                    builder.AppendFormat(" AND isnull(a.FaceContrast, 0)<>{0}", condition.IgnoreFaceContrast);
            }
            return builder.ToString();
        }

        public virtual int UpdateUpload_Pub_VIORecord(long autoID)
        {
            // Always marks the face record as uploaded (status 1) and stamps the current time.
            String sql = String.Format("UPDATE Pub_VIORecord SET UploadStatus='{1}',UploadTime={2}  WHERE AutoID='{0}'", autoID,1, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /**
         * 将逗号分隔的编号列表转为只含整数的列表
         */
        private static String ToIntList(String ids)
        {
            // Keeps only entries that parse as integers: "1, x,3" gives "1,3". If none parse, the
            // result is an empty string. ids must not be null, which the caller ensures by
            // checking IsNullOrEmpty first.
            List<String> values = new List<String>();
            foreach (String id in ids.Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    // The value is written out again from the parsed int, so " 03" becomes "3".
                    values.Add(value.ToString());
                }
            }
            return String.Join(",", values);
        }

        /**
       * 根据过滤条件取得WHERE语句
       * 
       * @param condition 过滤条件，不需要可设置NULL
       * @return String
       */
        private String GetWhere(IORecordConditionModel condition)
        {
            if (null == condition)
            {
                return String.Empty;
            }

            // Filters are skipped when their value is empty: zero or negative for SeqNo, DoorNo
            // and OperID, null or empty for strings, DateUtil.IsEmpty for dates. Each filter adds
            // an AND clause after the leading 1=1.
            String where = " WHERE 1=1";
            if (condition.SeqNo > 0)
            {
                where += String.Format(" AND a.AutoID = {0}", condition.SeqNo);
            }
            // Dates are compared as text in style 120 (yyyy-mm-dd hh:mi:ss), which orders like
            // time only while DateUtil.Format writes the same layout. SyncTime is a strict
            // greater-than, so a record collected exactly at the sync time is left out.
            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                where += String.Format(" AND CONVERT(varchar,a.CollectDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }
            if (!String.IsNullOrEmpty(condition.ControllerNo))
            {
                where += String.Format(" AND a.ControllerNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.ControllerNo));
            }
            if (condition.DoorNo > 0)
            {
                where += String.Format(" AND a.DoorNo = {0}", condition.DoorNo);
            }
            if (!String.IsNullOrEmpty(condition.CardID))
            {
                where += String.Format(" AND a.CardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardID));
            }
            if (!String.IsNullOrEmpty(condition.UserNo))
            {
                where += String.Format(" AND a.CardID IN ({0})", String.Format(SQL_GET_CARD_ID_BY_USER, SqlUtil.GetValue4SqlServer(condition.UserNo)));
            }
            if (!DateUtil.IsEmpty(condition.IOTimeStart))
            {
                where += String.Format(" AND CONVERT(varchar,a.IODateTime,120) >= '{0}'", DateUtil.Format(condition.IOTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.IOTimeEnd))
            {
                where += String.Format(" AND CONVERT(varchar,a.IODateTime,120) <= '{0}'", DateUtil.Format(condition.IOTimeEnd));
            }
            // The -1 cutoff lets open mode 0 be used as a filter.
            if (condition.OpenModeID > -1)
            {
                where += String.Format(" AND a.OpenMode = {0}", condition.OpenModeID);
            }
            //开门方式
            if (!String.IsNullOrEmpty(condition.OpenModeIDs))
            {
                where += String.Format(" AND a.OpenMode IN ({0})", ToIntList(condition.OpenModeIDs));
            }
            //忽略的开门方式
            if (!String.IsNullOrEmpty(condition.IgnoredOpenModeIDs))
            {
                StringBuilder builder = new StringBuilder();
                // Each ID that parses adds its own test: "2,5" gives " AND a.OpenMode <> 2 AND
                // a.OpenMode <> 5". In SQL a NULL OpenMode fails <>, so such rows drop out as
                // well.
                foreach (String mode in condition.IgnoredOpenModeIDs.Split(','))
                {
                    int modeID;
                    if (int.TryParse(mode.Trim(), out modeID))
                    {
                        builder.AppendFormat(" AND a.OpenMode <> {0}", modeID);
                    }
                }
                where += builder.ToString();
            }
            if (!DateUtil.IsEmpty(condition.CollectTimeStart))
            {
                where += String.Format(" AND CONVERT(varchar,a.CollectDateTime,120) >= '{0}'", DateUtil.Format(condition.CollectTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.CollectTimeEnd))
            {
                where += String.Format(" AND CONVERT(varchar,a.CollectDateTime,120) <= '{0}'", DateUtil.Format(condition.CollectTimeEnd));
            }
            if (condition.OperID > 0)
            {
                where += String.Format(" AND a.OperID = {0}", condition.OperID);
            }
            //取得签到部门
            if (null != condition.CheckAttendance && true == condition.CheckAttendance)
            {
                where += String.Format(" AND f.CheckAttendance = 1 AND (c.PersonNo is not null AND ltrim(rtrim(c.PersonNo)) <> '') ");
            }
            //未上传考勤机的记录
            if (null != condition.UploadedAttendance)
            {
                // Status 0 also matches rows where the column is NULL; any other value must match
                // exactly.
                if (0 == condition.UploadedAttendance)
                {
                    where += String.Format(" AND (a.UploadedAttendance is null OR a.UploadedAttendance = {0}) ", condition.UploadedAttendance);
                }
                else
                {
                    where += String.Format(" AND a.UploadedAttendance = {0} ", condition.UploadedAttendance);
                }

            }
            // Any value from 0 upward filters, and a NULL UploadStatus compares as 0.
            if (condition.UploadStatus > -1)
            {
                where += String.Format(" AND isnull(a.UploadStatus,0) = {0}", condition.UploadStatus);
            }
            // The text starts with " WHERE", so callers append it directly after the FROM and JOIN
            // clauses.
            return where;
        }

        /** {@inheritDoc} */
        public List<IORecordModel> GetUploadedAlarmIORecordList()
        {
            // Only the language ID is filled in; no filter or ordering is added to the
            // latest-alarm-per-door query.
            String sql = String.Format(SQL_GET_ALL_UPLOADED_ALERT, Config.LangID);
            return DBAccessor.Query<IORecordModel>(sql, this);
        }

        /** {@inheritDoc} */
        public virtual List<IORecordModel> GetUnuploadAlarmIORecordList(int num) {
            // A NULL AlarmUploadStatus counts as pending, and num caps the batch through SqlGetN.
            String sql = String.Format("{0} WHERE isnull(a.AlarmUploadStatus,0)=0", SqlGetN(num));
            return DBAccessor.Query<IORecordModel>(sql, this);
        }

        public virtual List<VIORecordModel> GetUnuploadAlarmVIORecordList(int num)
        {
            String sql = String.Format("{0} WHERE isnull(a.AlarmUploadStatus,0)=0", string.Format(SQL_GET_VIORecord,"top "+num));
            return DBAccessor.Query<VIORecordModel>(sql, new VIORecoidDBResultSetProcessor());
        }

        /** {@inheritDoc} */
        public virtual bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus) {
            // Returns true when at least one row was updated, so an unknown seqNo gives false.
            String sql = String.Format("UPDATE Acss_IORecord SET AlarmUploadStatus={1},AlarmUploadTime={2} WHERE AutoID={0}", seqNo, 
                alarmUploadStatus,GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        public virtual bool UpdateAlarmVIOUploadStatus(long seqNo, int alarmUploadStatus)
        {
            // Same as the card version, applied to Pub_VIORecord.
            String sql = String.Format("UPDATE Pub_VIORecord SET AlarmUploadStatus={1},AlarmUploadTime={2} WHERE AutoID={0}", seqNo,
                alarmUploadStatus, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }



        /// <summary>
        /// A NULL SnapUploadStatus counts as not uploaded; at most num rows come back, in no set
        /// order.
        /// </summary>
        public virtual List<VIORecordModel> GetUnuploadSnapVIORecordList(int num)
        {
            String sql = String.Format("{0} WHERE isnull(a.SnapUploadStatus,0)=0", string.Format(SQL_GET_VIORecord, "top " + num));
            return DBAccessor.Query<VIORecordModel>(sql, new VIORecoidDBResultSetProcessor());
        }

        public virtual bool UpdateSnapVIOUploadStatus(long seqNo, int snapUploadStatus)
        {
            // Sets the snapshot status and time; returns true when at least one row changed.
            String sql = String.Format("UPDATE Pub_VIORecord SET snapUploadStatus={1},snapUploadTime={2} WHERE AutoID={0}", seqNo,
                snapUploadStatus, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// Row processor for SQL_GET_VIORecord results, created fresh for each face record query.
        /// </summary>
        public class VIORecoidDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Every column is checked for DBNull except UUID, which Convert.ToString turns into ""
            /// when NULL. The lookups "similarity" and "IoFlag" still find the Similarity and
            /// ioFlag aliases because DataRow column lookup falls back to a case-insensitive match.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                VIORecordModel ioRecord = new VIORecordModel();
                if (DBNull.Value != row["AutoID"])
                {
                    ioRecord.AutoID = Convert.ToInt32(row["AutoID"]);
                }
                if (DBNull.Value != row["CardID"])
                {
                    ioRecord.CardID = Convert.ToString(row["CardID"]);
                }
                if (DBNull.Value != row["ControllerNo"])
                {
                    ioRecord.ControllerNo = Convert.ToString(row["ControllerNo"]);
                }
                if (DBNull.Value != row["IOTime"])
                {
                    ioRecord.IOTime = Convert.ToDateTime(row["IOTime"]);
                }
                if (DBNull.Value != row["UserNo"])
                {
                    ioRecord.UserNo = Convert.ToString(row["UserNo"]);
                }
                if (DBNull.Value != row["UserName"])
                {
                    ioRecord.UserName = Convert.ToString(row["UserName"]);
                }
                if (DBNull.Value != row["Mobile"])
                {
                    ioRecord.Mobile = Convert.ToString(row["Mobile"]);
                }
                if (DBNull.Value != row["IdentityType"])
                {
                    ioRecord.IdentityType = Convert.ToString(row["IdentityType"]);
                }
                if (DBNull.Value != row["IdentityNo"])
                {
                    ioRecord.IdentityNo = Convert.ToString(row["IdentityNo"]);
                }
                if (DBNull.Value != row["CompareImg"])
                {
                    ioRecord.CompareImg = Convert.ToString(row["CompareImg"]);
                }
                if (DBNull.Value != row["CapturedImg"])
                {
                    ioRecord.CapturedImg = Convert.ToString(row["CapturedImg"]);
                }
                if (DBNull.Value != row["similarity"])
                {
                    ioRecord.Similarity = Convert.ToInt32(row["similarity"]);
                }
                if (DBNull.Value != row["IoFlag"])
                {
                    ioRecord.IoFlag = Convert.ToInt32(row["IoFlag"]);
                }
                if (DBNull.Value != row["PersonCode"])
                {
                    ioRecord.PersonCode = Convert.ToString(row["PersonCode"]);
                }
                if (DBNull.Value != row["DeviceAutoID"])
                {
                    ioRecord.DeviceAutoID =Convert.ToInt32(row["DeviceAutoID"]);
                }

                if (DBNull.Value != row["IsGuest"]) {
                    // IsGuest stays at the model's default when the column is NULL, as happens
                    // when no Pub_faceEnroll row matched the UUID.
                    ioRecord.IsGuest = Convert.ToBoolean(row["IsGuest"]);
                }
                ioRecord.UUID = Convert.ToString(row["UUID"]);

                return ioRecord;
            }
        }
        #endregion
    }
}
