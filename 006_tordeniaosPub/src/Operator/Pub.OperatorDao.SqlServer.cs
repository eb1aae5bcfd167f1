/*
 * Reads and writes operator rows of the Pub_Operator table on SQL Server and turns each row into
 * an OperatorModel. Every lookup builds a WHERE clause and appends it to the shared SQL_GET column
 * list. It then passes the text to DBAccessor.Query, with this object as the row processor.
 * ProcessResultSet converts nullable columns only when they hold a value. When a row has a UserNo,
 * it also loads the linked user through a UserDao that is created on first use. String inputs are
 * run through SqlUtil.GetValue4SqlServer before being placed in the SQL text, while numbers are
 * formatted in directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using tordenia.os.Util;
using tordenia.os.Pub.User;

namespace tordenia.os.Pub.Operator
{
    public class OperatorDaoSqlServer : DaoBase, OperatorDao, DBResultSetProcessor
    {
        #region 属性

        /// <summary>
        /// This column list is shared by every read and has no WHERE, so callers append one, e.g.
        /// SQL_GET + " WHERE OperID = 5". ProcessResultSet reads every column named here by name,
        /// so a column added or removed here must also be changed there.
        /// </summary>
        private const string SQL_GET = @"
            SELECT SyncType,SyncVersion,UserNo,OperID,OperNo,OperName,Psw,LoginRoleID,LangID,CardID
                  ,TaxOperNo,OperDateTime,LoginMode,LoginCount,LastLoginTime,LastLoginIP,HasSend,Status,Remark,COperID
                  ,CDateTime,LMOperID,LMDateTime
              FROM Pub_Operator 
        ";

        private UserDao _userDao;
        /// <summary>
        /// The DAO is fetched from ObjectFactory the first time a row with a UserNo is processed.
        /// It is then kept in _userDao for the life of this instance.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (this._userDao == null)
                {
                    this._userDao = ObjectFactory.GetDao<UserDao>();
                }

                return this._userDao;
            }
        }

        #endregion


        #region ProcessResultSet(DataRow row)
        /// <summary>
        /// Builds one OperatorModel from a row selected with SQL_GET. SyncType and SyncVersion are
        /// converted with no DBNull check, so a NULL in either makes Convert.ToInt32 throw. String
        /// columns use ToString, which turns DBNull into an empty string. Every other column is
        /// assigned only when it is not DBNull, so the model keeps its default value for NULLs.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            OperatorModel model = new OperatorModel();

            model.SyncType = Convert.ToInt32(row["SyncType"]);
            model.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            model.UserNo = row["UserNo"].ToString();
            if (DBNull.Value != row["OperID"])
            {
                model.OperID = Convert.ToInt32(row["OperID"]);
            }
            model.OperNo = row["OperNo"].ToString();
            model.OperName = row["OperName"].ToString();
            model.Password = row["Psw"].ToString();

            if (DBNull.Value != row["LoginRoleID"])
            {
                model.LoginRoleID = Convert.ToInt32(row["LoginRoleID"]);
            }
            if (DBNull.Value != row["LangID"])
            {
                model.LangID = Convert.ToInt32(row["LangID"]);
            }
            model.CardID = row["CardID"].ToString();
            model.TaxOperNo = row["TaxOperNo"].ToString();

            if (DBNull.Value != row["OperDateTime"])
            {
                model.OperDate = Convert.ToDateTime(row["OperDateTime"]);
            }
            if (DBNull.Value != row["LoginMode"])
            {
                model.LoginMode = Convert.ToInt32(row["LoginMode"]);
            }
            if (DBNull.Value != row["LoginCount"])
            {
                model.LoginCount = Convert.ToInt32(row["LoginCount"]);
            }
            if (DBNull.Value != row["LastLoginTime"])
            {
                model.LastLoginTime = Convert.ToDateTime(row["LastLoginTime"]);
            }
            model.LastLoginIP = row["LastLoginIP"].ToString();

            if (DBNull.Value != row["HasSend"])
            {
                model.HasSend = Convert.ToBoolean(row["HasSend"]);
            }
            if (DBNull.Value != row["Status"])
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            model.Remark = row["Remark"].ToString();
            if (DBNull.Value != row["COperID"])
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            // A NULL UserNo has already become an empty string, so it skips the lookup and leaves
            // UserInfo unset. Any other value costs one extra UserDao.GetUser call per row, so a
            // list of N such operators makes N further queries.
            if (!string.IsNullOrEmpty(model.UserNo))
            {
                model.UserInfo = UserDao.GetUser(model.UserNo);
            }
            return model;
        }
        #endregion


        #region IsExist
        /// <summary>
        /// Matches OperName exactly, with no wildcards. Only a null scalar counts as absent, so any
        /// matching row, or several, gives true.
        /// </summary>
        public bool IsExist(string name)
        {
            string sql = string.Format("select 1 from Pub_Operator where OperName='{0}'", SqlUtil.GetValue4SqlServer(name));
            object result= this.DBAccessor.ExecuteScalar(sql);
            return !(result == null);
        }    

        #endregion
        #region AddOperator

        /// <summary>
        /// A null model returns false without touching the database. The fixed columns are Status
        /// 1, LoginMode WEB, and CDateTime, which is this process's local time as yyyy-MM-dd
        /// HH:mm:ss.
        /// </summary>
        public bool AddOperator(OperatorModel model)
        {
            if (model == null)           
                return false;
            // The new operator gets the role requested in model.LoginRoleID.
            // The IF NOT EXISTS guard makes a repeated add a no-op instead of a duplicate row.
            // Placeholder {8} is referenced only inside that guard, not in the values list.
            var strSql = string.Format(@"if not exists(select 1 from Pub_Operator where OperName='{1}' and OperNo='{8}')
insert into Pub_Operator(OperNo, OperName, Psw, LoginRoleID,LoginMode, CDateTime, COperID, UserNo, Status) 
values('{0}', '{1}', '{2}', '{3}', {4}, '{5}', {6}, '{7}', 1)", SqlUtil.GetValue4SqlServer(model.OperNo), SqlUtil.GetValue4SqlServer(model.OperName), SqlUtil.GetValue4SqlServer(model.Password), model.LoginRoleID, (int)LoginMode.WEB,
            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), model.CreateOperID, SqlUtil.GetValue4SqlServer(model.UserNo), SqlUtil.GetValue4SqlServer(model.OperNo));
            // The affected-row count is 1 when the insert ran and 0 when the guard found the same
            // OperName and OperNo. So false covers both a duplicate and an insert that did not
            // happen.
            return this.DBAccessor.ExecuteNonQuery(strSql) > 0;
        }

        #endregion


        #region GetOperatorByID(int operID)
        /// <summary>
        /// The integer is formatted straight into the clause. All four single-record lookups return
        /// the first row in the order the server returns them, or null when the list is null or
        /// empty; any further matches are dropped.
        /// </summary>
        public OperatorModel GetOperatorByID(int operID)
        {
            string strWhere = string.Format(" WHERE OperID = {0}", operID);

            List<OperatorModel> list = DBAccessor.Query<OperatorModel>(SQL_GET + strWhere, this);

            return list == null || list.Count == 0 ? null : list[0];
        }
        #endregion


        #region GetOperatorByNo(string operNo)
        /// <summary>
        /// OperNo is compared as an exact quoted string.
        /// </summary>
        public OperatorModel GetOperatorByNo(string operNo)
        {
            string strWhere = string.Format(" WHERE OperNo = '{0}'", SqlUtil.GetValue4SqlServer(operNo));

            List<OperatorModel> list = DBAccessor.Query<OperatorModel>(SQL_GET + strWhere, this);

            return list == null || list.Count == 0 ? null : list[0];
        }
        #endregion


        #region GetOperatorByUserNo(string userNo)
        /// <summary>
        /// Gets the operator linked to a user number; if several share it, only the first is kept.
        /// </summary>
        public OperatorModel GetOperatorByUserNo(string userNo)
        {
            string strWhere = string.Format(" WHERE UserNo = '{0}'", SqlUtil.GetValue4SqlServer(userNo));

            List<OperatorModel> list = DBAccessor.Query<OperatorModel>(SQL_GET + strWhere, this);

            return list == null || list.Count == 0 ? null : list[0];
        }
        #endregion


        #region GetOperatorByCardID(string cardID) 
        /// <summary>
        /// CardID is compared exactly, so a card number stored in a different format will not
        /// match.
        /// </summary>
        public OperatorModel GetOperatorByCardID(string cardID)
        {
            string strWhere = string.Format(" WHERE CardID = '{0}'", SqlUtil.GetValue4SqlServer(cardID));

            List<OperatorModel> list = DBAccessor.Query<OperatorModel>(SQL_GET + strWhere, this);

            return list == null || list.Count == 0 ? null : list[0];
        }
        #endregion


        #region GetOperatorList(OperatorConditionModel condition)
        /// <summary>
        /// A null condition yields an empty clause, so every operator row is returned.
        /// </summary>
        public List<OperatorModel> GetOperatorList(OperatorConditionModel condition)
        {
            string strWhere = GetWhere(condition);

            return DBAccessor.Query<OperatorModel>(SQL_GET + strWhere, this);
        }

        #endregion


        #region GetWhere(OperatorConditionModel condition)
        /// <summary>
        /// Starting from WHERE 1=1 lets each filter be appended with AND whether or not any came
        /// before it. Numbers are skipped at 0 or below, strings when null or empty, and dates when
        /// DateUtil.IsEmpty is true. Status is filtered for any value 0 or above, so -1 turns it
        /// off. Example: OperName "li" and Status 1 give " WHERE 1=1 AND OperName like '%li%' AND
        /// Status = 1".
        /// </summary>
        private string GetWhere(OperatorConditionModel condition)
        {
            if (condition == null)
            {
                return string.Empty;
            }

            string strWhere = " WHERE 1=1";
            if (condition.SyncType > 0)
            {
                strWhere += string.Format(" AND SyncType = {0}", condition.SyncType);
            }
            if (condition.SyncVersion > 0)
            {
                // This uses greater-than to fetch rows newer than the caller's version, e.g.
                // SyncVersion 7 selects 8 and up.
                strWhere += string.Format(" AND SyncVersion > {0}", condition.SyncVersion);
            }
            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                strWhere += string.Format(" AND UserNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }
            if (condition.OperID > 0)
            {
                strWhere += string.Format(" AND OperID = {0}", condition.OperID);
            }
            if (!string.IsNullOrEmpty(condition.OperNo))
            {
                strWhere += string.Format(" AND OperNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.OperNo));
            }
            if (!string.IsNullOrEmpty(condition.OperName))
            {
                // Partial match, wrapped in % on both sides, so "li" also finds names that only
                // contain those letters.
                strWhere += string.Format(" AND OperName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.OperName));
            }
            if (condition.LoginRoleID > 0)
            {
                strWhere += string.Format(" AND LoginRoleID = {0}", condition.LoginRoleID);
            }
            if (condition.LangID > 0)
            {
                strWhere += string.Format(" AND LangID = {0}", condition.LangID);
            }
            if (!string.IsNullOrEmpty(condition.CardID))
            {
                strWhere += string.Format(" AND CardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardID));
            }
            if (!string.IsNullOrEmpty(condition.TaxOperNo))
            {
                strWhere += string.Format(" AND TaxOperNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.TaxOperNo));
            }
            if (!DateUtil.IsEmpty(condition.OperDateStart))
            {
                // The column is turned into style 120 text (yyyy-mm-dd hh:mi:ss) and compared as
                // strings. That ordering is correct only if DateUtil.Format produces the same
                // fixed-width layout. Both bounds are inclusive, and rows whose OperDateTime is
                // NULL fail the comparison.
                strWhere += string.Format(" AND CONVERT(varchar,OperDateTime,120) >= '{0}'"
                                        , DateUtil.Format(condition.OperDateStart));
            }
            if (!DateUtil.IsEmpty(condition.OperDateEnd))
            {
                strWhere += string.Format(" AND CONVERT(varchar,OperDateTime,120) <= '{0}'"
                                        , DateUtil.Format(condition.OperDateEnd));
            }
            if (condition.LoginMode > 0)
            {
                strWhere += string.Format(" AND LoginMode = {0}", condition.LoginMode);
            }
            if (condition.LoginCount > 0)
            {
                strWhere += string.Format(" AND LoginCount = {0}", condition.LoginCount);
            }
            // Same text comparison as the operation-date bounds, applied to LastLoginTime.
            if (!DateUtil.IsEmpty(condition.LastLoginTimeStart))
            {
                strWhere += string.Format(" AND CONVERT(varchar,LastLoginTime,120) >= '{0}'"
                                        , DateUtil.Format(condition.LastLoginTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.LastLoginTimeEnd))
            {
                strWhere += string.Format(" AND CONVERT(varchar,LastLoginTime,120) <= '{0}'"
                                        , DateUtil.Format(condition.LastLoginTimeEnd));
            }
            if (!string.IsNullOrEmpty(condition.LastLoginIP))
            {
                strWhere += string.Format(" AND LastLoginIP = '{0}'", SqlUtil.GetValue4SqlServer(condition.LastLoginIP));
            }
            // The nullable flag gives three choices: null adds no filter, true filters on 1 and
            // false on 0.
            if (condition.HasSend.HasValue)
            {
                strWhere += string.Format(" AND HasSend = {0}", condition.HasSend.Value ? 1 : 0);
            }
            // The threshold is -1 rather than 0 because Status 0 is a value worth filtering on.
            if (condition.Status > -1)
            {
                strWhere += string.Format(" AND Status = {0}", condition.Status);
            }

            return strWhere;
        }
        #endregion
    }
}
