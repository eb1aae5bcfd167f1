/*
 * Reads and writes card rows in Pub_CardInfo on SQL Server and hands out new card numbers. Each
 * read fills SQL_GET with a language ID and an optional TOP clause, then appends a WHERE built
 * from the arguments. It passes this object to DBAccessor.Query, which calls ProcessResultSet once
 * per row; that mapper also loads the card's user through a lazily created UserDao. GetNewCardNo
 * keeps a running counter in Sys_InfoSet under a static lock, seeding it from the highest card
 * number in the table. LogoutCard wraps its status change and its operation log row in one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Pub.User;
using tordenia.os.Util;

namespace tordenia.os.Pub.Card
{
    /// <summary>
    /// 卡片Dao实现
    /// </summary>
    public class CardDaoSqlServer : DaoBase, CardDao, DBResultSetProcessor
    {
        /// <summary>
        /// Placeholder {0} is the language ID used to pick the localized CardMaterial text from
        /// Sys_TypeList; {1} is either empty or a "top N" clause placed right after SELECT. The
        /// text ends at FROM with alias a, so callers append a WHERE that refers to a.* columns. In
        /// the result, CardMaterial carries the localized text and CardMaterialID the raw code.
        /// </summary>
        private const string SQL_GET =
            @"
                SELECT {1} a.AutoID
                        ,a.CardNo
                        ,a.CardID
                        ,a.NumNo
                        ,a.UserNo
                        ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                        ,a.CardMaterial AS CardMaterialID
                        ,a.CardType
                        ,a.CardStatus
                        ,a.CntBalance
                        ,a.IssueDateTime
                        ,a.StartDateTime
                        ,a.ExpiryDateTime
                        ,a.ChangeDateTime
                        ,a.WebDel
                        ,a.WebUpdate
                        ,a.IssueOperID
                        ,a.Remark
                        ,a.RelateCardID
                        ,a.RelateCardNo
                        ,a.ElevatorCardNo
                        ,a.HasSend
                        ,a.RelateNumNo
                        ,a.CardStatusStr
                        ,a.Issuer
                        ,a.CardMaterialStr
                        ,a.SourceUserNo
                        ,a.UploadStatus
                    FROM Pub_CardInfo a
        ";

        /// <summary>
        /// Created on first access through the UserDao property, so the factory is only asked once
        /// a mapped row actually has a user number.
        /// </summary>
        private UserDao _userDao;
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>();
                }

                return _userDao;
            }
        }

        /// <summary>
        /// 最小卡号
        /// </summary>
        protected string MinCardNo
        {
            // Read from configuration on every access; a missing or empty "MinCardNo" setting
            // falls back to "1000000000". GetNewCardNo uses both its value and its length, which
            // sets the width that short numbers are padded to.
            get
            {
                string minCardNo = Config.Get("MinCardNo");
                if (string.IsNullOrEmpty(minCardNo))
                {
                    return "1000000000";
                }
                return minCardNo;
            }
        }

        /// <summary>
        /// 锁对象
        /// </summary>
        protected static object _lockNewCardNo = new object();

        /// <summary>
        /// 处理数据集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // DBAccessor.Query calls this for each row of a SQL_GET result. String columns go
            // through Convert.ToString, which turns DBNull into an empty string. Numeric and date
            // columns are checked for DBNull first and otherwise keep the model's defaults.
            CardModel model = new CardModel();
            model.CardNo = Convert.ToString(row["CardNo"]);
            model.UserNo = Convert.ToString(row["UserNo"]);
            model.CardID = Convert.ToString(row["CardID"]);
            // The NumNo column is exposed as CardCode; GetWhere maps CardCode back to a.NumNo when
            // filtering.
            model.CardCode = Convert.ToString(row["NumNo"]);

            if (!(row["CardMaterialID"] is DBNull))
            {
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }

            model.CardMaterial = Convert.ToString(row["CardMaterial"]);
            model.CardType = Convert.ToString(row["CardType"]);

            if (!(row["IssueOperID"] is DBNull))
            {
                model.IssueOperID = Convert.ToInt32(row["IssueOperID"]);
            }

            if (!(row["IssueDateTime"] is DBNull))
            {
                model.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }

            if (!(row["StartDateTime"] is DBNull))
            {
                model.StartDate = Convert.ToDateTime(row["StartDateTime"]);
            }

            if (!(row["ExpiryDateTime"] is DBNull))
            {
                model.ExpiryDate = Convert.ToDateTime(row["ExpiryDateTime"]);
            }

            model.RelateCardID = Convert.ToString(row["RelateCardID"]);
            model.RelateCardNo = Convert.ToString(row["RelateCardNo"]);
            model.Remark = Convert.ToString(row["Remark"]);

            if (!(row["CardStatus"] is DBNull))
            {
                model.Status = Convert.ToInt32(row["CardStatus"]);
            }
            // This runs one extra user lookup per mapped row. Rows whose UserNo is NULL have
            // become "" above and skip it, leaving UserInfo unset.
            if (!string.IsNullOrEmpty(model.UserNo))
            {
                model.UserInfo = UserDao.GetUser(model.UserNo);
            }

            return model;
        }

        /// <summary>
        /// 得到卡片信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CardModel GetCard(string cardNo)
        {
            // No TOP clause is used. If several rows match, only the first one returned is used;
            // null comes back when nothing matches or the query itself returns null.
            string sql = string.Format(SQL_GET, Config.LangID, "") +
                         string.Format(" where a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo));
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// 根据人员编号得到卡片信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            // Works like GetCard but is keyed by user number. When a user holds several cards, the
            // first row the database returns wins, since no ORDER BY decides which.
            string sql = string.Format(SQL_GET, Config.LangID, "") +
                         string.Format(" where a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(userNo));
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// 得到卡片列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            string sql;
            // Example: TopCount 50 yields "SELECT top 50 a.AutoID ...". A null condition gives an
            // empty WHERE from GetWhere and so returns every card.
            if (condition != null && condition.TopCount.HasValue)
            {
                sql = string.Format(SQL_GET, Config.LangID, "top " + condition.TopCount) + GetWhere(condition);
            }
            else
            {
                sql = string.Format(SQL_GET, Config.LangID, "") + GetWhere(condition);
            }
            return DBAccessor.Query<CardModel>(sql, this);
        }

        /// <summary>
        /// 获得最大的卡号值（取卡片表的最大值）
        /// </summary>
        /// <returns></returns>
        public string GetMaxCardNo()
        {
            // MAX is taken over CardNo as stored. An empty table yields NULL, which is returned as
            // null so GetNewCardNo can fall back to MinCardNo.
            object value = DBAccessor.ExecuteScalar("SELECT MAX(CardNo) FROM Pub_CardInfo");
            if (value == null || DBNull.Value == value)
            {
                return null;
            }
            return value.ToString();
        }

        /// <summary>
        /// 得到系统内下个卡号(线程安全)
        /// 每次生成卡号增加1，避免重复。
        /// 步骤：
        /// 1.总计数列取当前值，无值时取卡片表的最大卡号；
        /// 2.取出的值加1，长度不足最小卡号长度时以1开头、前面以0补全；
        /// 3.将新值写回总计数列。
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewCardNo()
        {
            // Records whether the counter row was absent, which decides between INSERT and UPDATE
            // when the new value is written back.
            bool isNew = false;
            // The static lock makes concurrent callers in this process run the read, increment and
            // write-back one at a time, so two of them cannot read the same counter value here.
            lock (_lockNewCardNo)
            {
                object value =
                    DBAccessor.ExecuteScalar(
                        "Select ItemValue from Sys_InfoSet where SysType='System' and ItemName='MaxCardNo'");
                string maxNo = null == value || DBNull.Value == value ? null : value.ToString();
                if (string.IsNullOrEmpty(maxNo))
                {
                    // On the first call the counter is seeded from the card table; the seed is
                    // then incremented like a stored counter value.
                    maxNo = GetMaxCardNo();
                    isNew = true;
                }

                if (string.IsNullOrEmpty(maxNo))
                {
                    // With neither a counter nor any card, the first number handed out is
                    // MinCardNo itself, not MinCardNo plus one.
                    maxNo = MinCardNo;
                }
                else
                {
                    long maxCardNo = 0;
                    // A value that does not parse as long restarts from MinCardNo.
                    if (long.TryParse(maxNo, out maxCardNo))
                    {
                        ++maxCardNo;
                        // Example with MinCardNo "1000000000" (length 10): a stored "1000000005"
                        // becomes "1000000006". A stored "42" is shorter, so 43 is padded to 9
                        // digits and prefixed with 1, giving "1000000043".
                        if (maxNo.Length >= MinCardNo.Length)
                        {
                            maxNo = maxCardNo.ToString();
                        }
                        else
                        {
                            maxNo = "1" + maxCardNo.ToString().PadLeft(MinCardNo.Length - 1, '0');
                        }
                    }
                    else
                    {
                        maxNo = MinCardNo;
                    }
                }

                // The INSERT creates the counter row the first time; later calls UPDATE it. In
                // both cases the stored value equals the returned number, so the next call
                // continues from it.
                if (isNew)
                {
                    DBAccessor.ExecuteNonQuery(
                        string.Format(
                            "insert into Sys_InfoSet(SysType,ItemName,ItemValue) values('System','MaxCardNo','{0}')",
                            maxNo));
                }
                else
                {
                    DBAccessor.ExecuteNonQuery(
                        string.Format(
                            "update Sys_InfoSet set ItemValue='{0}' where SysType='System' and ItemName='MaxCardNo'",
                            maxNo));
                }
                return maxNo;
            }
        }

        /// <summary>
        /// 更新卡片同步状态
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public int UpdateCardInfoUploadStatus(string cardId, int uploadStatus)
        {
            // The cardId argument is matched against the CardNo column. The method returns the
            // number of rows changed.
            string sql = string.Format(" update pub_CardInfo set UploadStatus = {1} where cardNo = '{0}' ",
                SqlUtil.GetValue4SqlServer(cardId), uploadStatus);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 根据人员工号失效卡片信息
        /// </summary>
        /// <param name="personCode"></param>
        /// <returns></returns>
        public int InvalidateCardInfoByPersonCode(string personCode)
        {
            // 若用户已经删除则不处理
            string sql = string.Format(
                " update Pub_CardInfo SET cardstatus = 6 WHERE EXISTS(SELECT TOP 1 1 FROM Pub_HR_User WHERE PersonCode = '{0}' AND UserNo = Pub_CardInfo.UserNo) ",
                SqlUtil.GetValue4SqlServer(personCode));
            // Sets CardStatus to 6, the same value LogoutCard writes. It returns the number of
            // cards changed, which is zero when no user has that PersonCode.
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 退卡
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public bool LogoutCard(string cardNo)
        {
            // Both statements below run inside the transaction opened here and become visible
            // together when it is committed.
            DBAccessor.BeginTransaction();

            string sql =
                string.Format(
                    " update pub_CardInfo set CardStatus = 6 where cardNo = '{0}' ",
                    SqlUtil.GetValue4SqlServer(cardNo));
            // The row count is not checked, so an unknown card number still gets a log row and a
            // true result.
            DBAccessor.ExecuteNonQuery(sql);

            // CardOperType = 3:退卡
            string sql2 = string.Format(
                           " insert into Pub_CardOperate(CardNo,OperDateTime,CardOperType,OperID) \r\n" +
                           "values('{0}','{1}',3,1)", SqlUtil.GetValue4SqlServer(cardNo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // The operator ID is fixed at 1 and the time comes from the local clock, formatted as
            // "yyyy-MM-dd HH:mm:ss".
            DBAccessor.ExecuteNonQuery(sql2);

            DBAccessor.CommitTransaction();

            // The result is true whenever the calls above return without throwing.
            return true;
        }

        private string GetWhere(CardConditionModel condition)
        {
            // A null condition adds no WHERE at all, so the caller's query is unfiltered.
            if (null == condition)
            {
                return string.Empty;
            }
            // The "1=1" term lets every filter below be appended the same way as " AND ...", even
            // when none of them applies.
            string where = " where 1=1 ";

            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                where += string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }
            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                where += string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }
            if (!string.IsNullOrEmpty(condition.CardID))
            {
                where += string.Format(" AND a.CardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardID));
            }
            if (!string.IsNullOrEmpty(condition.CardCode))
            {
                where += string.Format(" AND a.NumNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardCode));
            }

            // The expression SqlUtil.GetSqlWhere builds for the list of material codes is wrapped
            // in parentheses, so whatever it contains stays grouped against the surrounding AND
            // terms.
            string sqlWhere = SqlUtil.GetSqlWhere("a.CardMaterial", condition.CardMaterialIDs);
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                where += string.Format(" AND ({0})", sqlWhere);
            }

            // An operator ID of 0 or less means no operator filter.
            if (condition.IssueOperID > 0)
            {
                where += string.Format(" AND a.IssueOperID = {0}", condition.IssueOperID);
            }

            // Dates are compared as text. CONVERT style 120 renders the column as yyyy-mm-dd
            // hh:mi:ss, and the bound is the DateUtil.Format output; both ends of each range are
            // inclusive.
            if (!DateUtil.IsEmpty(condition.IssueDateStart))
            {
                where += string.Format(" AND CONVERT(varchar,a.IssueDateTime,120) >= '{0}'",
                    DateUtil.Format(condition.IssueDateStart));
            }
            if (!DateUtil.IsEmpty(condition.IssueDateEnd))
            {
                where += string.Format(" AND CONVERT(varchar,a.IssueDateTime,120) <= '{0}'",
                    DateUtil.Format(condition.IssueDateEnd));
            }

            if (!DateUtil.IsEmpty(condition.StartDateStart))
            {
                where += string.Format(" AND CONVERT(varchar,a.StartDateTime,120) >= '{0}'",
                    DateUtil.Format(condition.StartDateStart));
            }
            if (!DateUtil.IsEmpty(condition.StartDateEnd))
            {
                where += string.Format(" AND CONVERT(varchar,a.StartDateTime,120) <= '{0}'",
                    DateUtil.Format(condition.StartDateEnd));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateStart))
            {
                where += string.Format(" AND CONVERT(varchar,a.ExpiryDateTime,120) >= '{0}'",
                    DateUtil.Format(condition.ExpiryDateStart));
            }
            if (!DateUtil.IsEmpty(condition.ExpiryDateEnd))
            {
                where += string.Format(" AND CONVERT(varchar,a.ExpiryDateTime,120) <= '{0}'",
                    DateUtil.Format(condition.ExpiryDateEnd));
            }

            if (!string.IsNullOrEmpty(condition.RelateCardID))
            {
                where += string.Format(" AND a.RelateCardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.RelateCardID));
            }
            if (!string.IsNullOrEmpty(condition.RelateCardNo))
            {
                where += string.Format(" AND a.RelateCardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.RelateCardNo));
            }

            // The remark filter is a substring match, with the value escaped before it is wrapped
            // in % signs.
            if (!string.IsNullOrEmpty(condition.Remark))
            {
                where += string.Format(" AND a.Remark LIKE '%{0}%'",
                    SqlUtil.GetValue4SqlServer(condition.Remark));
            }

            string sqlWhere2 = SqlUtil.GetSqlWhere("a.CardStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(sqlWhere2))
            {
                where += string.Format(" AND ({0})", sqlWhere2);
            }

            // A requested UploadStatus of 0 also matches rows where the column is NULL. Any other
            // value must match exactly.
            if (condition.UploadStatus != null)
            {
                if (condition.UploadStatus == 0 && condition.UploadStatus != null)
                    where += String.Format(" AND (a.UploadStatus is null OR a.UploadStatus = {0}) ", condition.UploadStatus);
                else
                    where += String.Format(" AND a.UploadStatus = {0} ", condition.UploadStatus);
            }

            return where;
        }
    }
}
