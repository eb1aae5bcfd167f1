/*
 * Reads and writes user records in the Pub_HR_User table on SQL Server, mixing inline SQL with
 * named stored procedures, all run through DbHelperMSSQL. Duplicate checks on UserNo and FstName,
 * card checks joined to Pub_CardInfo, single-row reads and paged reads all wrap result rows in
 * entity objects. Add and Update both call SetDefaultDate first and then bind the same 49
 * parameters in the same order, differing only in how @AutoID is used. Delete depends on that
 * order of calls: it reads the row with GetModel, writes a copy through Add with logicalDelete
 * set, and only then removes it. Comma-separated id lists pass through ToIdList before being
 * placed into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using System.Data.Common;
using TordeNia.CardSystem.Function;

using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using System.Linq;

namespace TordeNia.CardSystem.Role.DAL
{
    /// <summary>
    /// 用户信息档数据访问类
    /// </summary>
    public class Pub_HR_User : IPub_HR_User
    {
        /// <summary>
        /// Holds no fields; every method builds its own SQL and parameters, so nothing carries over
        /// between calls on one instance.
        /// </summary>
        public Pub_HR_User()
        { }		 

        #region Method
        
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UserNo, string FstName, int AutoID)
        {
            // Counts rows whose UserNo or FstName equals the given values, so a match on either
            // one alone counts as a duplicate.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_User");
            strSql.Append(" where  (UserNo=@UserNo or FstName=@FstName) ");
            // A positive AutoID leaves that row out of the count, so editing record 15 with its
            // own unchanged name does not report itself; 0 or a negative value checks every row,
            // as for a new record.
            if (AutoID > 0)
            {
                // AutoID is an int, so only digits and a possible sign are added to the SQL text.
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            // The sizes 10 and 20 are the same widths that Add and Update give @UserNo and
            // @FstName.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@FstName", SqlDbType.VarChar,20)			};
            parameters[0].Value = UserNo;
            parameters[1].Value = FstName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        public bool Exists(string ids)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts users among the given AutoIDs who have a non-empty CardID; the left join
            // gives users without a card row a NULL CardID, which ISNULL turns into '' of length
            // 0, so they are not counted. For example "3,abc,7" becomes "3,7" before it is
            // inserted.
            strSql.Append(string.Format(@"select count(*) from Pub_HR_User a left join Pub_CardInfo b on a.UserNo=b.UserNo  where Len(ISNULL(b.CardID,''))>0 and a.AutoID in ({0})", ToIdList(ids)));
            // The parameter array is empty because the ids are already part of the SQL text.
            SqlParameter[] parameters = {};
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 是否所有用户都没有发卡
        /// </summary>
        /// <returns></returns>
        public bool IsAllClearCard(string ids)
        {
            // Like Exists(ids), but cards whose CardStatus is 6 are not counted, so the answer is
            // true when every card among these users has that status or when they have no card at
            // all.
            string sql = string.Format(@"	select count(*) from Pub_HR_User a left join Pub_CardInfo b on a.UserNo=b.UserNo  where Len(ISNULL(b.CardID,''))>0 and CardStatus <> 6 and a.AutoID in ({0});", ToIdList(ids));
            object tmpRes = DbHelperMSSQL.GetSingle(sql);
            // A null scalar result is treated the same as a zero count and returns true.
            if (tmpRes == null)
            {
                return true;
            }
            //是否都为注销状态
            return int.Parse(tmpRes.ToString()) == 0;
        }

        /// <summary>
        /// 只保留整数编号的逗号分隔列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            List<string> idList = new List<string>();
            // Each comma-separated piece goes through int.TryParse, which accepts surrounding
            // spaces and a leading sign and drops anything else; for example " 5, x,-2" yields
            // "5,-2".
            foreach (string id in ids.Split(','))
            {
                int value;
                if (int.TryParse(id, out value))
                {
                    // The parsed value is written back out instead of the raw piece, so "007"
                    // becomes "7" and no stray characters reach the SQL.
                    idList.Add(value.ToString());
                }
            }
            // When no piece parses, the result is an empty string.
            return string.Join(",", idList);
        }

        /// <summary>
        /// 用户档删除，权限是否同步删除卡
        /// </summary>
        /// <returns></returns>
        public bool IsDelUserClearCard()
        {
            // Reads the DelUserDelClearCard setting for SysType 'Parking' from sys_infoset.
            string sql = string
                .Format(@"select ItemValue from sys_infoset WHERE SysType='Parking' and ItemName='DelUserDelClearCard' ;");
            object tmpRes = DbHelperMSSQL.GetSingle(sql);
            // If the setting row is missing, the answer is false.
            if (tmpRes == null)
            {
                return false;
            }
            // Only a stored value of exactly 1 returns true; int.Parse throws if ItemValue is not
            // numeric.
            return int.Parse(tmpRes.ToString()) == 1;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsUserNo(string userNo)
        {
            // Unlike Exists(UserNo, FstName, AutoID), only UserNo is compared, and no row is left
            // out.
            string sql = "select count(*) from Pub_HR_User where UserNo = @UserNo";
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar)			};
            // A null userNo is sent as DBNull.Value, so the parameter is passed as SQL NULL
            // instead of being left without a value.
            parameters[0].Value = (object)userNo ?? DBNull.Value;
            return DbHelperMSSQL.Exists(sql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_HR_User model)
        {
            // Uses the normal insert procedure, not the logical-delete copy.
            return Add(model, false);
        }
        /// <summary>
        /// 设置默认日期
        /// </summary>
        /// <param name="model"></param>
        private void SetDefaultDate(Entity.Pub_HR_User model)
        {
            // new DateTime() equals DateTime.MinValue, the value an unset DateTime property holds;
            // SQL Server's DateTime type cannot store dates that early, so any of the five date
            // fields still at that value are set to the current time. The caller's model object is
            // changed in place.
            DateTime defaultDate = new DateTime();
            if (model.IdentityExpireDate == defaultDate)
            {
                model.IdentityExpireDate = DateTime.Now;
            }
            if (model.Birthday == defaultDate)
            {
                model.Birthday = DateTime.Now;
            }
            if (model.LMDateTime == defaultDate)
            {
                model.LMDateTime = DateTime.Now;
            }
            if (model.CDateTime == defaultDate)
            {
                model.CDateTime = DateTime.Now;
            }
            if (model.OperDateTime == defaultDate)
            {
                model.OperDateTime = DateTime.Now;
            }
        }
        public int Add(Entity.Pub_HR_User model, bool logicalDelete)
        {
            // Default dates must be filled before binding, since the parameters below read the
            // model's date fields.
            SetDefaultDate(model);

            int result = 0;
            // Names and order must match the stored procedure's parameters, and the index
            // assignments below rely on this exact order.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@DutyID", SqlDbType.SmallInt,2),
					new SqlParameter("@PostID", SqlDbType.SmallInt,2),
					new SqlParameter("@HomePhone", SqlDbType.VarChar,20),
					new SqlParameter("@Mobile", SqlDbType.VarChar,15),
					new SqlParameter("@HomeAddr", SqlDbType.VarChar,60),
					new SqlParameter("@HomePCode", SqlDbType.VarChar,10),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@OfficePhone", SqlDbType.VarChar,20),
					new SqlParameter("@CompanyAddr", SqlDbType.VarChar,60),
					new SqlParameter("@CompanyPCode", SqlDbType.VarChar,10),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@Email", SqlDbType.VarChar,30),
					new SqlParameter("@SOSName", SqlDbType.VarChar,20),
					new SqlParameter("@SOSPhone", SqlDbType.VarChar,20),
					new SqlParameter("@SOSAddr", SqlDbType.VarChar,60),
					new SqlParameter("@BankID", SqlDbType.SmallInt,2),
					new SqlParameter("@Account", SqlDbType.VarChar,30),
					new SqlParameter("@UserStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@Psw", SqlDbType.VarChar,6),
					new SqlParameter("@OperDateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@DeptID", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@Photo", SqlDbType.Image),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@CarDot", SqlDbType.VarChar,50),
					new SqlParameter("@FstName", SqlDbType.VarChar,20),
					new SqlParameter("@SndName", SqlDbType.VarChar,20),
					new SqlParameter("@Gender", SqlDbType.SmallInt,2),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@IdentityType", SqlDbType.SmallInt,2),
					new SqlParameter("@IdentityNo", SqlDbType.VarChar,44),
					new SqlParameter("@CitizenType", SqlDbType.Int),
					new SqlParameter("@Census", SqlDbType.NVarChar,20),
					new SqlParameter("@EmployeeType", SqlDbType.NVarChar,20),
					new SqlParameter("@PropertyName", SqlDbType.VarChar,50),
					new SqlParameter("@PropertyId", SqlDbType.VarChar,50),
					new SqlParameter("@IdentityCategories", SqlDbType.SmallInt,2),
					new SqlParameter("@OrgID", SqlDbType.SmallInt,2),
					new SqlParameter("@NationID", SqlDbType.SmallInt,2),
					new SqlParameter("@PhotoCollectType", SqlDbType.SmallInt,2),
					new SqlParameter("@IdentityExpireDate", SqlDbType.DateTime),
					new SqlParameter("@CompanyCode", SqlDbType.VarChar,30),
                    new SqlParameter("@Country", SqlDbType.Int),
					new SqlParameter("@IdLabel", SqlDbType.VarChar,30)};
            // @AutoID is output only; the procedure supplies the new row's id, which is read back
            // at the end.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.DutyID;
            parameters[2].Value = model.PostID;
            parameters[3].Value = model.HomePhone;
            parameters[4].Value = model.Mobile;
            parameters[5].Value = model.HomeAddr;
            parameters[6].Value = model.HomePCode;
            parameters[7].Value = model.CompanyName;
            parameters[8].Value = model.OfficePhone;
            parameters[9].Value = model.CompanyAddr;
            parameters[10].Value = model.CompanyPCode;
            parameters[11].Value = model.UserNo;
            parameters[12].Value = model.Email;
            parameters[13].Value = model.SOSName;
            parameters[14].Value = model.SOSPhone;
            parameters[15].Value = model.SOSAddr;
            parameters[16].Value = model.BankID;
            parameters[17].Value = model.Account;
            parameters[18].Value = model.UserStatus;
            parameters[19].Value = model.Psw;
            parameters[20].Value = model.OperDateTime;
            parameters[21].Value = model.Remark;
            parameters[22].Value = model.DeptID;
            parameters[23].Value = model.COperID;
            parameters[24].Value = model.CDateTime;
            parameters[25].Value = model.LMOperID;
            parameters[26].Value = model.LMDateTime;
            parameters[27].Value = model.Photo;
            parameters[28].Value = model.RoomID;
            parameters[29].Value = model.CarDot;
            parameters[30].Value = model.FstName;
            parameters[31].Value = model.SndName;
            parameters[32].Value = model.Gender;
            parameters[33].Value = model.Birthday;
            parameters[34].Value = model.IdentityType;
            parameters[35].Value = model.IdentityNo;
            parameters[36].Value = model.CitizenType;
            parameters[37].Value = model.Census;
            parameters[38].Value = model.EmployeeType;
            parameters[39].Value = model.PropertyName;
            parameters[40].Value = model.PropertyId;
            parameters[41].Value = model.IdentityCategories;
            parameters[42].Value = model.OrgID;
            parameters[43].Value = model.NationID;
            parameters[44].Value = model.PhotoCollectType;
            parameters[45].Value = model.IdentityExpireDate;
            parameters[46].Value = model.CompanyCode;
            parameters[47].Value = model.Country;
            parameters[48].Value = model.IdLabel;

            // The logicalDelete flag chooses the procedure; Delete passes true to save a copy of a
            // row before removing it.
            if (logicalDelete)
            {
                DbHelperMSSQL.RunProcedure("Pub_HR_User_LogicalDelete_ADD", parameters, ref result);
            }
            else
            {
                DbHelperMSSQL.RunProcedure("Pub_HR_User_ADD", parameters, ref result);
            }
            // The new id comes from the output parameter, not from result; the cast expects the
            // procedure to have set it, because a DBNull value would throw InvalidCastException.
            return (int)parameters[0].Value;
        }	
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_HR_User model)
        {
            // Update fills unset dates the same way Add does, so an unset Birthday, for example,
            // is stored as the current time.
            SetDefaultDate(model);

            Int32 result = 0;
            // Same list and order as in Add, but here @AutoID is an input value that selects the
            // row to update.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@DutyID", SqlDbType.SmallInt,2),
					new SqlParameter("@PostID", SqlDbType.SmallInt,2),
					new SqlParameter("@HomePhone", SqlDbType.VarChar,20),
					new SqlParameter("@Mobile", SqlDbType.VarChar,15),
					new SqlParameter("@HomeAddr", SqlDbType.VarChar,60),
					new SqlParameter("@HomePCode", SqlDbType.VarChar,10),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,50),
					new SqlParameter("@OfficePhone", SqlDbType.VarChar,20),
					new SqlParameter("@CompanyAddr", SqlDbType.VarChar,60),
					new SqlParameter("@CompanyPCode", SqlDbType.VarChar,10),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@Email", SqlDbType.VarChar,30),
					new SqlParameter("@SOSName", SqlDbType.VarChar,20),
					new SqlParameter("@SOSPhone", SqlDbType.VarChar,20),
					new SqlParameter("@SOSAddr", SqlDbType.VarChar,60),
					new SqlParameter("@BankID", SqlDbType.SmallInt,2),
					new SqlParameter("@Account", SqlDbType.VarChar,30),
					new SqlParameter("@UserStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@Psw", SqlDbType.VarChar,6),
					new SqlParameter("@OperDateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@DeptID", SqlDbType.SmallInt,2),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@Photo", SqlDbType.Image),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@CarDot", SqlDbType.VarChar,50),
					new SqlParameter("@FstName", SqlDbType.VarChar,20),
					new SqlParameter("@SndName", SqlDbType.VarChar,20),
					new SqlParameter("@Gender", SqlDbType.SmallInt,2),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@IdentityType", SqlDbType.SmallInt,2),
					new SqlParameter("@IdentityNo", SqlDbType.VarChar,44),
					new SqlParameter("@CitizenType", SqlDbType.Int),
					new SqlParameter("@Census", SqlDbType.NVarChar,20),
					new SqlParameter("@EmployeeType", SqlDbType.NVarChar,20),
					new SqlParameter("@PropertyName", SqlDbType.VarChar,50),
					new SqlParameter("@PropertyId", SqlDbType.VarChar,50),
					new SqlParameter("@IdentityCategories", SqlDbType.SmallInt,2),
					new SqlParameter("@OrgID", SqlDbType.SmallInt,2),
					new SqlParameter("@NationID", SqlDbType.SmallInt,2),
					new SqlParameter("@PhotoCollectType", SqlDbType.SmallInt,2),
					new SqlParameter("@IdentityExpireDate", SqlDbType.DateTime),
					new SqlParameter("@CompanyCode", SqlDbType.VarChar,30),
					new SqlParameter("@Country", SqlDbType.Int),
					new SqlParameter("@IdLabel", SqlDbType.VarChar,30)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.DutyID;
            parameters[2].Value = model.PostID;
            parameters[3].Value = model.HomePhone;
            parameters[4].Value = model.Mobile;
            parameters[5].Value = model.HomeAddr;
            parameters[6].Value = model.HomePCode;
            parameters[7].Value = model.CompanyName;
            parameters[8].Value = model.OfficePhone;
            parameters[9].Value = model.CompanyAddr;
            parameters[10].Value = model.CompanyPCode;
            parameters[11].Value = model.UserNo;
            parameters[12].Value = model.Email;
            parameters[13].Value = model.SOSName;
            parameters[14].Value = model.SOSPhone;
            parameters[15].Value = model.SOSAddr;
            parameters[16].Value = model.BankID;
            parameters[17].Value = model.Account;
            parameters[18].Value = model.UserStatus;
            parameters[19].Value = model.Psw;
            parameters[20].Value = model.OperDateTime;
            parameters[21].Value = model.Remark;
            parameters[22].Value = model.DeptID;
            parameters[23].Value = model.COperID;
            parameters[24].Value = model.CDateTime;
            parameters[25].Value = model.LMOperID;
            parameters[26].Value = model.LMDateTime;
            parameters[27].Value = model.Photo;
            parameters[28].Value = model.RoomID;
            parameters[29].Value = model.CarDot;
            parameters[30].Value = model.FstName;
            parameters[31].Value = model.SndName;
            parameters[32].Value = model.Gender;
            parameters[33].Value = model.Birthday;
            parameters[34].Value = model.IdentityType;
            parameters[35].Value = model.IdentityNo;
            parameters[36].Value = model.CitizenType;
            parameters[37].Value = model.Census;
            parameters[38].Value = model.EmployeeType;
            parameters[39].Value = model.PropertyName;
            parameters[40].Value = model.PropertyId;
            parameters[41].Value = model.IdentityCategories;
            parameters[42].Value = model.OrgID;
            parameters[43].Value = model.NationID;
            parameters[44].Value = model.PhotoCollectType;
            parameters[45].Value = model.IdentityExpireDate;
            parameters[46].Value = model.CompanyCode;
            parameters[47].Value = model.Country;
            parameters[48].Value = model.IdLabel;

            // Success is taken to be a positive value written into result by RunProcedure; zero or
            // less returns false.
            DbHelperMSSQL.RunProcedure("Pub_HR_User_Update", parameters, ref result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条记录，并记录数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            // user
            var user = GetModel(AutoID);
            // An AutoID with no row returns false before anything is written or deleted.
            if (user == null)
            {
                return false;
            }

            // logical delete user 
            Add(user, true);

            // delete user
            int result = 0;
            // By this point the copy has been written through the logical-delete procedure, so the
            // saved copy always comes before removal; Add's return value is not checked.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The outcome is taken only from this procedure's result, so a result of 0 returns
            // false even though the copy has already been written.
            DbHelperMSSQL.RunProcedure("Pub_HR_User_Delete", parameters, ref result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_HR_User GetModel(int AutoID)
        {
            // Reads through the Pub_HR_User_GetModel procedure; the reader is disposed by the
            // using block.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_User_GetModel", parameters))
            {
                // Only the first row is used; any further rows are ignored.
                if (dataReader.Read())
                {
                    return new Entity.Pub_HR_User(dataReader);
                }
            }
            // Null means no row matched.
            return null;
        }
        /// <summary>
        /// Same pattern as GetModel(int), keyed on UserNo through Pub_HR_User_GetModelByUserNo.
        /// </summary>
        public Entity.Pub_HR_User GetModel(string UserNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10)			};
            parameters[0].Value = UserNo;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_User_GetModelByUserNo", parameters))
            {
                if (dataReader.Read())
                {
                    return new Entity.Pub_HR_User(dataReader);
                }
            }
            return null;
        }
        public Entity.Pub_HR_User GetModelByFingerEnrollNo(string fingerEnrollNo)
        {
            // The enroll number is bound as VarChar of size 8.
            SqlParameter[] parameters = {
                new SqlParameter("@EnrollNo", SqlDbType.VarChar,8)          };
            parameters[0].Value = fingerEnrollNo;

            // Finds the user through the fingerprint enrollment table, joined on UserNo; if
            // several users match, only the first row read is returned.
            string sql = @"select u.* from [dbo].[Pub_FingerEnroll] fe
                          inner join Pub_HR_User u
                          on fe.UserNo=u.UserNo
                          where fe.EnrollNo=@EnrollNo";

            using (IDataReader dataReader = DbHelperMSSQL.ExecuteReader(sql, parameters))
            {
                if (dataReader.Read())
                {
                    return new Entity.Pub_HR_User(dataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.Pub_HR_User> GetList()
        {
            // Loads every row returned by Pub_HR_User_GetList; the list is empty, never null, when
            // there are none.
            SqlParameter[] parameters = { };
            IList<Entity.Pub_HR_User> Pub_HR_UserList = new List<Entity.Pub_HR_User>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_HR_User_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    Pub_HR_UserList.Add(new Entity.Pub_HR_User(dataReader));
                }
            }
            return Pub_HR_UserList;
        }

        public IList<Pub_HR_User_Report> GetReportList(string where)
        {
            // The where text is appended as is after the view name, so it must be empty or a full
            // clause that starts with WHERE, and it may add ORDER BY.
            string sql = string.Format(@"	SELECT 	* FROM [VW_Pub_HR_User_Report] {0}", where);
            DataSet dataSet = DbHelperMSSQL.Query(sql);

            IList<Pub_HR_User_Report> Pub_HR_UserList = new List<Pub_HR_User_Report>();
            // A null DataSet gives an empty list instead of null.
            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    Pub_HR_UserList = ConvertDtToList(dataSet.Tables[0]);
                }
            }
            return Pub_HR_UserList;
        }

        private List<Pub_HR_User_Report> ConvertDtToList(DataTable dt)
        {
            // Each DataRow is passed to the Pub_HR_User_Report constructor, which maps the
            // columns.
            var EntryRows = dt.AsEnumerable().ToList();

            var List = new List<Pub_HR_User_Report>();
            foreach (var dr in EntryRows)
            {
                List.Add(new Pub_HR_User_Report(dr));
            }
            return List;
        }

        public string GetMaxUserNo()
        {
            // UserNo is a VarChar column, so MAX compares text: "9" ranks above "10".
            string sql = "select MAX(UserNo) MaxUserNo from Pub_HR_User";
            DataSet dataSet = DbHelperMSSQL.Query(sql);
            // An empty table makes MAX return NULL, and DBNull's ToString gives an empty string.
            return dataSet.Tables[0].Rows[0]["MaxUserNo"].ToString();
        }
        /// <summary>
		/// 获得前几行数据
		/// </summary>
		public IList<Entity.Pub_HR_User> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
            // A blank filter is replaced with an always-true clause, because the paging procedure
            // expects @Condition to be a full WHERE clause.
            if(string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Parameter names must match the Pageation procedure, which receives the table, field
            // list, sort and key column as text.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
					};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Pages over the base table, selects all columns and uses AutoID as the key column.
			parameters[3].Value = "Pub_HR_User";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The returned DataSet is expected to hold the page rows in table 0 and the total
            // count in table 1.
            DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<Entity.Pub_HR_User> Pub_HR_UserList = new List<Entity.Pub_HR_User>();
            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    Pub_HR_UserList = Entity.Pub_HR_User.GetList(dataSet.Tables[0]);
                }
                // RecordCount is read from the first cell of table 1; when the DataSet is null,
                // the caller's RecordCount keeps whatever value it had.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            }
            return Pub_HR_UserList;
        }

        /// <summary>
		/// 获得前几行数据
		/// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="OrderBy"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public IList<vw_Pub_HR_User> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
            // Same paging flow as GetList(int, int, ...), with the same default WHERE clause.
            if(string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
					};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Runs against the view vw_Pub_HR_User instead of the base table, and its rows become
			// vw_Pub_HR_User entities.
			parameters[3].Value = "vw_Pub_HR_User";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<vw_Pub_HR_User> Pub_HR_UserList = new List<vw_Pub_HR_User>();
            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    Pub_HR_UserList = vw_Pub_HR_User.GetList(dataSet.Tables[0]);
                }
                // As in GetList, the total comes from the second result table and is left
                // unchanged when no DataSet is returned.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            }
            return Pub_HR_UserList;
        }
		#endregion  Method
	}
}
