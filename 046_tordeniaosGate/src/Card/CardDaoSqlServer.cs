/*
 * Reads and updates gate cards in SQL Server by joining Gate_CardInfo with Pub_CardInfo and
 * mapping each row to a CardModel. Queries are built as text. SQL_GET supplies the select list and
 * join, and either a single AND predicate or the clause from GetWhere is appended to it. The class
 * is its own row processor: DBAccessor.Query calls ProcessResultSet once per row, and that method
 * loads the card owner through a lazily obtained UserDao. String values go through
 * SqlUtil.GetValue4SqlServer before being quoted into the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using tordenia.os.Pub.Card;

namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// 卡-数据访问层
    /// </summary>
    public class CardDaoSqlServer : DaoBase, CardDao, DBResultSetProcessor
    {
        private UserDao _userDao;

        #region SQL
        /// <summary>
        /// {0} receives the language ID that the Sys_TypeList subqueries use to pick display names
        /// for material and card type. {1} receives an optional TOP clause, or an empty string for
        /// no limit. The text ends after the INNER JOIN's ON condition with no WHERE. Callers
        /// append either " AND ...", which extends the ON condition and for an inner join filters
        /// the same rows, or GetWhere's " where 1=1 ...".
        /// </summary>
        private const string SQL_GET =
@"
            SELECT {1} a.AutoID,a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.IssueOperID,a.RelateCardID,a.RelateCardNo,a.SourceUserNo
                  ,a.Remark
                  ,b.CardTypeID,b.UserGroupID AS GroupID,b.CardStatus
                  ,b.IsMasterCard,b.HasPsw,b.Psw
                  ,b.AllGrant
                  ,b.GrantID,b.StartDate,b.ExpiryDate,b.IssueDateTime,b.LMOperID
                  ,b.LMDateTime
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'AcessCardType' AND ItemID = b.CardTypeID) AS CardType
                  ,(SELECT GroupName FROM Park_UserGroupM WHERE GroupID = b.UserGroupID) AS GroupName
              FROM Gate_CardInfo b 
              INNER JOIN Pub_CardInfo a ON a.CardNo = b.CardNo
        ";
        #endregion

        /// <summary>
        /// Resolved from ObjectFactory on first access and kept in _userDao; only ProcessResultSet
        /// uses it.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null) { _userDao = ObjectFactory.GetDao<UserDao>(); }
                return _userDao;
            }
        }

        /// <summary>
        /// Row callback for DBAccessor.Query. Convert.ToString turns DBNull into an empty string,
        /// so text columns come back as "" rather than null. Numeric and date columns are assigned
        /// only when not DBNull, leaving the model's defaults otherwise.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            CardModel model = new CardModel();
            model.CardNo = Convert.ToString(row["CardNo"]);
            model.UserNo = Convert.ToString(row["UserNo"]);
            model.CardID = Convert.ToString(row["CardID"]);
            model.CardCode = Convert.ToString(row["NumNo"]);
            
            if (!(row["CardMaterialID"] is System.DBNull))
            {
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            model.CardMaterial = Convert.ToString(row["CardMaterial"]);
            if (!(row["CardTypeID"] is System.DBNull))
            {
                model.CardTypeID = Convert.ToInt32(row["CardTypeID"]);
            }
            model.CardType = Convert.ToString(row["CardType"]);
            if (!(row["GroupID"] is System.DBNull))
            {
                model.GroupID = Convert.ToInt32(row["GroupID"]);
            }
            model.GroupName = Convert.ToString(row["GroupName"]);
            // IsMasterCard, HasPsw and AllGrant read NULL as false. This matches GetWhere, whose
            // false filters also accept NULL.
            if (!(row["IsMasterCard"] is System.DBNull))
            {
                model.IsMasterCard = Convert.ToBoolean(row["IsMasterCard"]);
            }
            else
            {
                model.IsMasterCard = false;
            }
            if (!(row["HasPsw"] is System.DBNull))
            {
                model.HasPassword = Convert.ToBoolean(row["HasPsw"]);
            }
            else
            {
                model.HasPassword = false;
            }
            if (!(row["Psw"] is System.DBNull))
            {
                model.Password = Convert.ToString(row["Psw"]);
            }

            if (!(row["AllGrant"] is System.DBNull))
            {
                model.AllGrant = Convert.ToBoolean(row["AllGrant"]);
            }
            else
            {
                model.AllGrant = false;
            }
            if (!(row["GrantID"] is System.DBNull))
            {
                model.GrantID = Convert.ToInt32(row["GrantID"]);
            }
            if (!(row["IssueOperID"] is System.DBNull))
            {
                model.IssueOperID = Convert.ToInt32(row["IssueOperID"]);
            }
            if (!(row["IssueDateTime"] is System.DBNull))
            {
                model.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }
            if (!(row["StartDate"] is System.DBNull))
            {
                model.StartDate = Convert.ToDateTime(row["StartDate"]);
            }
            if (!(row["ExpiryDate"] is System.DBNull))
            {
                model.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            }
            model.RelateCardID = Convert.ToString(row["RelateCardID"]);
            model.RelateCardNo = Convert.ToString(row["RelateCardNo"]);
            model.Remark = Convert.ToString(row["Remark"]);
            if (!(row["CardStatus"] is System.DBNull))
            {
                model.Status = Convert.ToInt32(row["CardStatus"]);
            }
            if (!(row["LMOperID"] is System.DBNull))
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (!(row["LMDateTime"] is System.DBNull))
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            // Each row with a user number makes a separate UserDao.GetUser call, so a list of n
            // owned cards costs n extra lookups.
            if (!string.IsNullOrEmpty(model.UserNo))
            {
                model.UserInfo = this.UserDao.GetUser(model.UserNo);
            }
            return model;
        }

        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CardModel GetCard(string cardNo)
        {
            // The empty TOP placeholder leaves the select unlimited. The first row is returned if
            // several rows match, and no match gives null.
            List<CardModel> rs = this.DBAccessor.Query<CardModel>(string.Format(SQL_GET, Util.Config.LangID, string.Format("")) + string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)), this);
            return rs != null && rs.Count > 0 ? rs[0] : null;
        }
        /// <summary>
        /// 根据用户编号获取卡记录
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns></returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            // Filters on a.UserNo instead. There is no ORDER BY, so when a user has several cards
            // the database decides which one comes first and is returned.
            List<CardModel> rs = this.DBAccessor.Query<CardModel>(string.Format(SQL_GET, Util.Config.LangID, string.Format("") ) + string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(userNo)), this);
            return rs != null && rs.Count > 0 ? rs[0] : null;
        }
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            // A null TopCount formats {1} as empty; otherwise TopCount 50, for example, gives
            // "SELECT top 50 a.AutoID, ...". condition is read here before GetWhere runs, so it
            // must not be null even though GetWhere handles null.
            string sql = condition.TopCount == null ? string.Format(SQL_GET,Util.Config.LangID,"") + GetWhere(condition) : string.Format(SQL_GET, Util.Config.LangID, string.Format("top {0}",condition.TopCount)) + GetWhere(condition);
            List<CardModel> rs = this.DBAccessor.Query<CardModel>(sql, this);
            return rs;
        }

        /// <summary>
        /// Returns the number of rows the UPDATE changed.
        /// </summary>
        public int UpdateCardInfoUploadStatus(string cardId, int uploadStatus)
        {
            // Writes to Gate_CardInfo, the same table that reads use,
            // and matches its cardNo column against the cardId argument.
            String sql = string.Format(" update Gate_CardInfo set UploadStatus = {1} where cardNo = '{0}' ", SqlUtil.GetValue4SqlServer(cardId), uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #region Private Method
        /// <summary>
        /// Builds the WHERE clause from the members of condition. A member at 0, null, empty or
        /// DateUtil-empty adds nothing, so a blank condition matches all cards.
        /// </summary>
        private string GetWhere(CardConditionModel condition)
        {
            if (condition == null) return string.Empty;

            // "1=1" lets every following filter start with AND, whatever was added before it.
            string sql = " where 1=1 ";

            if (condition.SyncType > 0)
            {
                sql += string.Format(" AND b.SyncType = {0}", condition.SyncType);
            }

            if (condition.SyncVersion > 0)
            {
                // A strict lower bound: only rows with a SyncVersion above the given one are
                // returned.
                sql += string.Format(" AND b.SyncVersion > {0}", condition.SyncVersion);
            }

            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                sql += string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }
            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                sql += string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }
            if (!string.IsNullOrEmpty(condition.CardID))
            {
                sql += string.Format(" AND a.CardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardID));
            }
            // CardCode is matched against the NumNo column, the same column ProcessResultSet reads
            // into CardCode.
            if (!string.IsNullOrEmpty(condition.CardCode))
            {
                sql += string.Format(" AND a.NumNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardCode));
            }
            // GetSqlWhere builds the predicate for a list value. An empty return adds no
            // condition; otherwise the predicate is wrapped in parentheses so it joins the
            // preceding ANDs as one term.
            string cardMaterialSQLWhere = SqlUtil.GetSqlWhere("a.CardMaterial", condition.CardMaterialIDs);
            if (!string.IsNullOrEmpty(cardMaterialSQLWhere))
            {
                sql += string.Format(" AND ({0})", cardMaterialSQLWhere);
            }

            string cardTypeSQLWhere = SqlUtil.GetSqlWhere("b.CardTypeID", condition.CardTypeIDs);
            if (!string.IsNullOrEmpty(cardTypeSQLWhere))
            {
                sql += string.Format(" AND ({0})", cardTypeSQLWhere);
            }

            if (condition.GroupID > 0)
            {
                sql += string.Format(" AND b.UserGroupID = {0}", condition.GroupID);
            }

            // Three-way filter: true requires 1, false accepts 0 or NULL, and null adds nothing.
            // HasPassword and AllGrant below follow the same pattern.
            if (condition.IsMasterCard != null && condition.IsMasterCard.Value)
            {
                sql += string.Format(" AND b.IsMasterCard = {0}", 1);
            }
            else if (condition.IsMasterCard != null && !condition.IsMasterCard.Value)
            {
                sql += " AND (b.IsMasterCard = 0 OR b.IsMasterCard IS NULL)";
            }

            if (condition.HasPassword != null && condition.HasPassword.Value)
            {
                sql += string.Format(" AND b.HasPsw = {0}", 1);
            }
            else if (condition.HasPassword != null && !condition.HasPassword.Value)
            {
                sql += " AND (b.HasPsw = 0 OR b.HasPsw IS NULL)";
            }

            if (condition.HolidayLevel > 0)
            {
                sql += string.Format(" AND b.HolidayLevel = {0}", condition.HolidayLevel);
            }
            if (condition.AllGrant != null && condition.AllGrant.Value)
            {
                sql += string.Format(" AND b.AllGrant = {0}", 1);
            }
            else if (condition.AllGrant != null && !condition.AllGrant.Value)
            {
                sql += " AND (b.AllGrant = 0 OR b.AllGrant IS NULL)";
            }
            if (condition.GrantID > 0)
            {
                sql += string.Format(" AND b.GrantID = {0}", condition.GrantID);
            }
            if (condition.IssueOperID > 0)
            {
                sql += string.Format(" AND a.IssueOperID = {0}", condition.IssueOperID);
            }
            // CONVERT style 120 renders the column as "yyyy-mm-dd hh:mi:ss" text. The bounds are
            // therefore compared as strings and only order correctly if DateUtil.Format produces
            // the same layout.
            if (!DateUtil.IsEmpty(condition.IssueDateStart))
            {
                sql += string.Format(" AND CONVERT(varchar,b.IssueDateTime,120) >= '{0}'", DateUtil.Format(condition.IssueDateStart));
            }
            if (!DateUtil.IsEmpty(condition.IssueDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,b.IssueDateTime,120) <= '{0}'", DateUtil.Format(condition.IssueDateEnd));
            }
            if (!DateUtil.IsEmpty(condition.StartDateStart))
            {
                sql += string.Format(" AND CONVERT(varchar,b.StartDate,120) >= '{0}'", DateUtil.Format(condition.StartDateStart));
            }
            if (!DateUtil.IsEmpty(condition.StartDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,b.StartDate,120) <= '{0}'", DateUtil.Format(condition.StartDateEnd));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateStart))
            {
                sql += string.Format(" AND CONVERT(varchar,b.ExpiryDate,120) >= '{0}'", DateUtil.Format(condition.ExpiryDateStart));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,b.ExpiryDate,120) <= '{0}'", DateUtil.Format(condition.ExpiryDateEnd));
            }

            if (!string.IsNullOrEmpty(condition.RelateCardID))
            {
                sql += string.Format(" AND a.RelateCardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.RelateCardID));
            }
            if (!string.IsNullOrEmpty(condition.RelateCardNo))
            {
                sql += string.Format(" AND a.RelateCardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.RelateCardNo));
            }
            // Substring match: a Remark filter of "gate" matches any remark that contains it.
            if (!string.IsNullOrEmpty(condition.Remark))
            {
                sql += string.Format(" AND a.Remark LIKE '%{0}%'", SqlUtil.GetValue4SqlServer(condition.Remark));
            }


            string statuesSQLWhere = SqlUtil.GetSqlWhere("b.CardStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(statuesSQLWhere))
            {
                sql += string.Format(" AND ({0})", statuesSQLWhere);
            }

            if (condition.UpdateOperID > 0)
            {
                sql += string.Format(" AND b.LMOperID = {0}", condition.UpdateOperID);
            }
            if (!DateUtil.IsEmpty(condition.UpdateDateStart))
            {
                sql += string.Format(" AND CONVERT(varchar,b.LMDateTime,120) >= '{0}'", DateUtil.Format(condition.UpdateDateStart));
            }
            if (!DateUtil.IsEmpty(condition.UpdateDateEnd))
            {
                sql += string.Format(" AND CONVERT(varchar,b.LMDateTime,120) <= '{0}'", DateUtil.Format(condition.UpdateDateEnd));
            }

            if (condition.UploadStatus != null)
            {
                
                // Status 0 also matches NULL, so rows with no status count the same as rows with
                // 0.
                if(condition.UploadStatus == 0)
                    sql += string.Format(" AND (b.UploadStatus is null OR b.UploadStatus = {0}) ", condition.UploadStatus);
                else
                    sql += string.Format(" AND b.UploadStatus = {0} ", condition.UploadStatus);
            }

            return sql;
        }

        #endregion
    }
}
