/*
 * Reads magnet lock status records from Acss_MagnetStateRecord in SQL Server. Each public query
 * builds SQL from SQL_GET (with or without a TOP 1 prefix), an optional WHERE clause from GetWhere
 * and a newest-first ORDER BY. It then passes that SQL with this object to DBAccessor.Query, which
 * calls ProcessResultSet for each row to build MagnetStatusModel objects. The single-record
 * lookups turn no match into null, and the list lookups return what DBAccessor.Query gives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// 电磁锁状态DAO(SqlServer实现)
    /// <para>模块名：控制器</para>
    /// </summary>
    public class MagnetStatusDaoSqlServer : DaoBase, MagnetStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// 电磁锁状态查询SQL
        /// </summary>
        private const string SQL_GET = "SELECT {0} AutoID,MagnetNo,Status,CDateTime FROM Acss_MagnetStateRecord";
        /// <summary>
        /// 获取最新状态信息ID的SQL 集合
        /// </summary>
        private const string SQL_GET_LAST_SEQ_NO = "SELECT MAX(AutoID) FROM Acss_MagnetStateRecord {0} GROUP BY MagnetNo";
        /// <summary>
        /// 按时间排序
        /// </summary>
        private const string SQL_GET_ORDERBY = " ORDER BY CDateTime DESC";

        /// <summary>
        /// 电磁锁状态查询SQL
        /// </summary>
        private string SqlGet
        {
            // The {0} slot takes a row limit, so an empty string keeps all rows.
            get { return string.Format(SQL_GET, string.Empty); }
        }
        /// <summary>
        /// 获取电磁锁最新状态的SQL
        /// </summary>
        private string SqlGetLast
        {
            // Combined with the ORDER BY that callers append, TOP 1 returns only the row with the
            // latest CDateTime.
            get { return string.Format(SQL_GET, "TOP 1"); }
        }
        #region DBResultSetProcessor 成员

        /// <summary>
        /// 处理返回结果集并生成实体类
        /// </summary>
        /// <param name="row">结果集的当前行</param>
        /// <returns>电磁锁状态对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // AutoID and MagnetNo are read with no DBNull check. A null AutoID makes
            // Convert.ToInt64 throw, while a null MagnetNo becomes an empty string.
            MagnetStatusModel info = new MagnetStatusModel();
            // ID
            info.SeqNo = Convert.ToInt64(row["AutoID"]);
            // 电磁锁NO
            info.MagnetNo = Convert.ToString(row["MagnetNo"]);

            // A null Status or CDateTime leaves that property at the model's default. The enum
            // cast accepts any integer, even one with no named member.
            if (DBNull.Value != row["Status"])
            {
                // 状态
                info.Status = (ControllerMagnetStatus)Convert.ToInt32(row["Status"]);
            }

            if (DBNull.Value != row["CDateTime"])
            {
                // 状态收集时间
                info.CollectTime = Convert.ToDateTime(row["CDateTime"]);
            }

            return info;
        }

        #endregion

        #region MagnetStatusDao 成员

        /// <summary>
        /// (通过获取电磁锁数据的自动ID)获取电磁锁其中一条数据信息
        /// </summary>
        /// <param name="seqNo">数据自动ID</param>
        /// <returns>电磁锁状态数据</returns>
        public MagnetStatusModel GetStatus(int seqNo)
        {
            List<MagnetStatusModel> result = DBAccessor.Query<MagnetStatusModel>(string.Format("{0} WHERE AutoID = {1}", SqlGet, seqNo), this);

            // Null is returned both when there is no list and when the list is empty. Otherwise
            // the first row is returned.
            if (result == null || result.Count == 0) return null;

            return result[0];
        }
        /// <summary>
        /// 获取最新状态信息
        /// </summary>
        /// <param name="magnetNo">电磁锁id</param>
        /// <returns>电磁锁最新状态</returns>
        public MagnetStatusModel GetLastStatusByMagnetNo(string magnetNo)
        {
            // Here "latest" means the newest CDateTime, not the largest AutoID used by
            // GetLastStatusList. The two can differ if rows were not stored in time order.
            List<MagnetStatusModel> result = DBAccessor.Query<MagnetStatusModel>(string.Format("{0} WHERE MagnetNo = '{1}'{2}", SqlGetLast, SqlUtil.GetValue4SqlServer(magnetNo), SQL_GET_ORDERBY), this);

            if (result == null || result.Count == 0) return null;

            return result[0];
        }
        /// <summary>
        /// 依据电磁锁状态查询条件获取最新状态集
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>电磁锁最新状态集</returns>
        public List<MagnetStatusModel> GetLastStatusList(MagnetStatusConditionModel condition)
        {
            // The subquery returns the largest AutoID for each MagnetNo among the matching rows,
            // and the filter narrows the rows before the maximum is taken. Example: lock A has
            // AutoIDs 3 and 7 and lock B has 5, so the subquery gives 7 and 5. A null condition
            // takes one row for every lock.
            string sqlGetAutoID = string.Format(SQL_GET_LAST_SEQ_NO, GetWhere(condition));

            // The outer query fetches those IDs with no further filter and sorts them newest
            // first.
            return DBAccessor.Query<MagnetStatusModel>(string.Format("{0} WHERE AutoID IN ({1}){2}", SqlGet, sqlGetAutoID, SQL_GET_ORDERBY), this);
        }
        /// <summary>
        /// 通过电磁锁ID查询该电磁锁的所有状态记录集合
        /// </summary>
        /// <param name="magnetNo">磁力锁编号</param>
        /// <returns>电磁锁状态集</returns>
        public List<MagnetStatusModel> GetStatusListByMagnetNo(string magnetNo)
        {
            return DBAccessor.Query<MagnetStatusModel>(string.Format("{0} WHERE MagnetNo = '{1}'{2}", SqlGet, SqlUtil.GetValue4SqlServer(magnetNo), SQL_GET_ORDERBY), this);
        }
        /// <summary>
        /// 依据查询条件获取电磁锁状态结果集
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>电磁锁状态集</returns>
        public List<MagnetStatusModel> GetStatusList(MagnetStatusConditionModel condition)
        {
            // GetWhere supplies its own leading space and WHERE, so a null condition returns the
            // whole table, sorted.
            return DBAccessor.Query<MagnetStatusModel>(SqlGet + GetWhere(condition) + SQL_GET_ORDERBY, this);
        }

        /// <summary>
        /// 依据查询条件组加WHERE子句(sqlserver)
        /// </summary>
        /// <param name="condition">查询条件对象</param>
        /// <returns>where子句</returns>
        private string GetWhere(MagnetStatusConditionModel condition)
        {
            if (condition == null) return string.Empty;

            // "1=1" lets every later clause start with " AND", whether or not an earlier clause
            // was added.
            string where = " WHERE 1=1";

            // A SeqNo of 0 or less means no ID filter.
            if (condition.SeqNo > 0)
            {
                where += string.Format(" AND AutoID = {0}", condition.SeqNo);
            }
            // Times are compared as text in style 120 (yyyy-mm-dd hh:mi:ss), which drops fractions
            // of a second, so DateUtil.Format must produce the same layout. Example: a row at
            // 10:00:00.5 becomes "10:00:00", and a SyncTime of 10:00:00 then excludes it.
            if (!DateUtil.IsEmpty(condition.SyncTime))
            {
                where += string.Format(" AND CONVERT(varchar,CDateTime,120) > '{0}'", DateUtil.Format(condition.SyncTime));
            }
            if (!string.IsNullOrEmpty(condition.MagnetNo))
            {
                where += string.Format(" AND MagnetNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.MagnetNo));
            }
            // Undefined is the "no status filter" marker; "D" writes the enum as its number, e.g. a
            // value of 1 becomes "Status = 1".
            if (condition.Status != ControllerMagnetStatus.Undefined)
            {
                where += string.Format(" AND Status = {0}", condition.Status.ToString("D"));
            }
            // Both collect-time bounds are inclusive, unlike the strict > used for SyncTime.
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
        #endregion

    }

}
