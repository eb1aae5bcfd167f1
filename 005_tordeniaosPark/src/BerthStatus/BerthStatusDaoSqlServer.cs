/*
 * Reads berth status from SQL Server from two sources: the live table, with one current row per
 * berth, and the report table of past status periods. Each query text is formatted with the
 * database name from ObjectFactory.GetDBAccessorDatabase, for the joined state-name table, and
 * gets optional AND clauses from GetWhere. It is then run through DBAccessor.Query with this
 * instance as the row processor, so every row passes through ProcessResultSet. Single-row lookups
 * return the first row, or null when none match.
 */
using System;
using System.Collections.Generic;
using System.Data;

using tordenia.os.Util;

namespace tordenia.os.Park.BerthStatus
{
    public class BerthStatusDaoSqlServer : PlsDaoBase, BerthStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// Live rows have no sequence or leave time, so AutoID is fixed at -1 and OutDate at null.
        /// The filter on b.TypeID also drops rows with no matching state entry, despite the left
        /// join.
        /// </summary>
        private const string SQL_GET_CURRENT = @"
            SELECT -1 AS AutoID
                  ,a.ParkLotNo
                  ,a.Status
                  ,b.StateName AS StatusName
                  ,a.InDate
                  ,null AS OutDate
                  ,a.SendStatus
              FROM PLS_ParkLotStatus a LEFT JOIN [{0}].[dbo].Pub_MonDeviceStateInfo b ON a.Status = b.StateID
             WHERE b.TypeID = 1
        ";

        /// <summary>
        /// History rows carry no send state, so SendStatus is fixed at -1.
        /// </summary>
        private const string SQL_GET_HISTORY = @"
            SELECT a.AutoID
                  ,a.ParkLotNo
                  ,a.Status
                  ,b.StateName AS StatusName
                  ,a.InDate
                  ,a.OutDate
                  ,-1 AS SendStatus
              FROM PLS_Report a LEFT JOIN [{0}].[dbo].Pub_MonDeviceStateInfo b ON a.Status = b.StateID
             WHERE b.TypeID = 1
        ";

        private String SqlGetCurrent
        {
            get { return String.Format(SQL_GET_CURRENT, ObjectFactory.GetDBAccessorDatabase()); }
        }

        private String SqlGetHistory
        {
            get { return String.Format(SQL_GET_HISTORY, ObjectFactory.GetDBAccessorDatabase()); }
        }

        /// <summary>
        /// A null InDate or OutDate leaves the model's DateTime at its default. AutoID, Status and
        /// SendStatus must be non-null numbers, or the conversions throw.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            BerthStatusModel model = new BerthStatusModel();
            model.SeqNo = Convert.ToInt64(row["AutoID"]);
            model.BerthNo = row["ParkLotNo"].ToString();
            model.ID = Convert.ToInt32(row["Status"].ToString());
            model.Name = Convert.ToString(row["StatusName"]);

            if (DBNull.Value != row["InDate"])
            {
                model.InDate = Convert.ToDateTime(row["InDate"].ToString());
            }
            if (DBNull.Value != row["OutDate"])
            {
                model.OutDate = Convert.ToDateTime(row["OutDate"].ToString());
            }
            model.SendStatus = Convert.ToInt32(row["SendStatus"].ToString());

            return model;
        }

        public BerthStatusModel GetStatusByID(long seqNo)
        {
            List<BerthStatusModel> modelList = DBAccessor.Query<BerthStatusModel>(String.Format("{0} AND a.AutoID = {1}", SqlGetHistory, seqNo), this, 0);

            return (modelList == null || modelList.Count == 0) ? null : modelList[0];
        }
        
        public BerthStatusModel GetCurrentStatusByBerthNo(String berthNo)
        {
            List<BerthStatusModel> modelList = DBAccessor.Query<BerthStatusModel>(String.Format("{0} AND a.ParkLotNo = '{1}'", SqlGetCurrent, SqlUtil.GetValue4SqlServer(berthNo)), this, 0);

            return (modelList == null || modelList.Count == 0) ? null : modelList[0];
        }

        public List<BerthStatusModel> GetCurrentStatusList(BerthStatusConditionModel condition)
        {
            //ID为Current的没有该属性的值
            if (condition != null && condition.SeqNo > 0)
            {
                // Live rows always report AutoID -1, so a positive SeqNo could never match; the
                // query is skipped and null is returned, not an empty list.
                return null;
            }

            return DBAccessor.Query<BerthStatusModel>(SqlGetCurrent + GetWhere(condition), this, 0);
        }

        public List<BerthStatusModel> GetHistoryStatusListAfter(DateTime date)
        {
            // An empty date, as DateUtil.IsEmpty judges it, returns null instead of querying.
            // Otherwise only SyncTime is set, which selects rows whose InDate is after that date.
            if (DateUtil.IsEmpty(date))
            {
                return null;
            }

            BerthStatusConditionModel condition = new BerthStatusConditionModel();
            condition.SyncTime = date;
            
            return GetHistoryStatusList(condition);
        }

        public List<BerthStatusModel> GetHistoryStatusList(BerthStatusConditionModel condition)
        {
            return DBAccessor.Query<BerthStatusModel>(SqlGetHistory + GetWhere(condition), this, 0);
        }

        /// <summary>
        /// Builds the AND clauses appended to the queries above, one clause per set field. With
        /// SeqNo 5, ID 0 and all other fields empty, the result is " AND a.AutoID = 5 AND a.Status
        /// = 0". A null condition gives an empty string, leaving only the TypeID filter.
        /// </summary>
        private String GetWhere(BerthStatusConditionModel condition)
        {
            if (condition == null)
            {
                return String.Empty;
            }

            String where = String.Empty;
            if (condition.SeqNo > 0)
            {
                where += String.Format(" AND a.AutoID = {0}", condition.SeqNo);
            }
            // Style 120 renders InDate as the text 'yyyy-mm-dd hh:mi:ss'. This check and the two
            // InDate range checks therefore compare strings, and they only order correctly when
            // DateUtil.Format produces the same layout.
            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                where += String.Format(" AND CONVERT(varchar,a.InDate,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }
            if (!String.IsNullOrEmpty(condition.BerthNo))
            {
                where += String.Format(" AND a.ParkLotNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.BerthNo));
            }
            if (condition.ID > -2)
            {
                where += String.Format(" AND a.Status = {0}", condition.ID);
            }
            if (!String.IsNullOrEmpty(condition.Name))
            {
                where += String.Format(" AND b.StateName LIKE '%{0}%'", SqlUtil.GetValue4SqlServer(condition.Name));
            }
            if (!DateUtil.IsEmpty(condition.InDateStart))
            {
                where += String.Format(" AND CONVERT(varchar,a.InDate,120) >= '{0}'", DateUtil.Format(condition.InDateStart));
            }
            if (!DateUtil.IsEmpty(condition.InDateEnd))
            {
                where += String.Format(" AND CONVERT(varchar,a.InDate,120) <= '{0}'", DateUtil.Format(condition.InDateEnd));
            }

            return where;
        }
    }
}
