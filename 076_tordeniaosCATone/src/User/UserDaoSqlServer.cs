/*
 * Reads and writes user rows in the Cat_User table on SQL Server by building SQL text and running
 * it through DBAccessor. Every read appends a WHERE or join to one of the SQL_GET constants and
 * passes this class as the row processor, so ProcessResultSet turns each DataRow into a UserModel
 * and then loads that user's config, shake and relation data through DAOs it creates on first use.
 * Deletion is a status change to UserStatus.删除 that also blanks Mobile and Email and removes
 * Cat_ManageUser rows, and most reads leave those rows out. Methods that bind an external ID first
 * clear it from any other row and then assign it, all in one batch.
 */
using System.Data;
using System.Text;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.CATone.Shake;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Serves as both the user data access object and the DBResultSetProcessor that
    /// DBAccessor.Query calls back for each row of every user query in this class.
    /// </summary>
    public class UserDaoSqlServer : DaoBase, UserDao, DBResultSetProcessor
    {
        /// <summary>
        /// The column list must match the names ProcessResultSet reads. Callers rely on the alias a
        /// and on the statement ending at the FROM clause, because they append either a WHERE
        /// clause or a join (see GetPropertyManager and GetDeptCommissioners).
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.UserID,a.UserName,a.UserType,a.Gender,a.Birthday,a.Mobile,a.Email,a.HomeAddr,a.UserStatus,a.Psw,a.DeptName
                  ,a.LoginFailNum,a.WxUserID,a.WxOpenID,a.WxMiniOpenID,a.AliUserID,a.BaiduOpenID,a.HeadPic,a.EverLogin,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.WXIsSubscribed,a.AlipayIsSubscribed
              FROM Cat_User a";
        /// <summary>
        /// {0} is the page size, {1} is the number of rows to skip, and {2} is a filter that must
        /// begin with " and" because it is pasted after "where 1=1" inside and after the NOT IN
        /// outside. Both parts sort by UserName and then CDateTime descending so that pages line
        /// up. For example, 20 and 40 take the first 20 rows whose IDs are not among the first 40,
        /// which gives rows 41 to 60. Columns in {2} are unqualified, so they resolve to a2 inside
        /// and a outside.
        /// </summary>
        private const string SQL_GET_PAGE = @"
            SELECT top {0} a.UserID,a.UserName,a.UserType,a.Gender,a.Birthday,a.Mobile,a.Email,a.HomeAddr,a.UserStatus,a.Psw,a.DeptName
                  ,a.LoginFailNum,a.WxUserID,a.WxOpenID,a.WxMiniOpenID,a.AliUserID,a.BaiduOpenID,a.HeadPic,a.EverLogin,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.WXIsSubscribed,a.AlipayIsSubscribed
              FROM Cat_User a where a.UserID not in(select top {1} a2.UserID from Cat_User a2 where 1=1 {2} order by a2.UserName,a2.CDateTime desc) {2} order by a.UserName,a.CDateTime desc";

        /// <summary>
        /// One row comes back per Cat_ManageUser entry joined to its user. Callers append a WHERE
        /// clause on mu columns, and nothing here filters out users whose status is UserStatus.删除.
        /// </summary>
        private const string SQL_GET_CHARGE_MANAGE = @"
            SELECT a.UserID,a.UserName,a.UserType,a.Gender,a.Birthday,a.Mobile,a.Email,a.HomeAddr,a.UserStatus,a.Psw,a.DeptName
                  ,a.LoginFailNum,a.WxUserID,a.WxOpenID,a.WxMiniOpenID,a.AliUserID,a.BaiduOpenID,a.HeadPic,a.EverLogin,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.WXIsSubscribed,a.AlipayIsSubscribed
            FROM Cat_ManageUser mu 
            INNER JOIN Cat_User a ON a.UserID = mu.UserID ";

        private UserConfigDao _userConfigDao;
        /// <summary>
        /// The DAO is created by ObjectFactory on first access and then reused for the life of this
        /// instance. ShakeDao and UserRelationDao below work the same way.
        /// </summary>
        private UserConfigDao UserConfigDao
        {
            get
            {
                if (_userConfigDao == null)
                {
                    _userConfigDao = ObjectFactory.GetDao<UserConfigDao>();
                }
                return _userConfigDao;
            }
        }

        private tordenia.os.CATone.Shake.ShakeDao _ShakeDao;
        private tordenia.os.CATone.Shake.ShakeDao ShakeDao
        {
            get
            {
                if (_ShakeDao == null)
                {
                    _ShakeDao = ObjectFactory.GetDao<tordenia.os.CATone.Shake.ShakeDao>();
                }
                return _ShakeDao;
            }
        }

        private UserRelationDao _userRelationDao;
        private UserRelationDao UserRelationDao
        {
            get
            {
                if (_userRelationDao == null)
                {
                    _userRelationDao = ObjectFactory.GetDao<UserRelationDao>();
                }
                return _userRelationDao;
            }
        }

        #region DBResultSetProcessor 成员

        /// <summary>
        /// DBAccessor.Query calls this once per row. Nullable numeric, date and bool columns are
        /// checked against DBNull so that a NULL leaves the model default. String columns go
        /// through Convert.ToString, which turns DBNull into an empty string, so those properties
        /// are never null. UserID and EverLogin are converted without a check and would throw on
        /// NULL.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            UserModel user = new UserModel();
            user.UserID = Convert.ToInt32(row["UserID"]);
            user.UserName = Convert.ToString(row["UserName"]);
            if (DBNull.Value != row["UserType"])
            {
                user.UserType = (UserType)Convert.ToInt32(row["UserType"]);
            }
            if (DBNull.Value != row["Gender"])
            {
                user.Gender = Convert.ToInt32(row["Gender"]);
            }
            if (DBNull.Value != row["Birthday"])
            {
                user.Birthday = Convert.ToDateTime(row["Birthday"]);
            }
            user.Mobile = Convert.ToString(row["Mobile"]);
            user.HomeAddr = Convert.ToString(row["HomeAddr"]);
            user.Email = Convert.ToString(row["Email"]);
            if (DBNull.Value != row["UserStatus"])
            {
                user.Status = Convert.ToInt32(row["UserStatus"]);
            }
            user.Psw = Convert.ToString(row["Psw"]);
            user.DeptName = Convert.ToString(row["DeptName"]);
            if (DBNull.Value != row["LoginFailNum"])
            {
                user.LoginFailNum = Convert.ToInt32(row["LoginFailNum"]);
            }
            user.WxUserID = Convert.ToString(row["WxUserID"]);
            user.WxOpenID = Convert.ToString(row["WxOpenID"]);
            user.WxMiniOpenID = Convert.ToString(row["WxMiniOpenID"]);
            if (DBNull.Value != row["WXIsSubscribed"])
            {
                user.WXIsSubscribed = Convert.ToBoolean(row["WXIsSubscribed"]);
            }
            user.AliUserID = Convert.ToString(row["AliUserID"]);
            if (DBNull.Value != row["AlipayIsSubscribed"])
            {
                user.AlipayIsSubscribed = Convert.ToBoolean(row["AlipayIsSubscribed"]);
            }
            user.BaiduOpenID = Convert.ToString(row["BaiduOpenID"]);
            user.HeadPic = Convert.ToString(row["HeadPic"]);
            user.EverLogin = Convert.ToBoolean(row["EverLogin"]);
            if (DBNull.Value != row["CUserID"])
            {
                user.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                user.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMUserID"])
            {
                user.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                user.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            // Each mapped user triggers three more DAO lookups, so a list of N users costs 3N
            // follow-up calls on top of the main query.
            user.Config = UserConfigDao.GetUserConfig(user.UserID);
            user.Shake = ShakeDao.GetShakeByUserID(user.UserID);
            user.UserRelations = UserRelationDao.GetMyUserRelationList(user.UserID);
            return user;
        }
        #endregion

        #region UserDao 成员

        /// <summary>
        /// The caller must supply UserID; it is not generated here (GetMaxId is the related
        /// helper). Values are appended in the same order as the column list, so adding a column
        /// means editing both places. Dates that are empty by DateUtil.IsEmpty are written as NULL.
        /// Strings are wrapped in quotes around GetFieldValueSql, while dates and bools are
        /// appended without quotes.
        /// </summary>
        public int AddUser(UserModel user)
        {
            StringBuilder sbSQL = new StringBuilder("INSERT INTO Cat_User(UserID,UserName,UserType,Gender,Birthday,DeptName,Mobile,Email,HomeAddr,UserStatus,Psw,LoginFailNum,WxUserID,WxOpenID,WxMiniOpenID,AliUserID,BaiduOpenID,HeadPic,EverLogin,CUserID,CDateTime,LMUserID,LMDateTime,WXIsSubscribed,AlipayIsSubscribed) VALUES(");
            sbSQL.Append(user.UserID).Append(",");
            sbSQL.Append("'").Append(GetFieldValueSql(user.UserName)).Append("',");
            // ToString("D") writes the enum's numeric value rather than its name, which is what
            // the integer column holds.
            sbSQL.Append(user.UserType.ToString("D")).Append(",");
            sbSQL.Append(user.Gender).Append(",");
            if (DateUtil.IsEmpty(user.Birthday))
            {
                sbSQL.Append("null,");
            }
            else
            {
                sbSQL.Append(GetFieldValueSql(user.Birthday)).Append(",");
            }
            sbSQL.Append("'").Append(GetFieldValueSql(user.DeptName)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.Mobile)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.Email)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.HomeAddr)).Append("',");
            sbSQL.Append(user.Status).Append(",");
            sbSQL.Append("'").Append(GetFieldValueSql(user.Psw)).Append("',");
            sbSQL.Append(user.LoginFailNum).Append(",");
            sbSQL.Append("'").Append(GetFieldValueSql(user.WxUserID)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.WxOpenID)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.WxMiniOpenID)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.AliUserID)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.BaiduOpenID)).Append("',");
            sbSQL.Append("'").Append(GetFieldValueSql(user.HeadPic)).Append("',");
            sbSQL.Append(user.EverLogin ? 1 : 0).Append(",");
            sbSQL.Append(user.CreateOperID).Append(",");
            if (DateUtil.IsEmpty(user.CreateDate))
            {
                sbSQL.Append("null,");
            }
            else
            {
                sbSQL.Append(GetFieldValueSql(user.CreateDate)).Append(",");
            }
            sbSQL.Append(user.UpdateOperID).Append(",");
            if (DateUtil.IsEmpty(user.UpdateDate))
            {
                // This branch writes no trailing comma because the next two appends start with
                // their own comma.
                sbSQL.Append("null");
            }
            else
            {
                sbSQL.Append(GetFieldValueSql(user.UpdateDate)).Append("");
            }
            sbSQL.Append(",").Append(GetFieldValueSql(user.WXIsSubscribed));
            sbSQL.Append(",").Append(GetFieldValueSql(user.AlipayIsSubscribed));
            sbSQL.Append(")");

            return DBAccessor.ExecuteNonQuery(sbSQL.ToString());
        }

        /// <summary>
        /// This is a soft delete by way of UpdateUserStatus, which also empties Mobile and Email
        /// and removes the user's Cat_ManageUser rows.
        /// </summary>
        public int DeleteUser(int userId)
        {
            return UpdateUserStatus(userId, (int)UserStatus.删除);
        }

        /// <summary>
        /// The first argument is the operator stored in LMUserID and the second is the user being
        /// deleted. The placeholders are out of argument order: {1} is the target in WHERE and {0}
        /// is LMUserID. The UPDATE and the DELETE from Cat_ManageUser go out as one batch.
        /// </summary>
        public int DeleteUser(int userId, int deletedUserId)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat(@" UPDATE Cat_User SET UserStatus={2},Mobile='',Email='',LMUserID={0},LMDateTime={3} WHERE UserID={1} ", userId, deletedUserId, (int)UserStatus.删除, GetFieldValueSql(DateTime.Now));
            sbSQL.AppendFormat(" delete from Cat_ManageUser where UserID = {0} ", deletedUserId);
            return DBAccessor.ExecuteNonQuery(sbSQL.ToString());
        }

        /// <summary>
        /// Only some columns are always written. Birthday is written only when it is non-empty, so
        /// this method cannot clear it. Psw is written only when it is non-empty. The WeChat,
        /// Alipay and HeadPic IDs are written only when they are non-null, so an empty string
        /// clears them and null leaves them unchanged. BaiduOpenID is the exception: null writes
        /// SQL NULL. The subscription flags and CUserID are never touched.
        /// </summary>
        public int UpdateUser(UserModel user)
        {
            StringBuilder sbSQL = new StringBuilder("UPDATE Cat_User SET ");
            sbSQL.Append("UserName='").Append(GetFieldValueSql(user.UserName)).Append("',");
            sbSQL.Append("UserType=").Append(user.UserType.ToString("D")).Append(",");
            sbSQL.Append("Gender=").Append(user.Gender).Append(",");
            if (!DateUtil.IsEmpty(user.Birthday))
            {
                sbSQL.Append("Birthday=").Append(GetFieldValueSql(user.Birthday)).Append(",");
            }
            sbSQL.Append("DeptName='").Append(GetFieldValueSql(user.DeptName)).Append("',");
            sbSQL.Append("Mobile='").Append(GetFieldValueSql(user.Mobile)).Append("',");
            sbSQL.Append("Email='").Append(GetFieldValueSql(user.Email)).Append("',");
            sbSQL.Append("HomeAddr='").Append(GetFieldValueSql(user.HomeAddr)).Append("',");
            sbSQL.Append("UserStatus=").Append(user.Status).Append(",");
            if (!string.IsNullOrEmpty(user.Psw))
            {
                sbSQL.Append("Psw='").Append(GetFieldValueSql(user.Psw)).Append("',");
            }
            if (user.WxUserID != null)
            {
                sbSQL.Append("WxUserID='").Append(GetFieldValueSql(user.WxUserID)).Append("',");
            }
            if (user.WxOpenID != null)
            {
                sbSQL.Append("WxOpenID='").Append(GetFieldValueSql(user.WxOpenID)).Append("',");
            }
            if (user.WxMiniOpenID != null)
            {
                sbSQL.Append("WxMiniOpenID='").Append(GetFieldValueSql(user.WxMiniOpenID)).Append("',");
            }
            if (user.AliUserID != null)
            {
                sbSQL.Append("AliUserID='").Append(GetFieldValueSql(user.AliUserID)).Append("',");
            }
            if (user.BaiduOpenID == null)
            {
                sbSQL.Append("BaiduOpenID=null,");
            }
            else
            {
                sbSQL.Append("BaiduOpenID='").Append(GetFieldValueSql(user.BaiduOpenID)).Append("',");
            }
            if (user.HeadPic != null)
            {
                sbSQL.Append("HeadPic='").Append(GetFieldValueSql(user.HeadPic)).Append("',");
            }
            sbSQL.Append("LoginFailNum=").Append(user.LoginFailNum).Append(",");
            sbSQL.Append("EverLogin=").Append(user.EverLogin ? 1 : 0).Append(",");
            sbSQL.Append("LMUserID=").Append(user.UpdateOperID).Append(",");
            // This mutates the caller's model, so the caller sees the timestamp that was stored.
            if (DateUtil.IsEmpty(user.UpdateDate))
            {
                user.UpdateDate = DateTime.Now;
            }
            // Every earlier fragment ends with a comma and this one does not, so LMDateTime must
            // stay the last assignment before WHERE.
            sbSQL.Append("LMDateTime=").Append(GetFieldValueSql(user.UpdateDate)).Append(" ");
            sbSQL.Append("WHERE UserID = ").Append(user.UserID);

            return DBAccessor.ExecuteNonQuery(sbSQL.ToString());
        }

        /// <summary>
        /// Setting status to UserStatus.删除 also blanks Mobile and Email and appends a DELETE from
        /// Cat_ManageUser to the same batch. For userId 5 that gives "UPDATE ...
        /// ,Mobile='',Email='' WHERE UserID=5 delete from Cat_ManageUser where UserID = 5". Any
        /// other status changes only UserStatus and LMDateTime, and LMUserID is never set.
        /// </summary>
        public int UpdateUserStatus(int userId, int status)
        {
            StringBuilder sbSQL = new StringBuilder(string.Format("UPDATE Cat_User SET UserStatus={0},LMDateTime={1}", status,GetFieldValueSql(DateTime.Now)));
            if (status == (int)UserStatus.删除)
            {
                sbSQL.Append(",Mobile='',Email='' ");
            }
            sbSQL.Append(" WHERE UserID=").Append(userId);

            if (status == (int)UserStatus.删除) sbSQL.AppendFormat(" delete from Cat_ManageUser where UserID = {0} ", userId);

            return DBAccessor.ExecuteNonQuery(sbSQL.ToString());
        }

        /// <summary>
        /// The first statement empties WxUserId and WxOpenID on every row holding this WxUserId,
        /// including the target. The second then assigns both to userId, so afterwards at most that
        /// one row holds it. Reversing the order would wipe the new value. An empty wxUserId makes
        /// the first statement match every row whose WxUserId is already empty, which updates their
        /// LMDateTime.
        /// </summary>
        public virtual int UpdateWxUserId(int userId, string wxUserId, string wxOpenId)
        {
            string sql = string.Format(@"
                UPDATE Cat_User SET WxUserId='',WxOpenID='',LMDateTime={3} WHERE WxUserId='{1}';
                UPDATE Cat_User SET WxUserId='{1}',WxOpenID='{2}',LMDateTime={3} WHERE UserID={0}", userId, GetFieldValueSql(wxUserId), GetFieldValueSql(wxOpenId), GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新小程序openid
        /// </summary>
        public virtual int UpdateWxMiniUserId(int userId, string wxUserId, string wxOpenId)
        {
            // The wxOpenId argument is stored in WxMiniOpenID. WxUserId and WxMiniOpenID are
            // released separately, each from whichever rows hold that value, before both are
            // assigned to userId. WxOpenID is left as it is.
            string sql = string.Format(@"
                UPDATE Cat_User SET WxUserId='',LMDateTime={3} WHERE WxUserId='{1}';
                UPDATE Cat_User SET WxMiniOpenID='',LMDateTime={3} WHERE WxMiniOpenID='{2}';
                UPDATE Cat_User SET WxUserId='{1}',WxMiniOpenID='{2}',LMDateTime={3} WHERE UserID={0}", userId, GetFieldValueSql(wxUserId), GetFieldValueSql(wxOpenId), GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// This follows the same release-then-assign pattern as UpdateWxUserId. Note that {0} is
        /// the Alipay ID and {1} is the user here.
        /// </summary>
        public virtual int UpdateAliUserId(int userId, string aliUserId)
        {
            string sql = string.Format(@"
                UPDATE Cat_User SET AliUserId='',LMDateTime={2} WHERE AliUserId='{0}';
                UPDATE Cat_User SET AliUserId='{0}',LMDateTime={2} WHERE UserID={1}", GetFieldValueSql(aliUserId), userId, GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Other holders get NULL rather than an empty string, which matches how UpdateUser stores
        /// a missing BaiduOpenID.
        /// </summary>
        public virtual int UpdateBaiduOpenId(int userId, string baiduOpenId)
        {
            string sql = string.Format(@"
                UPDATE Cat_User SET BaiduOpenID=null,LMDateTime={2} WHERE BaiduOpenID='{0}';
                UPDATE Cat_User SET BaiduOpenID='{0}',LMDateTime={2} WHERE UserID={1}", GetFieldValueSql(baiduOpenId), userId, GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Besides setting the password, this zeroes LoginFailNum and uses the CASE expression to
        /// move status UserStatus.待定 to UserStatus.正常, leaving any other status unchanged. A row in
        /// 待定 becomes 正常, while a row in 删除 stays 删除.
        /// </summary>
        public int ResetPassword(int userId, string newPassword)
        {
            string sql = string.Format("UPDATE Cat_User SET Psw='{0}',UserStatus=(case UserStatus when {2} then {3} else UserStatus end),LoginFailNum=0,LMDateTime={4} WHERE UserID = {1}", GetFieldValueSql(newPassword), userId, ((int)UserStatus.待定).ToString("D"), ((int)UserStatus.正常).ToString("D"), GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// This updates every row whose Mobile matches and has no status filter. Rows deleted
        /// through this class have Mobile set to an empty string, so a non-empty mobile does not
        /// reach them.
        /// </summary>
        public int ResetPassword(string mobile, string newPassword)
        {
            string sql = string.Format("UPDATE Cat_User SET Psw='{0}',UserStatus=(case UserStatus when {2} then {3} else UserStatus end),LoginFailNum=0,LMDateTime={4} WHERE Mobile='{1}'", GetFieldValueSql(newPassword), GetFieldValueSql(mobile), ((int)UserStatus.待定).ToString("D"), ((int)UserStatus.正常).ToString("D"), GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// Unlike ResetPassword, this leaves LoginFailNum and UserStatus untouched.
        /// </summary>
        public int ChangePassword(int userId, string password)
        {
            string sql = string.Format("UPDATE Cat_User SET Psw = '{0}', LMDateTime={2} WHERE UserID = {1};", GetFieldValueSql(password), userId, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// No check is made here that another row already holds the same mobile.
        /// </summary>
        public int UpdateMobile(int userId, string mobile)
        {
            string sql = string.Format("UPDATE Cat_User SET mobile='{0}', LMDateTime={2} WHERE UserID={1};", GetFieldValueSql(mobile), userId, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }


        /// <summary>
        /// MAX over an empty table yields NULL, which arrives as DBNull and is reported as 0.
        /// Soft-deleted rows still count toward the maximum.
        /// </summary>
        public int GetMaxId()
        {
            object maxUserId = DBAccessor.ExecuteScalar("SELECT MAX(userId) FROM Cat_User");
            return (null == maxUserId || DBNull.Value == maxUserId) ? 0 : Convert.ToInt32(maxUserId);
        }

        /// <summary>
        /// Returns null when the user does not exist or has status UserStatus.删除.
        /// </summary>
        public UserModel GetUser(int userId)
        {
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format("{0} WHERE userId={1} AND UserStatus<>{2}",
                SQL_GET, userId, ((int)UserStatus.删除).ToString("D")), this);
            return (null != userList && userList.Count > 0) ? userList[0] : null;
        }

        /// <summary>
        /// The lookup key can be an email, a mobile number or a numeric user ID. A value containing
        /// '@' is treated as an email and anything else as a mobile number or ID. A null complexId
        /// throws at Contains.
        /// </summary>
        public UserModel GetUser(string complexId)
        {
            int id = 0;
            string sql = string.Format("{0} WHERE UserStatus<>{1}",SQL_GET, ((int)UserStatus.删除).ToString("D"));
            bool isEmail = complexId.Contains("@");
            if (isEmail)
            {
                // LIKE with wildcards only narrows the candidates. The exact test happens after
                // the query, because Email may hold several addresses separated by semicolons.
                sql = string.Format("{0} and Email like '%{1}%'", sql, GetFieldValueSql(complexId));
            }
            else
            {//手机或ID
                sql = string.Format("{0} and (Mobile='{1}'", sql, GetFieldValueSql(complexId));
                // The ID branch is added only when the text round-trips. "123" checks Mobile='123'
                // OR userId=123, while "007" parses to 7 but fails the comparison, so only Mobile
                // is checked.
                if (int.TryParse(complexId, out id))
                {
                    if (id.ToString() == complexId)
                    {
                        sql = string.Format("{0} OR userId={1}", sql, id);
                    }
                }
                sql += ")";
            }
            List<UserModel> userList = DBAccessor.Query<UserModel>(sql, this);
            if (null == userList || userList.Count == 0) return null;
            if (isEmail)
            {
                //继续查看email地址是否符合要求
                foreach (UserModel user in userList)
                {
                    string[] emails = user.Email.Split(';');
                    foreach (string email in emails)
                    {
                        if (string.Equals(complexId, email))
                        {
                            return user;
                        }
                    }
                }
                return null;
            }
            // With several matches on mobile or ID, the first row is returned, and the query has
            // no ORDER BY.
            return userList[0];
        }

        /// <summary>
        /// When more than one active row shares the mobile, the first returned row wins.
        /// </summary>
        public UserModel GetUserByMobile(string mobile)
        {
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format(@"{0} WHERE Mobile='{1}' AND UserStatus<>{2}", SQL_GET, GetFieldValueSql(mobile),
               ((int)UserStatus.删除).ToString("D")), this);
            return (null != userList && userList.Count > 0) ? userList[0] : null;
        }

        /// <summary>
        /// This appends a comma join onto SQL_GET's "FROM Cat_User a", relying on the alias a, and
        /// returns the first user of type UserType.物业管理员 linked to the area in Cat_AreaParams.
        /// </summary>
        public UserModel GetPropertyManager(int areaId)
        {
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format(@"{0},Cat_AreaParams b WHERE a.userId=b.userId AND b.areaId={1} AND a.UserType={2} AND a.UserStatus<>{3}",
                SQL_GET, areaId, ((int)UserType.物业管理员).ToString("D"), ((int)UserStatus.删除).ToString("D")), this);
            return (null != userList && userList.Count > 0) ? userList[0] : null;
        }

        /// <summary>
        /// A single value is matched against either WxUserID or WxMiniOpenID.
        /// </summary>
        public UserModel GetUserByWxUserId(string wxUserId)
        {
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format(@"{0} WHERE (wxUserId = '{1}' OR WxMiniOpenID='{1}') AND UserStatus<>{2}",
                SQL_GET, GetFieldValueSql(wxUserId), ((int)UserStatus.删除).ToString("D")), this);
            return (null != userList && userList.Count > 0) ? userList[0] : null;
        }
        /// <summary>
        /// A single value is matched against either WxUserID or WxOpenID.
        /// </summary>
        public UserModel GetUserByWxOpenId(string wxOpenId)
        {
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format(@"{0} WHERE (wxUserId='{1}' OR wxOpenId='{1}') AND UserStatus<>{2}",
                SQL_GET, GetFieldValueSql(wxOpenId), ((int)UserStatus.删除).ToString("D")), this);
            return (null != userList && userList.Count > 0) ? userList[0] : null;
        }

        public UserModel GetUserByAliUserId(string aliUserId)
        {
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format(@"{0} WHERE aliUserId = '{1}' AND UserStatus<>{2}",
                SQL_GET, GetFieldValueSql(aliUserId), ((int)UserStatus.删除).ToString("D")), this);
            return (null != userList && userList.Count > 0) ? userList[0] : null;
        }

        /// <summary>
        /// GetWhere always returns at least the status exclusion, so the WHERE clause is never
        /// empty.
        /// </summary>
        public List<UserModel> GetUserList(UserConditionModel condition)
        {
            return DBAccessor.Query<UserModel>(string.Format(@"{0} WHERE {1}",
                SQL_GET, GetWhere(condition)), this);
        }

        #endregion

        /// <summary>
        /// Returns all users that are not UserType.IPC and not deleted, without paging.
        /// </summary>
        public List<UserModel> GetAppUserList()
        {
            return DBAccessor.Query<UserModel>(string.Format("{0} WHERE UserType<>{1} AND UserStatus<>{2}", SQL_GET,
            ((int)UserType.IPC).ToString("D"), ((int)UserStatus.删除).ToString("D")), this);
        }

        #region AppUser 成员

        /// <summary>
        /// userTypeWhere starts with " and" to fit the {2} slot of SQL_GET_PAGE. RowIndex is the
        /// number of rows skipped, not a page number.
        /// </summary>
        public virtual List<UserModel> GetAppUserList(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            string userTypeWhere = string.Format(" and UserType<>{0} AND {1}", ((int)UserType.IPC).ToString("D"), GetWhere(condition));
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat(SQL_GET_PAGE, queryFormat.MaxRowCount, queryFormat.RowIndex, userTypeWhere);
            return DBAccessor.Query<UserModel>(sbSQL.ToString(), this);
        }

        /// <summary>
        /// Uses the same filter as the paged list, so the two together give one page plus the total
        /// count.
        /// </summary>
        public int GetAppUserCount(UserConditionModel condition)
        {
            object count = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(1) FROM Cat_User WHERE UserType<>{0} AND {1}",
                ((int)UserType.IPC).ToString("D"), GetWhere(condition)));
            return (null == count || DBNull.Value == count) ? 0 : Convert.ToInt32(count);
        }

        #endregion

        #region 社区管理员管理

        /// <summary>
        /// Pages through users of type UserType.物业管理员社区, then fills IntercomRights for each user
        /// with the AreaID values read from column 0. That costs one extra query per user on the
        /// page.
        /// </summary>
        public List<UserModel> GetIntercomAdminList(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            string userTypeWhere = string.Format(" and UserType={0} AND {1}", ((int)UserType.物业管理员社区).ToString("D"), GetWhere(condition));
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat(SQL_GET_PAGE, queryFormat.MaxRowCount, queryFormat.RowIndex, userTypeWhere);
            List<UserModel> useList = DBAccessor.Query<UserModel>(sbSQL.ToString(), this);
            if (useList != null && useList.Count > 0)
            {
                foreach (UserModel u in useList)
                {
                    u.IntercomRights = DBAccessor.QueryArray<int>(string.Format("select AreaID from Cat_IntercomAdminRight where UserID={0}", u.UserID), 0);
                }
            }
            return useList;
        }

        /// <summary>
        /// This is the total count that matches GetIntercomAdminList's filter.
        /// </summary>
        public int GetIntercomAdminCount(UserConditionModel condition)
        {
            object count = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(1) FROM Cat_User WHERE UserType={0} AND {1}",
                ((int)UserType.物业管理员社区).ToString("D"), GetWhere(condition)));
            return (null == count || DBNull.Value == count) ? 0 : Convert.ToInt32(count);
        }

        #endregion

        #region 委托人
        /// <summary>
        /// An empty or null deptNo returns null rather than an empty list. The filters apply to the
        /// relation row b, not to a.UserStatus, so soft-deleted users can appear, and a user with
        /// several matching relation rows appears once per row.
        /// </summary>
        public List<UserModel> GetDeptCommissioners(int areaId, string deptNo)
        {
            if (string.IsNullOrEmpty(deptNo))
            {
                return null;
            }
            else
            {
                string sql = string.Format(@"{0} inner join Cat_UserRelation b on a.UserID=b.UserID WHERE b.UserStatus=1 and b.AreaID={1} and b.UserType=7 and b.DeptNo='{2}'", SQL_GET, areaId, GetFieldValueSql(deptNo));
                return DBAccessor.Query<UserModel>(sql, this);
            }
        }

        /// <summary>
        /// This is the same join as GetDeptCommissioners, with relation type 6 and no department
        /// filter.
        /// </summary>
        public List<UserModel> GetSecurityCommissioners(int areaId)
        {
            string sql = string.Format(@"{0} inner join Cat_UserRelation b on a.UserID=b.UserID WHERE b.UserStatus=1 and b.AreaID={1} and b.UserType=6", SQL_GET, areaId);
            return DBAccessor.Query<UserModel>(sql, this);
        }
        #endregion

        /// <summary>
        /// 获取公告管理员
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public List<UserModel> GetAppChargeManageUsers(int areaId)
        {
            // Lists every user with a Cat_ManageUser row for the area, with no filter on user
            // status.
            List<UserModel> userList = DBAccessor.Query<UserModel>(string.Format(@" {0} WHERE mu.AreaID = {1}",
                SQL_GET_CHARGE_MANAGE, areaId), this);
            return userList;
        }

        /// <summary>
        /// 删除公告管理员
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int DeleteAppChargeManageUser(int areaId, int userId)
        {
            string sql = string.Format(@" DELETE FROM Cat_ManageUser WHERE AreaID = {0} AND userId = {1} ", areaId, userId);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除公告管理员
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public int DeleteAppChargeManageUsers(int areaId)
        {
            string sql = string.Format(@" DELETE FROM Cat_ManageUser WHERE AreaID = {0} ", areaId);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 是否已是公告管理员
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool IsExistsChargeManageUser(int areaId, int userId)
        {
            string sql = string.Format(@" select COUNT(1) n FROM Cat_ManageUser WHERE AreaID = {0} AND userId = {1} ", areaId, userId);

            object _o = DBAccessor.ExecuteScalar(sql);

            // COUNT always returns a row, so the scalar is a number and the result is true when
            // one or more matching rows exist.
            return Convert.ToInt32(_o) > 0;
        }
        /// <summary>
        /// 设置为公告管理员
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public int AddChargeManageUser(ManageUserModel user)
        {

            // Nothing here prevents a duplicate pair; IsExistsChargeManageUser is the available
            // check.
            StringBuilder sbSQL = new StringBuilder(" INSERT INTO Cat_ManageUser(AreaID,UserID) ");
            sbSQL.AppendFormat(" VALUES({0},{1}) ", user.AreaID, user.UserID);

            return DBAccessor.ExecuteNonQuery(sbSQL.ToString());
        }

        /// <summary>
        /// Counts non-deleted users of UserType.IPC, which is exactly the set that GetAppUserList
        /// leaves out.
        /// </summary>
        public int GetSysUserCount()
        {
            object count = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(1) FROM Cat_User WHERE UserType={0} AND UserStatus<>{1}",
            ((int)UserType.IPC).ToString("D"), ((int)UserStatus.删除).ToString("D")));
            return (null == count || DBNull.Value == count) ? 0 : Convert.ToInt32(count);
        }

        #region private 方法
        /// <summary>
        /// Builds a WHERE fragment that always starts with the 删除 status exclusion and adds one AND
        /// term per populated field. A null condition yields only that exclusion, and zero or empty
        /// values add nothing. For example, UserName "li" with Gender 1 adds " AND UserName like
        /// '%li%' AND Gender = 1". Columns are unqualified, so the fragment works both inside and
        /// outside SQL_GET_PAGE's subquery.
        /// </summary>
        protected string GetWhere(UserConditionModel condition)
        {
            string sqlWhere = " UserStatus<>" + ((int)UserStatus.删除).ToString("D");
            if (condition == null) return sqlWhere;
            if (condition.UserID > 0)
            {
                sqlWhere += string.Format(@" AND UserID = {0}", condition.UserID);
            }
            if (condition.RequestUserID > 0)
            {
                // Keeps users that are linked to the requesting user by a relation row whose
                // UserStatus is 1.
                sqlWhere += string.Format(@" AND UserID in (select UserID from Cat_UserRelation where UserStatus=1 and RelateUserID={0})", condition.RequestUserID);
            }
            if (!string.IsNullOrEmpty(condition.UserName))
            {
                sqlWhere += string.Format(@" AND UserName like '%{0}%'", GetFieldValueSql(condition.UserName));
            }
            if (!string.IsNullOrEmpty(condition.UserName2))
            {
                // UserName2 is an exact match, while UserName above is a substring match, and both
                // can apply at once.
                sqlWhere += string.Format(@" AND UserName = '{0}'", GetFieldValueSql(condition.UserName2));
            }
            if (condition.UserType != 0)
            {
                //对应类型的用户 或是 在Cat_UserRelation中又属于关联人的用户
                sqlWhere += string.Format(@" AND (UserType = {0}", condition.UserType.ToString("D"));
                // The parentheses opened above keep these ORs inside a single AND term. Without
                // them, one OR branch would bypass the status exclusion and every other filter.
                sqlWhere += string.Format(@" OR UserID in (select UserID from Cat_UserRelation where UserStatus=1 and UserType={0})", condition.UserType.ToString("D"));
                if (condition.UserType == UserType.物业管理员)
                {
                    // For UserType.物业管理员, the type filter also accepts any user listed in
                    // Cat_AreaParams.
                    sqlWhere += " OR UserID in (select UserID from Cat_AreaParams)";
                }
                sqlWhere += ")";
            }
            if (condition.Gender > 0)
            {
                sqlWhere += string.Format(@" AND Gender = {0}", condition.Gender);
            }
            if (!DateUtil.IsEmpty(condition.Birthday))
            {
                sqlWhere += string.Format(@" AND {0}", GetFieldSql4ShortDateText("Birthday", condition.Birthday));
            }
            if (!string.IsNullOrEmpty(condition.DeptName))
            {
                sqlWhere += string.Format(@" AND DeptName like '%{0}%'", GetFieldValueSql(condition.DeptName));
            }
            if (!string.IsNullOrEmpty(condition.Mobile))
            {
                sqlWhere += string.Format(@" AND Mobile = '{0}'", GetFieldValueSql(condition.Mobile));
            }
            if (!string.IsNullOrEmpty(condition.Email))
            {
                sqlWhere += string.Format(@" AND Email = '{0}'", GetFieldValueSql(condition.Email));
            }

            string statusCondition = SqlUtil.GetSqlWhere("UserStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(statusCondition))
            {
                // The helper's output is wrapped in parentheses so it combines as one AND term,
                // and an empty result adds nothing.
                sqlWhere += string.Format(@" AND ({0})", statusCondition);
            }
            if (condition.ExcludedStatus > 0)
            {
                // This excludes one more status on top of the 删除 exclusion that is always applied.
                sqlWhere += string.Format(@" AND UserStatus<>{0}", condition.ExcludedStatus);
            }
            return sqlWhere;
        }
        #endregion
        /// <summary>
        /// 更新企业微信关注状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxIsSubscribed"></param>
        /// <returns></returns>
        public bool UpdateWXIsSubscribed(int userId, bool wxIsSubscribed)
        {
            // Returns true when at least one row changed. Unlike the other updates, it leaves
            // LMDateTime untouched.
            string sql = string.Format("UPDATE Cat_User SET WXIsSubscribed={1} WHERE UserID={0}", userId, GetFieldValueSql(wxIsSubscribed));
            int resultCount = DBAccessor.ExecuteNonQuery(sql);
            return resultCount > 0;
        }

        /// <summary>
        /// 更新支付宝关注状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="alipayIsSubscribed"></param>
        /// <returns></returns>
        public bool UpdateAlipayIsSubscribed(int userId, bool alipayIsSubscribed)
        {
            // Works the same way as UpdateWXIsSubscribed: it returns true when a row changed and
            // leaves LMDateTime unchanged.
            string sql = string.Format("UPDATE Cat_User SET AlipayIsSubscribed={1} WHERE UserID={0}", userId, GetFieldValueSql(alipayIsSubscribed));
            int resultCount = DBAccessor.ExecuteNonQuery(sql);
            return resultCount > 0;
        }
    }
}
