/*
 * Reads and writes access-control card records split across Pub_CardInfo (alias a) and
 * Acss_CardInfo (alias b), joined on CardNo. Every read formats SQL_GET with the language ID and
 * an optional top clause, then appends filters that begin with AND. Each read passes this object
 * to DBAccessor.Query as the row processor, so every row goes through ProcessResultSet, which also
 * fetches the card holder through the lazily created UserDao. GetWhere turns a CardConditionModel
 * into that AND chain. SaveCard runs its lookups, its inserts or update, and its operation log
 * inside one DBAccessor transaction that is committed at the end or rolled back on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Pub.User;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 通行拉卡数据处理SqlServer实现
    /// </summary>
    public class CardDaoSqlServer : DaoBase, CardDao, DBResultSetProcessor
    {
        #region SQL语句

        /// <summary>
        /// Template with two slots: {0} is Config.LangID for the two Sys_TypeList name lookups, and
        /// {1} sits right after SELECT and receives either an empty string or "top N". The query
        /// ends inside its WHERE clause, which is why every filter appended to it starts with AND.
        /// Because of the comma join, a card present in only one of the two tables is never
        /// returned. The lookup subqueries yield NULL when nothing matches, which ProcessResultSet
        /// turns into an empty string.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT {1} a.AutoID,a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.IssueOperID,a.RelateCardID,a.RelateCardNo,a.SourceUserNo
                  ,a.Remark
                  ,b.SyncType,b.SyncVersion,b.CardTypeID,b.UserGroupID AS GroupID,b.CardStatus
                  ,b.IsMasterCard,b.HasPsw,b.Psw,b.HolidayLevel,b.AllGrant
                  ,b.GrantID,b.StartDate,b.ExpiryDate,b.IssueDateTime,b.LMOperID
                  ,b.LMDateTime
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'AcessCardType' AND ItemID = b.CardTypeID) AS CardType
                  ,(SELECT GroupName FROM Park_UserGroupM WHERE GroupID = b.UserGroupID) AS GroupName
              FROM Pub_CardInfo a, Acss_CardInfo b
             WHERE a.CardNo = b.CardNo
        ";

        #endregion

        #region 向外提供的内部变量

        private UserDao _userDao;
        /// <summary>
        /// 用户信息数据库操作
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                // Created through ObjectFactory on the first read and reused afterwards, so the
                // DAO is only resolved once a row with a user number is processed.
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>();
                }

                return _userDao;
            }
        }

        #endregion

        #region ResultSet处理方法

        /// <summary>
        /// 获取ResultSet处理方法
        /// </summary>
        /// <param name="row">数据返回行</param>
        /// <returns>对象型数据</returns>
        public Object ProcessResultSet(DataRow row)
        {
            // Called by DBAccessor once per result row of SQL_GET, so the column names here must
            // match the aliases there (CardMaterialID, GroupID and so on). SyncType and
            // SyncVersion are converted without a DBNull check, so these columns must hold values;
            // Convert.ToInt32 throws on DBNull.
            CardModel model = new CardModel();
            model.SyncType = Convert.ToInt32(row["SyncType"]);
            model.SyncVersion = Convert.ToInt32(row["SyncVersion"]);

            // Convert.ToString maps DBNull to an empty string, so the text columns need no null
            // check; the NumNo column is exposed as CardCode.
            model.CardNo = Convert.ToString(row["CardNo"]);
            model.UserNo = Convert.ToString(row["UserNo"]);
            model.CardID = Convert.ToString(row["CardID"]);
            model.CardCode = Convert.ToString(row["NumNo"]);
            // Nullable numeric and date columns are copied only when present, and otherwise keep
            // the model's default.
            if (DBNull.Value != row["CardMaterialID"])
            {
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            model.CardMaterial = Convert.ToString(row["CardMaterial"]);
            if (DBNull.Value != row["CardTypeID"])
            {
                model.CardTypeID = Convert.ToInt32(row["CardTypeID"]);
            }
            model.CardType = Convert.ToString(row["CardType"]);
            if (DBNull.Value != row["GroupID"])
            {
                model.GroupID = Convert.ToInt32(row["GroupID"]);
            }
            model.GroupName = Convert.ToString(row["GroupName"]);

            // NULL is read as false for the three flag columns, which is the same meaning GetWhere
            // gives NULL when filtering on false.
            if (DBNull.Value != row["IsMasterCard"])
            {
                model.IsMasterCard = Convert.ToBoolean(row["IsMasterCard"]);
            }
            else
            {
                model.IsMasterCard = false;
            }
            if (DBNull.Value != row["HasPsw"])
            {
                model.HasPassword = Convert.ToBoolean(row["HasPsw"]);
            }
            else
            {
                model.HasPassword = false;
            }
            if (DBNull.Value != row["Psw"])
            {
                model.Password = Convert.ToString(row["Psw"]);
            }
            if (DBNull.Value != row["HolidayLevel"])
            {
                model.HolidayLevel = Convert.ToInt32(row["HolidayLevel"]);
            }
            if (DBNull.Value != row["AllGrant"])
            {
                model.AllGrant = Convert.ToBoolean(row["AllGrant"]);
            }
            else
            {
                model.AllGrant = false;
            }
            if (DBNull.Value != row["GrantID"])
            {
                model.GrantID = Convert.ToInt32(row["GrantID"]);
            }

            if (DBNull.Value != row["IssueOperID"])
            {
                model.IssueOperID = Convert.ToInt32(row["IssueOperID"]);
            }
            // IssueDate, StartDate and ExpiryDate all come from the Acss_CardInfo side (b), not
            // from Pub_CardInfo.
            if (DBNull.Value != row["IssueDateTime"])
            {
                model.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }
            if (DBNull.Value != row["StartDate"])
            {
                model.StartDate = Convert.ToDateTime(row["StartDate"]);
            }
            if (DBNull.Value != row["ExpiryDate"])
            {
                model.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            }
            model.RelateCardID = Convert.ToString(row["RelateCardID"]);
            model.RelateCardNo = Convert.ToString(row["RelateCardNo"]);
            model.Remark = Convert.ToString(row["Remark"]);

            // Status is the CardStatus of Acss_CardInfo; the separate CardStatus column that
            // SaveCard writes into Pub_CardInfo is not read here.
            if (DBNull.Value != row["CardStatus"])
            {
                model.Status = Convert.ToInt32(row["CardStatus"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            //用户信息
            if (!string.IsNullOrEmpty(model.UserNo))
            {
                // A card without a user number gets no UserInfo. Otherwise one extra GetUser query
                // runs per row, so a list of 100 cards with holders issues 100 user lookups after
                // the main query.
                model.UserInfo = UserDao.GetUser(model.UserNo);
            }
            return model;
        }

        #endregion

        #region GetCard

        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡信息业务对象</returns>
        public CardModel GetCard(string cardNo)
        {
            // Formats SQL_GET without a top clause and narrows it by card number. If several rows
            // match, only the first one returned is kept, and null signals that nothing matched.
            List<CardModel> models = DBAccessor.Query<CardModel>(string.Format(SQL_GET, Config.LangID, "") +
                        string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo)), this);

            if (models != null && models.Count != 0)
            {
                return models[0];
            }
            return null;
        }

        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="userNo">员工号</param>
        /// <returns>卡信息业务对象</returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            // Same lookup, keyed on Pub_CardInfo.UserNo. A user holding several cards gets just
            // the first row, and since the query has no ORDER BY, the SQL does not fix which row
            // that is.
            List<CardModel> models = DBAccessor.Query<CardModel>(string.Format(SQL_GET, Config.LangID, "") +
                        string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(userNo)), this);

            if (models != null && models.Count != 0)
            {
                return models[0];
            }
            return null;
        }

        #endregion

        #region GetCardList

        /// <summary>
        /// 获取卡信息业务对象
        /// </summary>
        /// <param name="condition">卡信息查询条件</param>
        /// <returns>卡信息业务对象列表</returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            string sql = null;
            // condition is dereferenced here before GetWhere's own null check, so it must not be
            // null. A null TopCount means no limit; a TopCount of 50 makes the query start with
            // "SELECT top 50 a.AutoID".
            if (condition.TopCount == null)
            {
                sql = string.Format(SQL_GET, Config.LangID, "") + GetWhere(condition);
            }
            else
            {
                sql = string.Format(SQL_GET, Config.LangID, "top " + condition.TopCount) + GetWhere(condition);
            }

            return DBAccessor.Query<CardModel>(sql, this);
        }

        #endregion

        #region
        /// <summary>
        /// 更新拉卡信息上传状态
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <param name="uploadStatus">上传状态2上传成功3失败</param>
        /// <returns>1成功，0失败-1</returns>
        public int UpdateCardInfoUploadStatus(string cardId, int uploadStatus)
        {
            // Despite the parameter name, the value is matched against the cardNo column. Only
            // Acss_CardInfo.UploadStatus changes, and the result is whatever
            // DBAccessor.ExecuteNonQuery reports.
            string sql = string.Format(" update Acss_CardInfo set UploadStatus = {1} where cardNo = '{0}' ", SqlUtil.GetValue4SqlServer(cardId), uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }
        #endregion

        #region 禁用员工对应的通行卡
        /// <summary>
        /// 禁用员工对应的通行卡
        /// </summary>
        /// <param name="personCode">员工编号</param>
        /// <returns>1成功，0失败-1</returns>
        public int InvalidateCardInfo(string personCode)
        {
            // Sets cardstatus 6 on every Acss_CardInfo row whose Pub_CardInfo entry carries the
            // UserNo of a Pub_HR_User with this PersonCode. All of that person's cards change at
            // once, across every user row sharing the code, while Pub_CardInfo.CardStatus is left
            // untouched.
            string sql = string.Format(
                @" 
                    UPDATE Acss_CardInfo SET cardstatus = 6
                    FROM Acss_CardInfo
                    INNER JOIN Pub_CardInfo ON Acss_CardInfo.CardNo = Pub_CardInfo.CardNo
                    WHERE EXISTS( 
	                    SELECT TOP 1 1 FROM Pub_HR_User WHERE Pub_HR_User.PersonCode = '{0}' AND Pub_HR_User.UserNo = Pub_CardInfo.UserNo
	                    ) ", SqlUtil.GetValue4SqlServer(personCode));
            return DBAccessor.ExecuteNonQuery(sql);
        }
        #endregion
        #region SaveCard 发卡操作

        /// <summary>
        /// 新建，编辑卡信息
        /// </summary>
        /// <param name="model">卡信息的业务模型</param>
        /// <returns>是否成功</returns>
        public bool SaveCard(CardModel model)
        {
            // Everything below runs in one transaction, and true is returned only when the commit
            // is reached. Exceptions are caught and turned into false rather than passed to the
            // caller.
            try
            {
                DBAccessor.BeginTransaction();

                // model.UserNo is matched against IdentityNo, and the UserNo found is what both
                // branches store.
                string sql = string.Format("select top 1 UserNo from Pub_HR_User where IdentityNo='{0}'", SqlUtil.GetValue4SqlServer(model.UserNo));

                Object userNoObj = DBAccessor.ExecuteScalar(sql);
                // Returns false after rolling back the open transaction.
                if (userNoObj == null)
                {
                    DBAccessor.RollbackTransaction();
                    return false;
                }

                // An existence check on the card number alone chooses the branch. With no
                // Pub_CardInfo row, a brand-new card is inserted into both tables; otherwise only
                // the existing Pub_CardInfo row is reassigned.
                sql = string.Format("SELECT 1 FROM Pub_CardInfo WHERE CardNo='{0}'", SqlUtil.GetValue4SqlServer(model.CardNo));
                Object cardObj = DBAccessor.ExecuteScalar(sql);
                if (cardObj == null)
                {
                    // The card number is written to both CardNo and NumNo, so the CardCode read
                    // back later equals CardNo. IssueDate and StartDate are turned into text by
                    // string.Format's default conversion, unlike the operation log below, which
                    // uses an explicit yyyy-MM-dd HH:mm:ss format.
                    sql = "INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo,UserNo, CardStatus,IssueDateTime,StartDateTime, CardMaterial, CardType) \r\n" +
                            "VALUES('{0}','{1}', '{0}', '{2}',3,'{3}','{4}', 49,0)";
                    sql = string.Format(sql, SqlUtil.GetValue4SqlServer(model.CardNo), SqlUtil.GetValue4SqlServer(model.CardID), SqlUtil.GetValue4SqlServer(Convert.ToString(userNoObj)), model.IssueDate, model.StartDate);
                    DBAccessor.ExecuteNonQuery(sql);

                    // {1} appears twice, so LMDateTime receives the same StartDate value as
                    // StartDate. GrantID is inserted unquoted as a number, and UserGroupID is
                    // fixed at 0.
                    sql = "INSERT INTO Acss_CardInfo(CardNo,CardTypeID, CardStatus, IsMasterCard, HolidayLevel, StartDate, LMDateTime, GrantID, ExpiryDate, IssueDateTime, UserGroupID) \r\n" +
                             "VALUES('{0}', 6, 1, 1, 1, '{1}', '{1}', {2}, '{3}', '{4}', 0)";
                    sql = string.Format(sql, SqlUtil.GetValue4SqlServer(model.CardNo), model.StartDate, model.GrantID, model.ExpiryDate, model.IssueDate);
                    DBAccessor.ExecuteNonQuery(sql);

                    // Records the issue in Pub_CardOperate with CardOperType 3, OperID 1 and the
                    // current local time; the update branch logs CardOperType 2 instead.
                    sql = string.Format(" insert into Pub_CardOperate(CardNo,OperDateTime,CardOperType,OperID) \r\n" +
                            "values('{0}','{1}',3,1)", SqlUtil.GetValue4SqlServer(model.CardNo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    DBAccessor.ExecuteNonQuery(sql);
                }
                else
                {
                    // The update branch stores the UserNo found by the IdentityNo lookup, as
                    // the insert branch does.
                    sql = string.Format("UPDATE Pub_CardInfo SET CardStatus=3, UserNo='{0}' WHERE CardNo='{1}'", SqlUtil.GetValue4SqlServer(Convert.ToString(userNoObj)), SqlUtil.GetValue4SqlServer(model.CardNo));
                    // Only Pub_CardInfo changes here. The Acss_CardInfo row keeps its existing
                    // status, dates and grant, and the model's CardID, dates and GrantID are not
                    // used in this branch.
                    DBAccessor.ExecuteNonQuery(sql);

                    sql = string.Format(" insert into Pub_CardOperate(CardNo,OperDateTime,CardOperType,OperID) \r\n" +
                            "values('{0}','{1}',2,1)", SqlUtil.GetValue4SqlServer(model.CardNo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    DBAccessor.ExecuteNonQuery(sql);
                }
                
                // The commit runs only after every statement of the chosen branch succeeded; an
                // exception from any of them, or from the commit itself, lands in the catch.
                DBAccessor.CommitTransaction();
                return true;

            }
            catch (Exception)
            {
                // Rolls back whatever part of the transaction ran and reports false; the exception
                // itself is discarded.
                DBAccessor.RollbackTransaction();
                return false;
            }
        }

        #endregion
        #region 处理Where条件语句

        /// <summary>
        /// 拉卡信息查询条件
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>拉卡信息查询条件</returns>
        private string GetWhere(CardConditionModel condition)
        {
            // Builds the filter as a chain of " AND ..." fragments appended after SQL_GET's WHERE.
            // A null condition, or one with nothing set, yields an empty string, meaning no extra
            // filtering. Numeric criteria count as set only when greater than 0, so 0 cannot be
            // used to search for a zero value.
            if (condition == null)
            {
                return string.Empty;
            }

            string sqlWhere = string.Empty;
            if (condition.SyncType > 0)
            {
                sqlWhere += string.Format(" AND b.SyncType = {0}", condition.SyncType);
            }
            // SyncVersion filters with strictly greater than, not equality: a SyncVersion of 5
            // returns only rows whose version is above 5.
            if (condition.SyncVersion > 0)
            {
                sqlWhere += string.Format(" AND b.SyncVersion > {0}", condition.SyncVersion);
            }
            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                sqlWhere += string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }
            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                sqlWhere += string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }
            if (!string.IsNullOrEmpty(condition.CardID))
            {
                sqlWhere += string.Format(" AND a.CardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardID));
            }
            if (!string.IsNullOrEmpty(condition.CardCode))
            {
                sqlWhere += string.Format(" AND a.NumNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardCode));
            }
            // SqlUtil.GetSqlWhere builds an expression for the list of IDs, and an empty result
            // adds nothing. The parentheses keep the generated expression grouped under the
            // surrounding AND.
            string sqlCardMaterial = SqlUtil.GetSqlWhere("a.CardMaterial", condition.CardMaterialIDs);
            if (!string.IsNullOrEmpty(sqlCardMaterial))
            {
                sqlWhere += string.Format(" AND ({0})", sqlCardMaterial);
            }
            string sqlCardType = SqlUtil.GetSqlWhere("b.CardTypeID", condition.CardTypeIDs);
            if (!string.IsNullOrEmpty(sqlCardType))
            {
                sqlWhere += string.Format(" AND ({0})", sqlCardType);
            }
            if (condition.GroupID > 0)
            {
                sqlWhere += string.Format(" AND b.UserGroupID = {0}", condition.GroupID);
            }            
            // Nullable flag: null adds no filter, true requires 1, and false also accepts NULL,
            // matching ProcessResultSet's reading of NULL as false.
            if (condition.IsMasterCard != null && condition.IsMasterCard.Value)
            {
                sqlWhere += string.Format(" AND b.IsMasterCard = {0}", 1);
            }
            else if (condition.IsMasterCard != null && !condition.IsMasterCard.Value)
            {
                sqlWhere += string.Format(" AND (b.IsMasterCard = 0 OR b.IsMasterCard IS NULL)");
            }
            if (condition.HasPassword != null && condition.HasPassword.Value)
            {
                sqlWhere += string.Format(" AND b.HasPsw = {0}", 1);
            }
            else if (condition.HasPassword != null && !condition.HasPassword.Value)
            {
                sqlWhere += string.Format(" AND (b.HasPsw = 0 OR b.HasPsw IS NULL)");
            }
            if (condition.HolidayLevel > 0)
            {
                sqlWhere += string.Format(" AND b.HolidayLevel = {0}", condition.HolidayLevel);
            }
            if (condition.AllGrant != null && condition.AllGrant.Value)
            {
                sqlWhere += string.Format(" AND b.AllGrant = {0}", 1);
            }
            else if (condition.AllGrant != null && !condition.AllGrant.Value)
            {
                sqlWhere += string.Format(" AND (b.AllGrant = 0 OR b.AllGrant IS NULL)");
            }
            if (condition.GrantID > 0)
            {
                sqlWhere += string.Format(" AND b.GrantID = {0}", condition.GrantID);
            }
            if (condition.IssueOperID > 0)
            {
                sqlWhere += string.Format(" AND a.IssueOperID = {0}", condition.IssueOperID);
            }
            // Date bounds are inclusive. The column is converted with SQL Server style 120
            // (yyyy-mm-dd hh:mi:ss) and compared as a string against the output of
            // DateUtil.Format.
            if (!DateUtil.IsEmpty(condition.IssueDateStart))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.IssueDateTime,120) >= '{0}'", DateUtil.Format(condition.IssueDateStart));
            }
            if (!DateUtil.IsEmpty(condition.IssueDateEnd))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.IssueDateTime,120) <= '{0}'", DateUtil.Format(condition.IssueDateEnd));
            }
            if (!DateUtil.IsEmpty(condition.StartDateStart))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.StartDate,120) >= '{0}'", DateUtil.Format(condition.StartDateStart));
            }
            if (!DateUtil.IsEmpty(condition.StartDateEnd))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.StartDate,120) <= '{0}'", DateUtil.Format(condition.StartDateEnd));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateStart))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.ExpiryDate,120) >= '{0}'", DateUtil.Format(condition.ExpiryDateStart));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateEnd))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.ExpiryDate,120) <= '{0}'", DateUtil.Format(condition.ExpiryDateEnd));
            }
            if (!string.IsNullOrEmpty(condition.RelateCardID))
            {
                sqlWhere += string.Format(" AND a.RelateCardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.RelateCardID));
            }
            if (!string.IsNullOrEmpty(condition.RelateCardNo))
            {
                sqlWhere += string.Format(" AND a.RelateCardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.RelateCardNo));
            }
            if (!string.IsNullOrEmpty(condition.Remark))
            {
                // Remark matches as a substring anywhere in the column.
                sqlWhere += string.Format(" AND a.Remark LIKE '%{0}%'", SqlUtil.GetValue4SqlServer(condition.Remark));
            }
            string sqlStatus = SqlUtil.GetSqlWhere("b.CardStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(sqlStatus))
            {
                sqlWhere += string.Format(" AND ({0})", sqlStatus);
            }
            if (condition.UpdateOperID > 0)
            {
                sqlWhere += string.Format(" AND b.LMOperID = {0}", condition.UpdateOperID);
            }
            if (!DateUtil.IsEmpty(condition.UpdateDateStart))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.LMDateTime,120) >= '{0}'", DateUtil.Format(condition.UpdateDateStart));
            }
            if (!DateUtil.IsEmpty(condition.UpdateDateEnd))
            {
                sqlWhere += string.Format(" AND CONVERT(varchar,b.LMDateTime,120) <= '{0}'", DateUtil.Format(condition.UpdateDateEnd));
            }

            // UploadStatus 2 selects the opposite of equality: rows whose status is anything but
            // 2, with NULL counted as 0 and therefore included. 0 selects NULL or 0, and any other
            // value, say 3, selects exactly that value.
            if (condition.UploadStatus != null)
            {
                if (condition.UploadStatus == 2)
                    sqlWhere += " AND ISNULL(b.UploadStatus,0) <> 2";
                else if (condition.UploadStatus == 0)
                    sqlWhere += string.Format(" AND (b.UploadStatus is null OR b.UploadStatus = {0}) ", condition.UploadStatus);
                else
                    sqlWhere += string.Format(" AND b.UploadStatus = {0} ", condition.UploadStatus);
            }

            return sqlWhere;
        }

        #endregion
    }
}
