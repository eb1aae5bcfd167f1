/*
 * Reads operator log rows from the SQL Server table Sys_OperLog into SysLogModel objects. Every
 * query formats SQL_GET with Config.LangID and appends a filter. The class passes itself to
 * DBAccessor.Query as the row processor, so ProcessResultSet performs the mapping. GetSysLog
 * filters on AutoID and returns the first match or null. GetSysLogListAfter wraps a date in a
 * condition and delegates to GetSysLogList, which builds its clause with GetWhere.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.Log
{
	public class SysLogDaoSqlServer : DaoBase , SysLogDao , DBResultSetProcessor
	{
        #region SQL

        /// <summary>
        /// {0} is filled with the language ID in both subqueries. They resolve LogID1 to a function
        /// name and LogID2 to a 'LogItem' list value, and return them as Log1 and Log2. Either one
        /// is NULL when no row matches.
        /// </summary>
        const string SQL_GET = @"
            SELECT AutoID,OperID,OperDateTime,WorkStationNo,LogID1
                  ,LogID2,Description,OperResult,Level,ErrorID
                  ,ErrorDesc
                  ,(SELECT FuncName FROM Sys_Functions WHERE LangID = {0} AND FuncID = a.LogID1) AS Log1
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'LogItem' AND ItemID = a.LogID2) AS Log2
              FROM Sys_OperLog a
        ";

        #endregion

        #region DBResultSetProcessor

        /// <summary>
        /// AutoID is converted without a check, so it must not be NULL. Guarded nullable columns
        /// keep the model's defaults. Convert.ToString turns a DBNull into an empty string, so
        /// WorkStationNo, LogID1, Description and ErrorDesc come back as "" rather than null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            SysLogModel model = new SysLogModel();
            model.SeqNo = Convert.ToInt64(row["AutoID"]);
            if (row["OperID"] != System.DBNull.Value)
                model.OperID = Convert.ToInt32(row["OperID"]);
            if (row["OperDateTime"] != System.DBNull.Value)
                model.OperTime = Convert.ToDateTime(row["OperDateTime"]);
            model.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            model.LogID1 = Convert.ToString(row["LogID1"]);
            if (row["Log1"] != System.DBNull.Value)
                model.Log1 = Convert.ToString(row["Log1"]);
            if (row["LogID2"] != System.DBNull.Value)
                model.LogID2 = Convert.ToInt32(row["LogID2"]);
            if (row["Log2"] != System.DBNull.Value)
                model.Log2 = Convert.ToString(row["Log2"]);
            model.Description = Convert.ToString(row["Description"]);
            if (row["OperResult"] != System.DBNull.Value)
                model.OperResult = Convert.ToInt32(row["OperResult"]);
            if (row["Level"] != System.DBNull.Value)
                 model.Level = Convert.ToInt32(row["Level"]);
            if (row["ErrorID"] != System.DBNull.Value)
                model.ErrorID = Convert.ToInt32(row["ErrorID"]);
            model.ErrorDesc = Convert.ToString(row["ErrorDesc"]);
            return model;
        }

        #endregion

        #region SysLogDao impls

        public SysLogModel GetSysLog(long seqNo)
        {
            // A null or empty result gives null, never an exception for a missing ID.
            List<SysLogModel> logList = DBAccessor.Query<SysLogModel>(String.Format(SQL_GET,Config.LangID) + String.Format(" WHERE AutoID = {0}",seqNo) , this , 0);
            if (logList == null || logList.Count == 0)
                return null;
            return logList[0];
        }
		#region QueryLogList

		 public List<SysLogModel> GetSysLogListAfter(DateTime date)
		 {
             // An empty date yields null rather than an empty list, so callers must check for
             // null.
             if(DateUtil.IsEmpty(date))
                 return null;
             SysLogConditionModel condition = new SysLogConditionModel();
             condition.SyncTime = date;
			return GetSysLogList(condition);
		 }
		 
		 public List<SysLogModel> GetSysLogList(SysLogConditionModel condition)
		 {
             // A null condition adds no WHERE at all, returning every row, newest OperDateTime
             // first.
             return DBAccessor.Query<SysLogModel>(String.Format(SQL_GET, Config.LangID) + GetWhere(condition) + " ORDER BY OperDateTime DESC", this, 0);
		 }
		 
		private string GetWhere(SysLogConditionModel condition)
        {
            if (condition == null)
                return String.Empty;
            // The 1=1 seed lets every following clause begin with AND, whichever of them apply.
            string where = " WHERE 1=1";
            // The ID filters here and for OperID and LogID2 apply only above 0, so 0 means no
            // filter.
            if (condition.SeqNo > 0)
            {
                where += String.Format(" AND AutoID = {0}", condition.SeqNo);
            }
            // OperDateTime is rendered with style 120 to whole seconds and compared as text with
            // DateUtil.Format's output. For example, a row in the same second as SyncTime compares
            // equal and is excluded by the strict >, while a row one second later is included.
            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                where += String.Format(" AND CONVERT(varchar,OperDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }
            if (condition.OperID > 0)
            {
                where += String.Format(" AND OperID = {0}", condition.OperID);
            }
            // The start and end bounds are inclusive at the same whole-second precision.
            if (!DateUtil.IsEmpty(condition.OperTimeStart))
            {
                where += String.Format(" AND CONVERT(varchar,OperDateTime,120) >= '{0}'", DateUtil.Format(condition.OperTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.OperTimeEnd))
            {
                where += String.Format(" AND CONVERT(varchar,OperDateTime,120) <= '{0}'", DateUtil.Format(condition.OperTimeEnd));
            }
            // Text filters pass through SqlUtil.GetValue4SqlServer before being placed inside
            // quotes.
            if (!string.IsNullOrEmpty(condition.WorkStationNo))
            {
                where += String.Format(" AND WorkStationNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.WorkStationNo));
            }
            if (!string.IsNullOrEmpty(condition.LogID1))
            {
                where += String.Format(" AND LogID1 = '{0}'", SqlUtil.GetValue4SqlServer(condition.LogID1));
            }
            if (condition.LogID2 > 0)
            {
                where += String.Format(" AND LogID2 = {0}", condition.LogID2);
            }
            // Description and ErrorDesc match as substrings through LIKE '%…%'.
            if (!string.IsNullOrEmpty(condition.Description))
            {
                where += String.Format(" AND Description LIKE '%{0}%'", SqlUtil.GetValue4SqlServer(condition.Description));
            }
            // -1 means no filter, so 0 is a real value to filter on.
            if (condition.OperResult > -1)
            {
                where += String.Format(" AND OperResult = {0}", condition.OperResult);
            }
            // Whatever GetSqlWhere builds for Levels is wrapped in parentheses as one AND term,
            // and an empty result adds nothing.
            string whereLevel = SqlUtil.GetSqlWhere("Level", condition.Levels);
            if (!string.IsNullOrEmpty(whereLevel))
            {
                where += String.Format(" AND ({0})", whereLevel);
            }
            if (!string.IsNullOrEmpty(condition.ErrorDesc))
            {
                where += String.Format(" AND ErrorDesc LIKE '%{0}%'", SqlUtil.GetValue4SqlServer(condition.ErrorDesc));
            }
            return where;
        }
		
		#endregion

		#endregion
	}
}
