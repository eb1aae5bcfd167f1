/*
 * Reads black-list entries from SQL Server: Pub_Blacklist holds the current entries and
 * Pub_Blacklist2 the history, whose AutoID acts as a sync version. Each query comes in a "Base"
 * form, mapped by the nested BaseDBResultSetProcessor into BlackListBase, and a "Complete" form,
 * mapped by this class's own ProcessResultSet into BlackListModel. Both mappers share
 * ProcessBaseResultSet, so a column added to both queries only needs mapping there once. A caller
 * syncs by storing GetVersion and later asking for the rows after it.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Pub.BlackList
{
    public class BlackListDaoSqlServer : DaoBase, BlackListDao, DBResultSetProcessor
    {
        #region 查询

        /// <summary>
        /// The current table's AutoID is not selected; a constant 0 takes its place, so models
        /// built from this query get SeqNo and SyncVersion of 0.
        /// </summary>
        private const string SQL_GET_CURRENT =
        @"
            SELECT 0 AS AutoID
                  ,CardNo
                  ,CardID
                  ,CardNum
                  ,DeviceID
                  ,OperID
                  ,AddDateTime
                  ,IsFree
                  ,BlackType
                  ,SendOperID
                  ,SendDateTime
              FROM Pub_Blacklist
        ";

        private const string SQL_GET_HISTORY =
        @"
            SELECT AutoID
                  ,CardNo
                  ,CardID
                  ,CardNum
                  ,DeviceID
                  ,OperID
                  ,AddDateTime
                  ,IsFree
                  ,BlackType
                  ,SendOperID
                  ,SendDateTime
              FROM Pub_Blacklist2
        ";

        #endregion

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public new object ProcessResultSet(DataRow row)
        {
            // Fills the shared card fields first, then the fields only BlackListModel carries.
            // SeqNo and SyncVersion both come from AutoID, which is a real row id only for history
            // rows.
            BlackListModel model = new BlackListModel();
            ProcessBaseResultSet(row, model);
            model.SeqNo = Convert.ToInt64(row["AutoID"]);
            model.SyncVersion = Convert.ToInt32(row["AutoID"]);
            if (row["DeviceID"] != DBNull.Value)
            {
                model.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }
            if (row["SendOperID"] != DBNull.Value)
            {
                model.SendOperID = Convert.ToInt32(row["SendOperID"]);
            }
            if (row["SendDateTime"] != DBNull.Value)
            {
                model.SendDate = Convert.ToDateTime(row["SendDateTime"]);
            }
            return model;
        }

        /// <summary>
        /// Maps rows to the lighter BlackListBase. Being nested, it can call the outer class's
        /// private static ProcessBaseResultSet.
        /// </summary>
        private class BaseDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                BlackListBase model = new BlackListBase();
                ProcessBaseResultSet(row, model);
                return model;
            }
        }

        /// <summary>
        /// CardNo, CardID and CardNum are read with no null check. The nullable columns are set
        /// only when not NULL, so a NULL leaves the model's default value in place.
        /// </summary>
        private static void ProcessBaseResultSet(DataRow row, BlackListBase baseModel)
        {
            baseModel.CardNo = row["CardNo"].ToString();
            baseModel.CardID = row["CardID"].ToString();
            baseModel.CardCode = row["CardNum"].ToString();
            if (row["IsFree"] != DBNull.Value)
            {
                baseModel.IsFree = Convert.ToBoolean(row["IsFree"]);
            }
            if (row["BlackType"] != DBNull.Value)
            {
                baseModel.BlackType = Convert.ToInt32(row["BlackType"]);
            }
            if (row["OperID"] != DBNull.Value)
            {
                baseModel.CreateOperID = Convert.ToInt32(row["OperID"]);
            }
            if (row["AddDateTime"] != DBNull.Value)
            {
                baseModel.CreateDate = Convert.ToDateTime(row["AddDateTime"]);
            }
        }

        public int GetVersion()
        {
            // MAX over an empty history table yields NULL, which arrives as DBNull and becomes 0.
            // With history rows 1 to 57 the result is 57.
            object version = DBAccessor.ExecuteScalar("SELECT MAX(AutoID) FROM Pub_Blacklist2");
            return version != null && DBNull.Value != version ? Convert.ToInt32(version) : 0;
        }

        public List<BlackListBase> GetBaseBlackList()
        {
            return DBAccessor.Query<BlackListBase>(SQL_GET_CURRENT, new BaseDBResultSetProcessor());
        }

        public List<BlackListModel> GetCompleteBlackList()
        {
            return DBAccessor.Query<BlackListModel>(SQL_GET_CURRENT, this);
        }

        public List<BlackListBase> GetBaseHistoryBlackList(string cardNo)
        {
            // cardNo is passed through SqlUtil.GetValue4SqlServer before it is placed inside the
            // quoted WHERE value.
            cardNo = SqlUtil.GetValue4SqlServer(cardNo);     
            string sql = string.Format("{0} WHERE cardNo = '{1}'", SQL_GET_HISTORY, cardNo);
            return DBAccessor.Query<BlackListBase>(sql, new BaseDBResultSetProcessor());
        }

        public List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion)
        {
            // The comparison is strictly greater than. A caller holding version 57 gets only rows
            // 58 and later, and one holding 0 gets the whole history.
            string sql = string.Format("{0} WHERE AutoID > {1}", SQL_GET_HISTORY, syncVersion);
            return DBAccessor.Query<BlackListBase>(sql, new BaseDBResultSetProcessor());
        }

        public List<BlackListModel> GetCompleteHistoryBlackList(string cardNo)
        {
            cardNo = SqlUtil.GetValue4SqlServer(cardNo);
            string sql = string.Format("{0} WHERE cardNo = '{1}'", SQL_GET_HISTORY, cardNo);
            return DBAccessor.Query<BlackListModel>(sql, this);
        }

        public List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion)
        {
            string sql = string.Format("{0} WHERE AutoID > {1}", SQL_GET_HISTORY, syncVersion);
            return DBAccessor.Query<BlackListModel>(sql, this);
        }
    }
}
