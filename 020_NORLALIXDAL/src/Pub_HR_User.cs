/*
 * Reads and writes staff records in the Pub_HR_User table for the NORLALIX.DAL layer, implementing
 * IPub_HR_User. Most methods fill a SqlParameter array and pass it to DbHelperMSSQL. The two
 * Exists overloads build SQL text directly and run it as a count query. Add, Update, Delete and
 * the single-row and full-list reads call named stored procedures, and the paged read calls a
 * generic paging procedure. Rows come back either through an IDataReader handed to the entity
 * constructor or through a DataSet handed to the entity's static GetList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Entity;
using NORLALIX.Interface;
namespace NORLALIX.DAL
{
    public class Pub_HR_User : IPub_HR_User
    {
        /// <summary>
        /// Checks whether another row already uses this UserNo or this FstName, since the where
        /// clause matches either column. When AutoID is above zero, that row is left out, so a
        /// record being edited does not clash with itself. For example, editing AutoID 12 with its
        /// own unchanged UserNo counts only rows other than 12. An AutoID of zero or less checks
        /// every row, which suits a new record that has no key yet.
        /// </summary>
        public bool Exists(string UserNo, string FstName,int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_HR_User");
            strSql.Append(" where  (UserNo=@UserNo or FstName=@FstName) ");
            if (AutoID > 0)
            {
                // AutoID is an int, so its ToString text can only be digits and an optional minus
                // sign before it is joined into the SQL.
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            // The declared sizes (10 and 20) cap how much of each string ADO.NET sends for
            // comparison.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@FstName", SqlDbType.VarChar,20)			};
            parameters[0].Value = UserNo;
            parameters[1].Value = FstName;

            // The count query and its parameters go to DbHelperMSSQL.Exists, and whatever that
            // returns is returned unchanged.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Takes a comma-separated list of AutoIDs and checks whether any of those users has a card
        /// with a non-empty CardID in Pub_CardInfo.
        /// </summary>
        public bool Exists(string ids)
        {
            List<string> idList = new List<string>();
            // A null ids is treated as an empty string, so it falls through to the empty-list case
            // below rather than failing on Split.
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int id;
                // Each piece is trimmed of spaces and single quotes, then kept only if it parses
                // as an int. Re-formatting the parsed number means only numeric text reaches the
                // IN list. For example, "3, '7',x" yields 3 and 7, and "x" is dropped.
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    idList.Add(id.ToString());
                }
            }
            // If nothing parsed, false is returned without touching the database. This also avoids
            // building an empty IN () list.
            if (idList.Count == 0)
            {
                return false;
            }

            StringBuilder strSql = new StringBuilder();
            // The left join combined with the non-empty CardID test means only users with a
            // matching card row whose CardID is longer than zero are counted. ISNULL turns a
            // missing joined row into an empty string, which then fails the length test.
            strSql.Append(string.Format("select count(*) from Pub_HR_User a left join Pub_CardInfo b on a.UserNo=b.UserNo  where Len(ISNULL(b.CardID,''))>0 and a.AutoID in ({0})", string.Join(",", idList)));
            SqlParameter[] parameters = new SqlParameter[] {};

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
       

        /// <summary>
        /// Inserts a new user through the Pub_HR_User_ADD procedure and returns the new AutoID that
        /// the procedure writes back. The 39 parameters are matched to the model by position in the
        /// array, so any added column needs its parameter and its value assignment at the same
        /// index.
        /// </summary>
        public int Add(NORLALIX.Entity.Pub_HR_User model)
        {
            int result = 0;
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
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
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
					new SqlParameter("@IdentityNo", SqlDbType.VarChar,25),
					new SqlParameter("@CitizenType", SqlDbType.Int),
                    new SqlParameter("@Census", SqlDbType.NVarChar,20),
                    new SqlParameter("@EmployeeType", SqlDbType.NVarChar, 20)
                    };
            // @AutoID is given no value. It is marked as output so the procedure can return the
            // generated key, which is read back after the call.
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
            // @Psw is declared as VarChar 6, so ADO.NET sends at most six characters of the
            // model's value.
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

            // The value written into result is not used here; success is judged only from the
            // output key.
            DbHelperMSSQL.RunProcedure("Pub_HR_User_ADD", parameters, ref result);

            // The cast requires the procedure to have set @AutoID to an int. A DBNull value at
            // this point would throw InvalidCastException.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// Rewrites every column of the row identified by model.AutoID through Pub_HR_User_Update,
        /// using the same parameter order as Add. Here index 0 carries the key as an input rather
        /// than an output.
        /// </summary>
        public bool Update(NORLALIX.Entity.Pub_HR_User model)
        {
            int result = 0;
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
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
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
					new SqlParameter("@IdentityNo", SqlDbType.VarChar,25),
					new SqlParameter("@CitizenType", SqlDbType.Int),
                    new SqlParameter("@Census", SqlDbType.NVarChar,20),
                    new SqlParameter("@EmployeeType", SqlDbType.NVarChar, 20)
                    };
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

            DbHelperMSSQL.RunProcedure("Pub_HR_User_Update", parameters, ref result);

            // True only when the value RunProcedure writes into result is above zero. A zero or a
            // negative value gives false.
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
        /// Removes one user by AutoID through Pub_HR_User_Delete. It reports success by the same
        /// rule as Update: true when the value written into result is above zero.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            parameters[0].Value = AutoID;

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
        /// Loads one user by AutoID and builds the entity from the reader's current row. Returns
        /// null when the procedure gives back no row.
        /// </summary>
        public NORLALIX.Entity.Pub_HR_User GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader even when the method returns from inside it, so
            // the entity constructor must copy what it needs before the return.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_User_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new NORLALIX.Entity.Pub_HR_User(dr);
                }
            }
            return null;

        }


        /// <summary>
        /// Same as the AutoID lookup but keyed on UserNo through Pub_HR_User_GetModelByUserNo. If
        /// several rows come back, only the first one read is used.
        /// </summary>
        public NORLALIX.Entity.Pub_HR_User GetModel(string UserNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10)	};
            parameters[0].Value = UserNo;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_User_GetModelByUserNo", parameters))
            {
                if (dr.Read())
                {
                    return new NORLALIX.Entity.Pub_HR_User(dr);
                }
            }
            return null;

        }

        /// <summary>
        /// Returns every row from Pub_HR_User_GetList as entities, in the order the reader yields
        /// them. It returns an empty list, never null, when there are no rows.
        /// </summary>
        public IList<NORLALIX.Entity.Pub_HR_User> GetList()
        {

            SqlParameter[] parameters = new SqlParameter[] {};
            IList<NORLALIX.Entity.Pub_HR_User> list = new List<NORLALIX.Entity.Pub_HR_User>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_HR_User_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new NORLALIX.Entity.Pub_HR_User(dr));
                }
            }
            return list;
        }
        
        
        /// <summary>
        /// Fetches one page of users through the generic Pageation procedure, passing the table
        /// name, a select list of *, the sort text and AutoID as the key column. On success it also
        /// sets RecordCount from the procedure's second result table.
        /// </summary>
        public IList<NORLALIX.Entity.Pub_HR_User> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A missing or blank Where is replaced with a clause that is always true. This default
            // carries its own where keyword, and a caller's text is passed in the same slot
            // unchanged.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters ={
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
                    new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                    new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_HR_User";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The third argument names the DataSet "ds". The first table is expected to hold the
            // page rows, and the second to hold the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<NORLALIX.Entity.Pub_HR_User> list = new List<NORLALIX.Entity.Pub_HR_User>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's static GetList turns the DataTable rows into entities. If this
                    // step is skipped, the empty list created above is returned.
                    list = NORLALIX.Entity.Pub_HR_User.GetList(ds.Tables[0]);
                }
                // Reads the total count from the first cell of the second table. If ds is null,
                // RecordCount keeps the value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
