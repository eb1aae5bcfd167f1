/*
 * Data access for users and departments in a SQL Server database, built by formatting SQL text
 * with quote-escaped values and running it through the DbContext calls GetSingle, QueryTable and
 * Excute. Every single-user and user-list query starts from the shared SQL_SELECT text and turns
 * rows into UserModel objects through ConvertToModel, so the column aliases in that text and the
 * column names read there must stay in step. GetNewUserNo keeps a running user-number counter in
 * Sys_InfoSet and serializes its read-increment-write under a static lock. Several read methods
 * return rows whose sync or upload status is NULL or 0, and a matching update method later sets
 * that status to 1.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Data;
using TordeNia.Common.Data;

namespace ALROREN.Pub.User
{
    /// <summary>
    /// 用户数据访问
    /// </summary>
    public class UserDaoSqlServer : UserDao
    {
        #region IUserDao Members

        /// <summary>
        /// Context passed in by the constructor; every query in the class runs through it, either
        /// directly or through the Db property.
        /// </summary>
        private DbContext _db;

        /// <summary>
        /// 数据库操作对象
        /// </summary>
        protected DbContext Db
        {
            get { return _db; }
        }

        /// <summary>
        /// 最小员工No，未配置时为1000000000
        /// </summary>
        protected string MinUserNo
        {
            get
            {
                // Read from the application settings on every access rather than cached, so one
                // call to GetNewUserNo may read it several times. An empty or missing setting
                // falls back to the literal below, and GetNewUserNo uses the length of whichever
                // value applies as the width of generated numbers.
                string min = ConfigurationManager.AppSettings["MinUserNo"];
                if (string.IsNullOrEmpty(min))
                {
                    return "1000000000";
                }

                return min;
            }
        }

        public UserDaoSqlServer(DbContext db)
        {
            // The context is stored as given; nothing here checks it for null.
            _db = db;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside a T-SQL string literal, e.g.
            // O'Neil becomes O''Neil. Null passes through as null, and string.Format renders it as
            // an empty string, so a null argument is compared against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取最大的员工No        
        /// </summary>
        public string GetMaxUserNo()
        {
            // Used only by GetNewUserNo, as a starting point when the counter row in Sys_InfoSet
            // does not exist yet.
            string sql = "SELECT MAX(UserNo) FROM Pub_HR_User";
            return Db.GetSingle<string>(sql);
        }

        /// <summary>
        /// 根据现有的员工No，获取新的No
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewUserNo()
        {
            // The static lock serializes the read, increment and write of the counter among
            // threads of this process, so callers in it never receive the same number. It has no
            // effect on other processes that share the database.
            lock (_lockNewUserNo)
            {
                // Records whether the counter row was missing, which decides at the end between
                // inserting a new counter row and updating the existing one.
                bool isAdd = false;

                string maxNo = Db.GetSingle<string>("Select ItemValue from Sys_InfoSet where SysType='System' and ItemName='MaxUserNo'");
                if (string.IsNullOrEmpty(maxNo))
                {
                    //从用户表中获取
                    maxNo = GetMaxUserNo();
                    // Taking the value from the user table also means the counter row is created
                    // below rather than updated.
                    isAdd = true;
                }

                // With neither a counter nor any user, the first number handed out is MinUserNo
                // itself, without adding one.
                if (string.IsNullOrEmpty(maxNo))
                {
                    maxNo = MinUserNo;
                }
                else
                {
                    long no = 0;
                    // A value that is not numeric, or is beyond long range,
                    // fails TryParse. Numbering then starts again from MinUserNo.
                    if (long.TryParse(maxNo, out no))
                    {
                        no++;

                        // Example with MinUserNo "1000000000" (10 characters): a stored
                        // "1000000005" becomes 1000000006 and is used as is. A shorter stored "42"
                        // becomes 43 and is padded to 9 digits and prefixed with 1, giving
                        // "1000000043", so the result always reaches the configured width.
                        maxNo = (maxNo.Length >= MinUserNo.Length ? no.ToString() : ("1" + no.ToString().PadLeft(MinUserNo.Length - 1, '0')));
                    }
                    else
                    {
                        maxNo = MinUserNo;
                    }
                }

                // The value returned is also the value stored, so the next call increments from
                // it.
                if (isAdd)
                {
                    Db.Excute(string.Format("insert into Sys_InfoSet(SysType,ItemName,ItemValue) values('System','MaxUserNo','{0}')", maxNo));
                }
                else
                {
                    Db.Excute(string.Format("update Sys_InfoSet set ItemValue='{0}' where SysType='System' and ItemName='MaxUserNo'", maxNo));
                }
                return maxNo;
            }
        }
        
        /// <summary>
        /// 判断用户是否存在
        /// </summary>
        public bool ExistUser(string userNo)
        {
            // Counts the rows with this exact UserNo; any count above zero means the user exists.
            string sql = string.Format("SELECT COUNT(UserNo) FROM Pub_HR_User WHERE UserNo='{0}'", EscapeSql(userNo));
            int val = Db.GetSingle<int>(sql);
            return val > 0;
        }

        /// <summary>
        /// 根据用户姓名判断用户是否存在
        /// </summary>
        public bool ExistUserByUserInfo(string fstName)
        {
            // Matches on FstName only, so any user with the same first name makes this return
            // true.
            string sql = string.Format("SELECT COUNT(UserNo) FROM Pub_HR_User WHERE FstName='{0}' ", EscapeSql(fstName));
            int val = Db.GetSingle<int>(sql);
            return val > 0;
        }
        
        /// <summary>
        /// 根据用户UserNo获取Fstname
        /// </summary>
        public string GetFstNameByUserNo(string userNo)
        {
            string sql = string.Format("select fstname from pub_hr_user where userno = '{0}'", EscapeSql(userNo));
            string fstName = Db.GetSingle<string>(sql);
            return fstName;
        }

        /// <summary>
        /// 根据部门名称得到部门ID
        /// </summary>
        public short GetDeptIdByDeptName(string deptName)
        {
            string sql = string.Format("select deptid from pub_hr_dept where deptname = '{0}'", EscapeSql(deptName));
            short deptid = Db.GetSingle<short>(sql);
            return deptid;
        }

        /// <summary>
        /// 根据Deptname判断名称是否存在
        /// </summary>
        public bool ExistDeptName(string deptName)
        {
            // AddDept does not check for an existing name itself, so this is the check to call
            // before it when duplicates must be avoided.
            string sql = string.Format("select count(*) from pub_hr_dept where deptname = '{0}'", EscapeSql(deptName));
            int count = Db.GetSingle<int>(sql);
            return count > 0;
        }
        /// <summary>
        /// 添加员工部门
        /// </summary>
        public int AddDept(string deptName)
        {
            // Only deptname is written; every other column of the new row is left to the database.
            string sql = string.Format("insert into pub_hr_dept(deptname) values ('{0}')", EscapeSql(deptName));
            return Db.Excute(sql);
        }
        /// <summary>
        /// 修改部门名
        /// </summary>
        public int UpdateDeptName(string deptName, int deptid)
        {
            // deptid is an int, so it is formatted into the SQL unquoted; only the name needs
            // escaping.
            string sql = string.Format("update pub_hr_dept set deptname = '{0}' where deptid = {1}", EscapeSql(deptName), deptid);
            return Db.Excute(sql);
        }
       /// <summary>
       /// 根据Fstname查询deptid
       /// </summary>
        public short GetDeptIdByFstName(string fstName)
        {
            // Like GetUsernoByFstName and DeleteUser, this uses FstName as the key that identifies
            // a user.
            string sql = string.Format( "select deptid from pub_hr_user where fstname = '{0}'", EscapeSql(fstName));
            short deptid = Db.GetSingle<short>(sql);
            return deptid;
        }
        /// <summary>
        /// 根据员工名字获取员工UserNo
        /// </summary>
        /// <param name="fstName">名字</param>
        public string GetUsernoByFstName(string fstName)
        {
            string sql = string.Format("SELECT UserNo FROM Pub_Hr_User WHERE FstName = '{0}' ", EscapeSql(fstName));
            return Db.GetSingle<string>(sql);
        }
        /// <summary>
        /// 根据用户号 获取用户详细信息
        /// </summary>
        public UserModel GetUser(string userNo)
        {
            UserModel user = null;

            // SQL_SELECT ends at "FROM Pub_HR_User a", so each lookup appends its own WHERE clause
            // or JOIN after it.
            string sql = string.Format("{0} WHERE UserNo='{1}';", SQL_SELECT, EscapeSql(userNo));
            DataTable dt = _db.QueryTable(sql);

            // A null or empty table yields null; when several rows match, only the first is
            // converted.
            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 获取默认探视用户
        /// </summary>
        /// <returns></returns>
        public UserModel GetDefaultVisitedUser()
        {
            UserModel user = null;

            // The default user's number is read from the Sys_InfoSet row whose ItemName is
            // DefaultVisitedUser. If that setting is absent the subquery returns no rows, and the
            // method returns null.
            string sql = string.Format("{0} WHERE UserNo in (select ItemValue from sys_infoset where systype='System' and ItemName='DefaultVisitedUser');", SQL_SELECT);
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="fstname"></param>
        /// <param name="mobile"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        public UserModel GetUser(string fstname, string mobile, int gender)
        {
            UserModel user = null;

			
			// fstname and mobile must not be null, because Replace is called on them directly
			// rather than through EscapeSql. gender is an int and is placed in the SQL unquoted.
			string sql = string.Format("{0} WHERE fstname = '{1}' and mobile='{2}' and gender = {3} ", SQL_SELECT, fstname.Replace("'","''"), mobile.Replace("'","''"), gender);
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 获取指定用户
        /// </summary>
        /// <param name="idCard"></param>
        /// <returns></returns>
        public UserModel GetUserByIDCard(string idCard)
        {
            UserModel user = null;

            // idCard must not be null, for the same reason. It is compared against the IdentityNo
            // column.
            string sql = string.Format("{0} WHERE IdentityNo = '{1}' ", SQL_SELECT, idCard.Replace("'","''"));
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 根据姓名和电话获取用户
        /// </summary>
        public UserModel GetUser(string fstname, string mobile)
        {
            UserModel user = null;

			
			// Same as the three-argument overload without the gender condition; the first matching
			// row is the one returned.
			string sql = string.Format("{0} WHERE fstname = '{1}' and mobile='{2}' ", SQL_SELECT, fstname.Replace("'","''"), mobile.Replace("'","''"));
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 根据电话获取用户信息
        /// </summary>
        public UserModel GetUserByMobile(string mobile)
        {
            UserModel user = null;

            // Mobile need not be unique here; when several users share a number, the first row
            // returned is used.
            string sql = string.Format("{0} WHERE Mobile='{1}';", SQL_SELECT, EscapeSql(mobile));
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }
        /// <summary>
        /// 根据姓名获取用户
        /// </summary>
        public UserModel GetUserByName(string name)
        {
            UserModel user = null;

            // The same escaped value fills both {1} placeholders, so a match on either name
            // counts, e.g. "Li" finds a user whose FstName or SndName is Li.
            string sql = string.Format("{0} WHERE FstName='{1}' OR SndName='{1}'", SQL_SELECT, EscapeSql(name));
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 根据车牌号码获取用户所属
        /// </summary>
        public UserModel GetUserByCar(string licensePlate)
        {
            UserModel user = null;

            // Relies on SQL_SELECT aliasing Pub_HR_User as a. A card whose CardMaterial is 4 is
            // matched by its CardID; any other card is matched by either plate number of the car
            // linked to it. Cards with CardStatus 6 are excluded, and the inner joins drop any
            // user without matching Park_CardInfo and Park_CarInfo rows.
            string sql = string.Format(@"{0} INNER JOIN Pub_CardInfo aa on a.UserNo=aa.UserNo
         INNER JOIN Park_CardInfo b ON aa.CardNo = b.CardNo
         INNER JOIN Park_CarInfo c ON aa.CardNo = c.CardNo
              WHERE ((aa.CardMaterial=4 AND aa.CardID='{1}') OR (aa.CardMaterial<>4 AND (c.LicensePlateNo='{1}' OR c.LicensePlateNo2='{1}'))) and aa.CardStatus<>6", SQL_SELECT, EscapeSql(licensePlate));
            DataTable dt = _db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                user = ConvertToModel(dt.Rows[0]);
            }

            return user;
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="mobile">此参数为空表示不参与过滤</param>
        /// <param name="name"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public List<UserModel> GetUserList(string mobile, string name, int deptId)
        {
            List<UserModel> lst = new List<UserModel>();

            // Each filter switches itself off when empty. With mobile null, name "Li" and deptId
            // 0, it becomes (Mobile='' OR ''='') AND (FstName='Li' OR SndName='Li' OR 'Li'='') AND
            // (DeptID=0 OR '0'=0), which leaves only the name condition in force. A non-zero
            // deptId such as 5 makes '5'=0 false, so DeptID=5 must hold.
            string sql = string.Format("{0} WHERE (Mobile='{1}' OR '{1}'='') AND (FstName='{2}' OR SndName='{2}' OR '{2}'='') AND (DeptID={3} OR '{3}'=0);", SQL_SELECT, EscapeSql(mobile), EscapeSql(name), deptId);
            DataTable dt = Db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                // Every matching row is converted, so the result is an empty list, never null,
                // when nothing matches.
                foreach (DataRow row in dt.Rows)
                {
                    lst.Add(ConvertToModel(row));
                }
            }

            return lst;
        }

        public bool ExistsUsers(string fstname,string mobile,string company)
        {
            // Name, mobile and company name must all match exactly for the user to count as
            // existing; a null argument is compared as '' after EscapeSql.
            string sql = string.Format("SELECT COUNT(USERNO) FROM PUB_HR_USER WHERE FstName = '{0}' AND Mobile = '{1}' AND CompanyName = '{2}'",EscapeSql(fstname),EscapeSql(mobile),EscapeSql(company));
            int nCount = Db.GetSingle<int>(sql);
            return nCount > 0;
        }
        /// <summary>
        /// 删除部门
        /// </summary>
        public int DeleteDept(string deptName)
        {
            // Removes every department with this name; the count returned comes straight from
            // Excute.
            string sql = string.Format("delete from pub_hr_dept where deptname = '{0}'", EscapeSql(deptName));
            return Db.Excute(sql);

        }

        /// <summary>
        /// 信息同步之后修改SynchronousStatus = 1；
        /// </summary>
        public int UpdateTgUserInfo(string userNo)
        {
            // Sets the flag that GetUnloadUser filters on, so this user is left out of later
            // unsynchronized batches.
            string sql = string.Format("update Pub_HR_User set SynchronousStatus = 1 where userno = '{0}'", EscapeSql(userNo));
            return Db.Excute(sql);
        }

        #endregion

        /// <summary>
        /// 数据行转为Model
        /// </summary>
        private UserModel ConvertToModel(DataRow row)
        {
            // Expects every column name read below to be present, as SQL_SELECT provides them; a
            // missing column makes the DataRow indexer throw.
            UserModel user = new UserModel();

            // UserNo and FstName are read without a DBNull check, and Convert.ToString turns a
            // DBNull into an empty string.
            user.UserNo = Convert.ToString(row["UserNo"]);
            user.FstName = Convert.ToString(row["FstName"]);

            // Every remaining property is set only when its column holds a value; otherwise it
            // keeps the UserModel default.
            if (!DBNull.Value.Equals(row["SndName"]))
                user.SndName = Convert.ToString(row["SndName"]);

            if (!DBNull.Value.Equals(row["Gender"]))
                user.Gender = Convert.ToInt32(row["Gender"]);

            if (!DBNull.Value.Equals(row["Birthday"]))
                user.Birthday = Convert.ToDateTime(row["Birthday"]);

            // IdentityTypeID is the numeric a.IdentityType, while IdentityType below is the text
            // looked up in Sys_TypeList for language 1; SQL_SELECT supplies both under these
            // aliases.
            if (!DBNull.Value.Equals(row["IdentityTypeID"]))
                user.IdentityTypeID = Convert.ToInt32(row["IdentityTypeID"]);

            if (!DBNull.Value.Equals(row["IdentityType"]))
                user.IdentityType = Convert.ToString(row["IdentityType"]);

            if (!DBNull.Value.Equals(row["IdentityNo"]))
                user.IdentityNo = Convert.ToString(row["IdentityNo"]);

            if (!DBNull.Value.Equals(row["CompanyName"]))
                user.CompanyName = Convert.ToString(row["CompanyName"]);

            if (!DBNull.Value.Equals(row["OfficePhone"]))
                user.OfficePhone = Convert.ToString(row["OfficePhone"]);

            if (!DBNull.Value.Equals(row["CompanyAddr"]))
                user.CompanyAddr = Convert.ToString(row["CompanyAddr"]);

            if (!DBNull.Value.Equals(row["CompanyPCode"]))
                user.CompanyPCode = Convert.ToString(row["CompanyPCode"]);

            // DeptName below is filled only for departments whose OrgType is not 1, because of the
            // subquery in SQL_SELECT; a user in a department with OrgType 1 gets a DeptID but no
            // DeptName.
            if (!DBNull.Value.Equals(row["DeptID"]))
                user.DeptID = Convert.ToInt32(row["DeptID"]);

            if (!DBNull.Value.Equals(row["DeptName"]))
                user.DeptName = Convert.ToString(row["DeptName"]);

            if (!DBNull.Value.Equals(row["DutyID"]))
                user.DutyID = Convert.ToInt32(row["DutyID"]);

            if (!DBNull.Value.Equals(row["Duty"]))
                user.Duty = Convert.ToString(row["Duty"]);

            // PositionID is a.PostID, and Position is the matching PostName from Pub_HR_Post; both
            // come from the aliases in SQL_SELECT.
            if (!DBNull.Value.Equals(row["PositionID"]))
                user.PositionID = Convert.ToInt32(row["PositionID"]);

            if (!DBNull.Value.Equals(row["Position"]))
                user.Position = Convert.ToString(row["Position"]);

            if (!DBNull.Value.Equals(row["HomePhone"]))
                user.HomePhone = Convert.ToString(row["HomePhone"]);

            if (!DBNull.Value.Equals(row["Mobile"]))
                user.Mobile = Convert.ToString(row["Mobile"]);

            if (!DBNull.Value.Equals(row["HomeAddr"]))
                user.HomeAddr = Convert.ToString(row["HomeAddr"]);

            if (!DBNull.Value.Equals(row["HomePCode"]))
                user.HomePCode = Convert.ToString(row["HomePCode"]);

            if (!DBNull.Value.Equals(row["RoomID"]))
                user.RoomID = Convert.ToInt32(row["RoomID"]);

            if (!DBNull.Value.Equals(row["Email"]))
                user.Email = Convert.ToString(row["Email"]);

            if (!DBNull.Value.Equals(row["SOSName"]))
                user.SOSName = Convert.ToString(row["SOSName"]);

            if (!DBNull.Value.Equals(row["SOSPhone"]))
                user.SOSPhone = Convert.ToString(row["SOSPhone"]);

            if (!DBNull.Value.Equals(row["SOSAddr"]))
                user.SOSAddr = Convert.ToString(row["SOSAddr"]);

            // The column is UserStatus but the property is Status; the COper, CDateTime, LMOper
            // and LMDateTime columns below map onto the create and update properties.
            if (!DBNull.Value.Equals(row["UserStatus"]))
                user.Status = Convert.ToInt32(row["UserStatus"]);

            if (!DBNull.Value.Equals(row["COperID"]))
                user.CreateOperID = Convert.ToInt32(row["COperID"]);

            if (!DBNull.Value.Equals(row["CDateTime"]))
                user.CreateDate = Convert.ToDateTime(row["CDateTime"]);

            if (!DBNull.Value.Equals(row["LMOperID"]))
                user.UpdateOperID = Convert.ToInt32(row["LMOperID"]);

            if (!DBNull.Value.Equals(row["LMDateTime"]))
                user.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);

            return user;
        }

        /// <summary>
        /// 查询用户详细信息的SQL
        /// </summary>
        private static string SQL_SELECT =
            @"
                    SELECT a.UserNo,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID
                                ,a.IdentityNo,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode
                                ,a.DeptID,a.DutyID,a.PostID AS PositionID,a.HomePhone,a.Mobile
                                ,a.HomeAddr,a.HomePCode,a.RoomID,a.Email,a.SOSName
                                ,a.SOSPhone,a.SOSAddr,a.UserStatus
                                ,a.COperID,a.CDateTime,a.LMOperID,a.LMDateTime
                                ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID and OrgType <> 1) AS DeptName
                                ,(SELECT DeptName FROM Pub_HR_Dept  WHERE DeptID = a.OrgID and OrgType = 1) AS StructureName
                                ,(SELECT PostName FROM Pub_HR_Post  WHERE PostID = a.PostID) AS PostName
                                ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = 1 AND SysType = 'IdentityType' AND ItemID = a.IdentityType) AS IdentityType
                                ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                                ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                        FROM Pub_HR_User a";

        /// <summary>
        /// 生成新员工No时的锁
        /// </summary>
        protected static object _lockNewUserNo = new object();

        #region IUserDao Members

        /// <summary>
        /// 增加一个员工
        /// </summary>
        public int AddUser(UserModel model)
        {
            // Both dates are set here on the caller's model too, so a new user's CreateDate and
            // UpdateDate are the same instant.
            model.CreateDate = DateTime.Now;
            model.UpdateDate = model.CreateDate;

            // The column list fixes the order in which values are appended below; adding or moving
            // a column requires the same change in both places.
            System.Text.StringBuilder sql = new System.Text.StringBuilder(
                @"
                INSERT INTO Pub_HR_User(UserNo,FstName,SndName,Gender,Birthday,IdentityType
                    ,IdentityNo,CompanyName,OfficePhone,CompanyAddr,CompanyPCode
                    ,DeptID,DutyID,PostID,HomePhone,Mobile
                    ,HomeAddr,HomePCode,RoomID,Email,SOSName
                    ,SOSPhone,SOSAddr,COperID,CDateTime,LMOperID,LMDateTime,UserStatus) VALUES(");

            // UserNo is escaped with EscapeSql, and the other text fields go through
            // TSqlBuilder.GetValue4SqlServer. Every value is followed by a comma except the last
            // one appended.
            sql.Append("'").Append(EscapeSql(model.UserNo)).Append("',");
            sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.FstName)).Append("',");
            if (null == model.SndName)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.SndName)).Append("',");
            }
            // Integer fields such as Gender are written unquoted and never as NULL, so an unset 0
            // is stored as 0.
            sql.Append("").Append(model.Gender).Append(",");
            // A Birthday that DateUtil.IsEmpty reports as empty is stored as NULL; otherwise the
            // formatted value is appended without added quotes, as are the two audit dates.
            if (DateUtil.IsEmpty(model.Birthday))
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("").Append(TSqlBuilder.GetValue4SqlServer(model.Birthday)).Append(",");
            }
            // An IdentityTypeID of 0 is stored as NULL rather than 0.
            if (0 == model.IdentityTypeID)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("").Append(model.IdentityTypeID).Append(",");
            }
            // Each nullable text field follows the same rule: a null property becomes NULL, and
            // any other value, including an empty string, is quoted.
            if (null == model.IdentityNo)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.IdentityNo)).Append("',");
            }
            if (null == model.CompanyName)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.CompanyName)).Append("',");
            }
            if (null == model.OfficePhone)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.OfficePhone)).Append("',");
            }
            if (null == model.CompanyAddr)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.CompanyAddr)).Append("',");
            }
            if (null == model.CompanyPCode)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.CompanyPCode)).Append("',");
            }
            // DeptID, DutyID and PositionID are always written as numbers, with PositionID going
            // into the PostID column.
            sql.Append("").Append(model.DeptID).Append(",");
            sql.Append("").Append(model.DutyID).Append(",");
            sql.Append("").Append(model.PositionID).Append(",");
            if (null == model.HomePhone)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.HomePhone)).Append("',");
            }
            if (null == model.Mobile)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.Mobile)).Append("',");
            }
            if (null == model.HomeAddr)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.HomeAddr)).Append("',");
            }
            if (null == model.HomePCode)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.HomePCode)).Append("',");
            }
            // RoomID is written as a plain number with no NULL case, like the other integer
            // fields.
            sql.Append("").Append(model.RoomID).Append(",");
            if (null == model.Email)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.Email)).Append("',");
            }
            if (null == model.SOSName)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.SOSName)).Append("',");
            }
            if (null == model.SOSPhone)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.SOSPhone)).Append("',");
            }
            if (null == model.SOSAddr)
            {
                sql.Append("null,");
            }
            else
            {
                sql.Append("'").Append(TSqlBuilder.GetValue4SqlServer(model.SOSAddr)).Append("',");
            }
            // Operators are written as plain ints, and dates go through GetValue4SqlServer, in the
            // CDateTime/LMDateTime order of the column list.
            sql.Append(model.CreateOperID).Append(",");
            sql.Append(TSqlBuilder.GetValue4SqlServer(model.CreateDate)).Append(",");
            sql.Append(model.UpdateOperID).Append(",");
            sql.Append(TSqlBuilder.GetValue4SqlServer(model.UpdateDate)).Append(",");
            // Status is the last value, so no comma follows it before the closing parenthesis.
            sql.Append("").Append(model.Status);
            sql.Append(")");

            return Db.Excute(sql.ToString());
        }
        
        /// <summary>
        /// 更新一个员工
        /// </summary>
        public int UpdateUser(UserModel model)
        {
            // Only UpdateDate is refreshed. UserNo, COperID, CDateTime and UserStatus are not in
            // the SET list, so this method never changes them.
            model.UpdateDate = DateTime.Now;

            System.Text.StringBuilder sql = new System.Text.StringBuilder("UPDATE Pub_HR_User SET ");

            // Null and zero handling matches AddUser field for field, so a null property clears
            // the column to NULL.
            sql.Append("FstName='").Append(TSqlBuilder.GetValue4SqlServer(model.FstName)).Append("',");
            if (null == model.SndName)
            {
                sql.Append("SndName=null,");
            }
            else
            {
                sql.Append("SndName='").Append(TSqlBuilder.GetValue4SqlServer(model.SndName)).Append("',");
            }
            sql.Append("Gender=").Append(model.Gender).Append(",");
            if (DateUtil.IsEmpty(model.Birthday))
            {
                sql.Append("Birthday=null,");
            }
            else
            {
                sql.Append("Birthday=").Append(TSqlBuilder.GetValue4SqlServer(model.Birthday)).Append(",");
            }
            if (0 == model.IdentityTypeID)
            {
                sql.Append("IdentityType=null,");
            }
            else
            {
                sql.Append("IdentityType=").Append(model.IdentityTypeID).Append(",");
            }
            if (null == model.IdentityNo)
            {
                sql.Append("IdentityNo=null,");
            }
            else
            {
                sql.Append("IdentityNo='").Append(TSqlBuilder.GetValue4SqlServer(model.IdentityNo)).Append("',");
            }
            if (null == model.CompanyName)
            {
                sql.Append("CompanyName=null,");
            }
            else
            {
                sql.Append("CompanyName='").Append(TSqlBuilder.GetValue4SqlServer(model.CompanyName)).Append("',");
            }
            if (null == model.OfficePhone)
            {
                sql.Append("OfficePhone=null,");
            }
            else
            {
                sql.Append("OfficePhone='").Append(TSqlBuilder.GetValue4SqlServer(model.OfficePhone)).Append("',");
            }
            if (null == model.CompanyAddr)
            {
                sql.Append("CompanyAddr=null,");
            }
            else
            {
                sql.Append("CompanyAddr='").Append(TSqlBuilder.GetValue4SqlServer(model.CompanyAddr)).Append("',");
            }
            if (null == model.CompanyPCode)
            {
                sql.Append("CompanyPCode=null,");
            }
            else
            {
                sql.Append("CompanyPCode='").Append(TSqlBuilder.GetValue4SqlServer(model.CompanyPCode)).Append("',");
            }
            // The numeric fields are always overwritten, including with 0 when the model leaves
            // them unset.
            sql.Append("DeptID=").Append(model.DeptID).Append(",");
            sql.Append("DutyID=").Append(model.DutyID).Append(",");
            sql.Append("PostID=").Append(model.PositionID).Append(",");
            if (null == model.HomePhone)
            {
                sql.Append("HomePhone=null,");
            }
            else
            {
                sql.Append("HomePhone='").Append(TSqlBuilder.GetValue4SqlServer(model.HomePhone)).Append("',");
            }
            if (null == model.Mobile)
            {
                sql.Append("Mobile=null,");
            }
            else
            {
                sql.Append("Mobile='").Append(TSqlBuilder.GetValue4SqlServer(model.Mobile)).Append("',");
            }
            if (null == model.HomeAddr)
            {
                sql.Append("HomeAddr=null,");
            }
            else
            {
                sql.Append("HomeAddr='").Append(TSqlBuilder.GetValue4SqlServer(model.HomeAddr)).Append("',");
            }
            if (null == model.HomePCode)
            {
                sql.Append("HomePCode=null,");
            }
            else
            {
                sql.Append("HomePCode='").Append(TSqlBuilder.GetValue4SqlServer(model.HomePCode)).Append("',");
            }
            sql.Append("RoomID=").Append(model.RoomID).Append(",");
            if (null == model.Email)
            {
                sql.Append("Email=null,");
            }
            else
            {
                sql.Append("Email='").Append(TSqlBuilder.GetValue4SqlServer(model.Email)).Append("',");
            }
            if (null == model.SOSName)
            {
                sql.Append("SOSName=null,");
            }
            else
            {
                sql.Append("SOSName='").Append(TSqlBuilder.GetValue4SqlServer(model.SOSName)).Append("',");
            }
            if (null == model.SOSPhone)
            {
                sql.Append("SOSPhone=null,");
            }
            else
            {
                sql.Append("SOSPhone='").Append(TSqlBuilder.GetValue4SqlServer(model.SOSPhone)).Append("',");
            }
            if (null == model.SOSAddr)
            {
                sql.Append("SOSAddr=null,");
            }
            else
            {
                sql.Append("SOSAddr='").Append(TSqlBuilder.GetValue4SqlServer(model.SOSAddr)).Append("',");
            }
            sql.Append("LMOperID=").Append(model.UpdateOperID).Append(",");
            // The last SET item has no trailing comma because the WHERE clause follows directly.
            sql.Append("LMDateTime=").Append(TSqlBuilder.GetValue4SqlServer(model.UpdateDate));

            // The row is found by UserNo, escaped here with TSqlBuilder rather than EscapeSql.
            sql.Append(" WHERE UserNo='").Append(TSqlBuilder.GetValue4SqlServer(model.UserNo)).Append("'");

            return Db.Excute(sql.ToString());
        }

        /// <summary>
        /// 更新员工的手机号
        /// </summary>
        public int UpdateUserMobile(string userNo, string mobile)
        {
            // The IF skips the UPDATE when the stored mobile already equals the new one, so
            // LMDateTime changes only when the number really changes.
            string sql = string.Format(
                @"
                IF (NOT EXISTS(SELECT UserNo FROM Pub_HR_User WHERE UserNo='{0}' AND Mobile='{1}'))
                    UPDATE Pub_HR_User SET Mobile='{1}',LMDateTime={2} WHERE UserNo='{0}'", EscapeSql(userNo), EscapeSql(mobile), TSqlBuilder.GetValue4SqlServer(DateTime.Now));
            return Db.Excute(sql);
        }

        /// <summary>
        /// 获取操作员的名称
        /// </summary>
        public string GetOperName(int operId)
        {
            // operId is an int, so it is formatted unquoted.
            string sql = string.Format("SELECT OperName FROM Pub_Operator WHERE OperID={0}", operId);
            return Db.GetSingle<string>(sql);
        }

        /// <summary>
        /// 根据姓名删除用户信息
        /// </summary>
        public int DeleteUser(string fstName)
        {
            // Every user with this FstName is deleted, not only one.
            string sql = string.Format("DELETE FROM Pub_HR_User WHERE FstName = '{0}'", EscapeSql(fstName));
            return Db.Excute(sql);
        }

        /// <summary>
        /// 根据UserNo判断用户是否存在
        /// </summary>
        public bool ExisUserNo(string userNo)
        {
            string sql = string.Format("select count(*) from pub_hr_user where userno = '{0}'", EscapeSql(userNo));
            int count = Db.GetSingle<int>(sql);
            return count > 0;
        }

        /// <summary>
        /// 更新用户的手机号和住所信息
        /// </summary>
        public int UpdateUserMobileOrHomeAdrr(UserModel user)
        {
            // A null Mobile or HomeAddr becomes '' through EscapeSql, so this writes an empty
            // string rather than NULL, unlike UpdateUser.
            string sql = string.Format("UPDATE Pub_Hr_User SET Mobile = '{0}',HomeAddr = '{1}' WHERE UserNo = '{2}'", EscapeSql(user.Mobile), EscapeSql(user.HomeAddr), EscapeSql(user.UserNo));
            return Db.Excute(sql);
        }

        /// <summary>
        /// 获取未同步的用户数据
        /// </summary>
        public List<UserModel> GetUnloadUser()
        {
            List<UserModel> lstFinance = new List<UserModel>();

            // isnull makes a NULL SynchronousStatus count as unsynchronized, just like 0.
            string sql = string.Format("{0} WHERE isnull(SynchronousStatus,0) = 0;", SQL_SELECT);
            DataTable dt = Db.QueryTable(sql);

            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    lstFinance.Add(ConvertToModel(row));
                }
            }

            return lstFinance;
        }
        #endregion

        public string GetUserNoByCardNo(string cardno)
        {
            // Looks up the owner's UserNo on the card row in Pub_CardInfo by its CardNo.
            string sql = string.Format("SELECT UserNo FROM Pub_CardInfo where CardNo = '{0}'",EscapeSql(cardno));
            return Db.GetSingle<string>(sql);
        }

        /// <summary>
        /// 查询删除表中的数据
        /// </summary>
        public List<BrarivexDeleteModel> GetDeleteModels()
        {
            List<BrarivexDeleteModel> models = new List<BrarivexDeleteModel>();
            // Pending delete records have a NULL or 0 UploadStatus; UpdateDeleteModel sets it to 1
            // to take a record out of this result.
            string sql = "select * from Belmevo_Mid_Delete where isnull(UploadStatus,0) = 0";
            DataTable dt = Db.QueryTable(sql);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    models.Add(converyToDeleteModel(row));
                }
            }

            return models;
        }

        /// <summary>
        /// 标记删除记录已上传
        /// </summary>
        public int UpdateDeleteModel(string id)
        {
            // id is compared as a quoted string, which matches the string Id that
            // converyToDeleteModel reads.
            string sql = string.Format("update Belmevo_Mid_Delete set UploadStatus = 1 where id = '{0}'",EscapeSql(id));
            return Db.Excute(sql);
        }

        /// <summary>
        /// 查询未同步的部门
        /// </summary>
        public List<DeptModel> GetdeDeptModels()
        {
            List<DeptModel> models = new List<DeptModel>();
            // Only OrgType 0 departments are returned. UpdateDeptModel later sets
            // SynchronousStatus to 1 so a department is not returned again.
            string sql = "select * from Pub_HR_Dept where isnull(SynchronousStatus,0) = 0 and OrgType = 0";
            DataTable dt = Db.QueryTable(sql);
            if (null != dt && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    models.Add(converyToDeptModel(row));
                }
            }

            return models;
        }

        /// <summary>
        /// 标记部门已同步
        /// </summary>
        public int UpdateDeptModel(int deptId)
        {
            string sql = string.Format("update Pub_HR_Dept set SynchronousStatus = 1 where DeptID = {0}", deptId);
            return Db.Excute(sql);
        }

        #region 数据行转换
        /// <summary>
        /// datarow转模型
        /// </summary>
        /// <param name="row">数据行</param>
        private DeptModel converyToDeptModel(DataRow row)
        {
            DeptModel model = new DeptModel();
            // Each field is set only when its column is not DBNull, but select * must still return
            // DeptID and DeptName, or the indexer throws.
            if (!DBNull.Value.Equals(row["DeptID"]))
            {
                model.DeptID = Convert.ToInt32(row["DeptID"]);
            }

            if (!DBNull.Value.Equals(row["DeptName"]))
            {
                model.DeptName = Convert.ToString(row["DeptName"]);
            }

            return model;
        }

        /// <summary>
        /// datarow转模型
        /// </summary>
        /// <param name="row">数据行</param>
        private BrarivexDeleteModel converyToDeleteModel(DataRow row)
        {
            BrarivexDeleteModel model = new BrarivexDeleteModel();
            // Id is read as a string and Type as an int; a DBNull leaves the model default in
            // place.
            if (!DBNull.Value.Equals(row["Id"]))
            {
                model.Id = Convert.ToString(row["Id"]);
            }

            if (!DBNull.Value.Equals(row["Type"]))
            {
                model.Type = Convert.ToInt32(row["Type"]);
            }

            return model;
        }
        #endregion
    }
}
