/*
 * Reads and writes operator records in the Pub_Operator table through DbHelperMSSQL, converting
 * between rows and MELTERIA.Entity.Pub_Operator objects. Exists checks for an operator number. Add
 * inserts and returns the new identity. Update, Delete and GetModel match on OperID. GetList
 * returns every row or a page from UP_GetRecordByPage. GetCompanyIdStr joins two tables in one
 * query to read the CompanyIDStr of the operator named in the newest Sys_OperLog entry carrying a
 * fixed LogID1 code. No state is shared between calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL {

    /// <summary>
    /// Pub_Operator
    /// </summary> 
    public class Pub_Operator : IPub_Operator {
        #region IPub_Operator成员
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public Boolean Exists(string OperNo) {
            // Exists matches on OperNo, not on the OperID key, so it suits a uniqueness check
            // before Add. The count(1) result is passed to DbHelperMSSQL.Exists, which turns it
            // into the Boolean.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Operator");
            strSql.Append(" where ");
            strSql.Append(" OperNo = @OperNo  ");
            SqlParameter[] parameters = {
					new SqlParameter("@OperNo", SqlDbType.VarChar,10)			};
            parameters[0].Value = OperNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_Operator model) {
            // OperID is not in the column list, so the database supplies it. The trailing select
            // @@IDENTITY returns that value in the same round trip.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_Operator(");
            strSql.Append("UserNo,OperNo,OperName,Psw,Status,LoginRoleID,OperDateTime,LangID,LoginMode,Remark,COperID,CDateTime,LMOperID,LMDateTime,CardID,QueryAuthority");
            strSql.Append(") values (");
            strSql.Append("@UserNo,@OperNo,@OperName,@Psw,@Status,@LoginRoleID,@OperDateTime,@LangID,@LoginMode,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CardID,@QueryAuthority");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // These sixteen parameters line up one-to-one, by index, with the assignments below. A
            // new column needs an entry in the column list, the values list, this array and the
            // assignments, all kept in the same order.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10) ,            
                        new SqlParameter("@OperNo", SqlDbType.VarChar,10) ,            
                        new SqlParameter("@OperName", SqlDbType.VarChar,30) ,            
                        new SqlParameter("@Psw", SqlDbType.Char,6) ,            
                        new SqlParameter("@Status", SqlDbType.TinyInt,1) ,            
                        new SqlParameter("@LoginRoleID", SqlDbType.TinyInt,1) ,            
                        new SqlParameter("@OperDateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@LangID", SqlDbType.TinyInt,1) ,            
                        new SqlParameter("@LoginMode", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@Remark", SqlDbType.VarChar,50) ,            
                        new SqlParameter("@COperID", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@CDateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@LMOperID", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                        new SqlParameter("@CardID",SqlDbType.VarChar,20),
                        new SqlParameter("@QueryAuthority",SqlDbType.VarChar,2)
            };
            parameters[0].Value = model.UserNo;
            parameters[1].Value = model.OperNo;
            parameters[2].Value = model.OperName;
            parameters[3].Value = model.Psw;
            parameters[4].Value = model.Status;
            parameters[5].Value = model.LoginRoleID;
            parameters[6].Value = model.OperDateTime;
            parameters[7].Value = model.LangID;
            parameters[8].Value = model.LoginMode;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;
            parameters[14].Value = model.CardID;
            parameters[15].Value = model.QueryAuthority;
            
            // A null result gives 0. Otherwise the decimal identity is converted to int, for
            // example 42M becomes 42.
            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null) {
                return 0;
            } else {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public Boolean Update(MELTERIA.Entity.Pub_Operator model) {
            // Every column, including OperNo and the audit fields COperID and CDateTime, is
            // overwritten from the model. A model loaded with GetModel and then changed keeps its
            // original creation data only because those fields were read back.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_Operator set ");
            strSql.Append(" UserNo = @UserNo , ");
            strSql.Append(" OperNo = @OperNo , ");
            strSql.Append(" OperName = @OperName , ");
            strSql.Append(" Psw = @Psw , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" LoginRoleID = @LoginRoleID , ");
            strSql.Append(" OperDateTime = @OperDateTime , ");
            strSql.Append(" LangID = @LangID , ");
            strSql.Append(" LoginMode = @LoginMode , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime , ");
            strSql.Append(" CardID = @CardID, ");
			strSql.Append(" QueryAuthority = @QueryAuthority  ");
            strSql.Append(" where OperID=@OperID ");
            // OperID sits at index 1 here, unlike the key-last layout in the other Update. The
            // assignments follow this array, not the order of the SET clauses, so index 1 must
            // stay OperID.
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,10) ,            
                        new SqlParameter("@OperID", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@OperNo", SqlDbType.VarChar,10) ,            
                        new SqlParameter("@OperName", SqlDbType.VarChar,30) ,            
                        new SqlParameter("@Psw", SqlDbType.Char,6) ,            
                        new SqlParameter("@Status", SqlDbType.TinyInt,1) ,            
                        new SqlParameter("@LoginRoleID", SqlDbType.TinyInt,1) ,            
                        new SqlParameter("@OperDateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@LangID", SqlDbType.TinyInt,1) ,            
                        new SqlParameter("@LoginMode", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@Remark", SqlDbType.VarChar,50) ,            
                        new SqlParameter("@COperID", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@CDateTime", SqlDbType.DateTime) ,            
                        new SqlParameter("@LMOperID", SqlDbType.SmallInt,2) ,            
                        new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                        new SqlParameter("@CardID",SqlDbType.VarChar,20),
                        new SqlParameter("@QueryAuthority",SqlDbType.VarChar,2)
            };
            parameters[0].Value = model.UserNo;
            parameters[1].Value = model.OperID;
            parameters[2].Value = model.OperNo;
            parameters[3].Value = model.OperName;
            parameters[4].Value = model.Psw;
            parameters[5].Value = model.Status;
            parameters[6].Value = model.LoginRoleID;
            parameters[7].Value = model.OperDateTime;
            parameters[8].Value = model.LangID;
            parameters[9].Value = model.LoginMode;
            parameters[10].Value = model.Remark;
            parameters[11].Value = model.COperID;
            parameters[12].Value = model.CDateTime;
            parameters[13].Value = model.LMOperID;
            parameters[14].Value = model.LMDateTime;
            parameters[15].Value = model.CardID;
            parameters[16].Value = model.QueryAuthority;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row had that OperID.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public Boolean Delete(int OperID) {

            // Deletes by the OperID key and returns true only when a row was removed. Rows that
            // match by OperNo alone are not touched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Pub_Operator ");
            strSql.Append(" where OperID=@OperID");
            SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.SmallInt)			};
            parameters[0].Value = OperID;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_Operator GetModel(int OperID) {

            // The explicit column list ends with CardID and QueryAuthority and leaves out
            // CompanyIDStr, which only GetCompanyIdStr reads. The entity built here therefore
            // never carries that value from this query.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserNo, OperID, OperNo, OperName, Psw, Status, LoginRoleID, OperDateTime, LangID, LoginMode, Remark, COperID, CDateTime, LMOperID, LMDateTime, CardID ,QueryAuthority  ");
            strSql.Append("  from Pub_Operator ");
            strSql.Append(" where OperID=@OperID");
            SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.SmallInt)			};
            parameters[0].Value = OperID;

            // The reader is disposed by the using block whether or not a row is found. A missing
            // OperID returns null.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters)) {
                if (dr.Read()) {
                    return new MELTERIA.Entity.Pub_Operator(dr);
                } else return null;
            }
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Operator> GetList() {
            StringBuilder strSql = new StringBuilder();
            // select * returns all columns, including CompanyIDStr, so entities from GetList are
            // built from a wider row than entities from GetModel.
            strSql.Append("select  * from  Pub_Operator ");
            IList<MELTERIA.Entity.Pub_Operator> listItem = new List<MELTERIA.Entity.Pub_Operator>();
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), null)) {
                while (dr.Read()) {
                    listItem.Add(new MELTERIA.Entity.Pub_Operator(dr));
                }
            }
            return listItem;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {

            // The same seven UP_GetRecordByPage parameters as in the other data classes, filled by
            // index below. Where goes straight into @strWhere as filter text of up to 1000
            // characters.
            SqlParameter[] parameters = {
			        new SqlParameter("@tblName", SqlDbType.VarChar, 255),
			        new SqlParameter("@fldName", SqlDbType.VarChar, 255),
			        new SqlParameter("@PageSize", SqlDbType.Int),
			        new SqlParameter("@PageIndex", SqlDbType.Int),
			        new SqlParameter("@IsReCount", SqlDbType.Bit),
			        new SqlParameter("@OrderType", SqlDbType.Bit),
			        new SqlParameter("@strWhere", SqlDbType.VarChar,1000)};
            parameters[0].Value = "Pub_Operator";
            parameters[1].Value = "OperID=@OperID ";
            parameters[2].Value = PageSize;
            parameters[3].Value = PageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            parameters[6].Value = Where;

            DataSet ds = DbHelperMSSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");
            IList<MELTERIA.Entity.Pub_Operator> listItem = new List<MELTERIA.Entity.Pub_Operator>();
            // Every row of the first result table becomes an entity, including when the table is
            // empty.
            if (ds != null) {
                if (ds.Tables[0] != null) {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        listItem.Add(new MELTERIA.Entity.Pub_Operator(ds.Tables[0].Rows[i]));
                }

                // RecordCount is read from the first column of the first returned row, converted
                // through its string form, so this path expects at least one row in Tables[0].
                RecordCount = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            }
            return listItem;
        }
        /// <summary>
        /// The subquery takes the OperID from the newest Sys_OperLog row, by OperDateTime, whose
        /// LogID1 equals the fixed code. The outer query returns that operator's CompanyIDStr. If
        /// no log row matches, the comparison with the subquery's NULL selects nothing.
        /// </summary>
        public string GetCompanyIdStr() {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CompanyIDStr from Pub_Operator where OperID = (select top 1 OperID from Sys_OperLog where LogID1 = 'D0100100' order by OperDateTime desc) ");
            object companyIdStr = DbHelperMSSQL.GetSingle(strSql.ToString());
            // A null from GetSingle becomes an empty string, so callers get "" rather than null
            // when no matching operator is found.
            if (companyIdStr == null) {
                return "";
            } else {
                return companyIdStr.ToString();
            }
        }
        #endregion
    }
}
