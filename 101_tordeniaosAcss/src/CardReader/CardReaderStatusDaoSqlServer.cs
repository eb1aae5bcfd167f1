/*
 * Reads card-reader status rows from Pub_CardReaderStateRecord with SQL text assembled by string
 * formatting and maps each row to a CardReaderStatusModel. Every query passes this object to
 * DBAccessor.Query as the row processor, so ProcessResultSet builds each model. Single-record
 * methods take the first row or null. The condition-based methods share GetWhere for filtering.
 * The "last" queries pick the newest row in two ways: TOP 1 ordered by CDateTime for one reader or
 * device, or a subquery of MAX(AutoID) per CardReaderNo for lists.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// Implements the DAO interface and also DBResultSetProcessor, which lets each query hand
    /// itself to DBAccessor for row mapping.
    /// </summary>
    public class CardReaderStatusDaoSqlServer : DaoBase, CardReaderStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// 获取状态的SQL语句
        /// </summary>
        private const string SQL_GET = @"SELECT {0} AutoID,CardReaderNo,DeviceID,PCNo,Status,CDateTime FROM Pub_CardReaderStateRecord";
        /// <summary>
        /// 获取最后状态的序列号的SQL
        /// </summary>
        private const string SQL_GET_LAST_SEQ_NO = @"SELECT MAX(AutoID) FROM Pub_CardReaderStateRecord {0} GROUP BY CardReaderNo";
        /// <summary>
        /// 查询的排序SQL
        /// </summary>
        private const string SQL_GET_ORDERBY = " ORDER BY CDateTime DESC";
        /// <summary>
        /// 获取状态的SQL
        /// </summary>
        private string SqlGet
        {
            get
            {
                // The {0} slot in SQL_GET is left empty here, so the SELECT returns every matching
                // row.
                return string.Format(SQL_GET, string.Empty);
            }
        }
        /// <summary>
        /// 获取最后状态的SQL
        /// </summary>
        private string SqlGetLast
        {
            get
            {
                // Filling the slot with TOP 1 and appending the CDateTime DESC ordering picks the
                // single row with the newest collect time.
                return string.Format(SQL_GET, "TOP 1");
            }
        }

        /// <summary>
        /// 处理查询结果集
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>结果</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Called for each result row. AutoID and CardReaderNo are read without a DBNull check,
            // so a NULL AutoID would throw, while a NULL CardReaderNo or PCNo becomes an empty
            // string through Convert.ToString.
            CardReaderStatusModel status = new CardReaderStatusModel();
            status.SeqNo = Convert.ToInt64(row["AutoID"]);
            status.CardReaderNo = Convert.ToString(row["CardReaderNo"]);
            // DeviceID, Status and CDateTime may be NULL; in that case the model keeps its default
            // value for that property.
            if (DBNull.Value != row["DeviceID"])
            {
                status.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }
            status.PCNo = Convert.ToString(row["PCNo"]);
            if (DBNull.Value != row["Status"])
            {
                status.Status = (CardReaderStatus)Convert.ToInt32(row["Status"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                status.CollectTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return status;
        }

        /// <summary>
        /// 获取卡读头的状态
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <returns>卡读头的状态</returns>
        public CardReaderStatusModel GetStatus(int seqNo)
        {
            // The integer id is formatted directly into the WHERE clause; no row gives null, and
            // otherwise only the first row is used.
            List<CardReaderStatusModel> stateList =
                DBAccessor.Query<CardReaderStatusModel>(string.Format("{0} WHERE AutoID = {1}", SqlGet, seqNo), this, 0);
            return (null == stateList || stateList.Count == 0) ? null : stateList[0];
        }

        /// <summary>
        /// 获取最后的状态
        /// </summary>
        /// <param name="cardReaderNo">卡读头编号</param>
        /// <returns>卡读头的状态</returns>
        public CardReaderStatusModel GetLastStatusByCardReaderNo(string cardReaderNo)
        {
            // The string value goes through SqlUtil.GetValue4SqlServer before being placed between
            // quotes. The ordering constant follows directly, so TOP 1 applies to the newest
            // CDateTime.
            List<CardReaderStatusModel> stateList =
                DBAccessor.Query<CardReaderStatusModel>(string.Format("{0} WHERE CardReaderNo = '{1}'{2}", SqlGetLast,
                SqlUtil.GetValue4SqlServer(cardReaderNo), SQL_GET_ORDERBY), this, 0);
            return (null == stateList || stateList.Count == 0) ? null : stateList[0];
        }

        /// <summary>
        /// 获取最后的状态
        /// </summary>
        /// <param name="deviceID">接口板ID</param>
        /// <returns>卡读头的状态</returns>
        public CardReaderStatusModel GetLastStatusByDeviceID(int deviceID)
        {
            List<CardReaderStatusModel> stateList =
                DBAccessor.Query<CardReaderStatusModel>(string.Format("{0} WHERE DeviceID = {1}{2}", SqlGetLast, deviceID, SQL_GET_ORDERBY), this, 0);
            return (null == stateList || stateList.Count == 0) ? null : stateList[0];
        }

        /// <summary>
        /// 获取最后一次同步的数据
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>最后一次同步的数据</returns>
        public List<CardReaderStatusModel> GetLastStatusList(CardReaderStatusConditionModel condition)
        {
            // The subquery returns MAX(AutoID) for each CardReaderNo, after GetWhere's filters are
            // applied. The outer query then fetches those full rows, giving one latest row per
            // reader, sorted by CDateTime DESC. A null condition leaves the subquery unfiltered.
            string lastSeqNoSql = string.Format(SQL_GET_LAST_SEQ_NO, GetWhere(condition));
            return DBAccessor.Query<CardReaderStatusModel>(string.Format("{0} WHERE AutoID IN ({1}){2}",
                SqlGet, lastSeqNoSql, SQL_GET_ORDERBY), this, 0);
        }

        /// <summary>
        /// 获取卡读头的状态列表
        /// </summary>
        /// <param name="cardReaderNo">卡读头编号</param>
        /// <returns>卡读头的状态列表</returns>
        public List<CardReaderStatusModel> GetStatusListByCardReaderNo(string cardReaderNo)
        {
            return DBAccessor.Query<CardReaderStatusModel>(string.Format("{0} WHERE CardReaderNo = '{1}'{2}", SqlGet,
                SqlUtil.GetValue4SqlServer(cardReaderNo), SQL_GET_ORDERBY), this, 0);
        }

        /// <summary>
        /// 获取卡读头的状态列表
        /// </summary>
        /// <param name="deviceID">接口板ID</param>
        /// <returns>卡读头的状态列表</returns>
        public List<CardReaderStatusModel> GetStatusListByDeviceID(int deviceID)
        {
            return DBAccessor.Query<CardReaderStatusModel>(string.Format("{0} WHERE DeviceID = {1}{2}", SqlGet, deviceID, SQL_GET_ORDERBY), this, 0);
        }

        /// <summary>
        /// 获取卡读头的状态列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>卡读头的状态列表</returns>
        public List<CardReaderStatusModel> GetStatusList(CardReaderStatusConditionModel condition)
        {
            // GetWhere's result starts with a space or is empty, so plain concatenation after
            // SqlGet forms valid SQL either way.
            return DBAccessor.Query<CardReaderStatusModel>(SqlGet + GetWhere(condition) + SQL_GET_ORDERBY, this, 0);
        }

        /// <summary>
        /// 根据条件获取sql语句查询条件
        /// </summary>
        /// <param name="condition">条件信息对象</param>
        /// <returns>sql语句查询条件</returns>
        private string GetWhere(CardReaderStatusConditionModel condition)
        {
            // A null condition means no filter at all, which returns the whole table.
            if (null == condition)
            {
                return string.Empty;
            }

            // "1=1" lets every later filter start with " AND" whether or not an earlier one was
            // added. Example: CardReaderNo "R1" and DeviceID 5 give " WHERE 1=1 AND CardReaderNo =
            // 'R1' AND DeviceID = 5".
            string where = " WHERE 1=1";

            // SeqNo and DeviceID only filter when positive, so 0 means "any".
            if (condition.SeqNo > 0)
            {
                where += string.Format(" AND AutoID = {0}", condition.SeqNo);
            }

            // Times are compared as text via CONVERT style 120 (yyyy-mm-dd hh:mi:ss). SyncTime is
            // a strict lower bound, while CollectTimeStart and CollectTimeEnd below are inclusive.
            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                where += string.Format(" AND CONVERT(varchar,CDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }

            if (!string.IsNullOrEmpty(condition.CardReaderNo))
            {
                where += string.Format(" AND CardReaderNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardReaderNo));
            }

            if (condition.DeviceID > 0)
            {
                where += string.Format(" AND DeviceID = {0}", condition.DeviceID);
            }

            if (!string.IsNullOrEmpty(condition.PCNo))
            {
                where += string.Format(" AND PCNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.PCNo));
            }

            // -1 is the "any status" value; otherwise ToString("D") writes the enum's underlying
            // integer into the SQL.
            if ((int)condition.Status != -1)
            {
                where += string.Format(" AND Status = {0}", condition.Status.ToString("D"));
            }

            if (!DateUtil.IsEmpty(condition.CollectTimeStart))
            {
                where += string.Format(" AND CONVERT(varchar,CDateTime,120) >= '{0}'", DateUtil.Format(condition.CollectTimeStart));
            }

            if (!DateUtil.IsEmpty(condition.CollectTimeEnd))
            {
                where += string.Format(" AND CONVERT(varchar,CDateTime,120) <= '{0}'", DateUtil.Format(condition.CollectTimeEnd));
            }

            return where;
        }
    }
}
