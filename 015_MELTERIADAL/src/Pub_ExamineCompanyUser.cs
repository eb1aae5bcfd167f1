/*
 * Persists Pub_ExamineCompanyUser records (user name, gender, mobile, company id and position)
 * through stored procedures called via DbHelperMSSQL, plus one inline count query for duplicate
 * checks. Exists tells whether a user name is already used within a company. Add returns the new
 * key from an output parameter, and Update and Delete report success from the count the helper
 * returns. Single-row reads map the reader's first row to an entity or return null. The two paged
 * methods send a table or view name to the shared Pageation procedure and read back the page and
 * the total count. Calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;
using MELTERIA.Interface;
using MELTERIA.Entity;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_ExamineCompanyUser
    /// </summary>
    public class Pub_ExamineCompanyUser : IPub_ExamineCompanyUser
    {
        /// <summary>
        /// Counts rows with the same UserName and CompanyID and passes the query to
        /// DbHelperMSSQL.Exists; the answer depends on both values together, so one name may appear
        /// in different companies.
        /// </summary>
        public bool Exists(int AutoID, int CompanyID, string UserName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_ExamineCompanyUser");
            strSql.Append(" where ");
            strSql.Append(" UserName = @UserName and CompanyID=@CompanyID  ");
            // A positive AutoID leaves that row out, so an existing record is not counted as its
            // own duplicate. For example, AutoID 7 appends " and AutoID<>7", while 0 checks the
            // whole company.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }
            SqlParameter[] parameters = {
					        new SqlParameter("@UserName", SqlDbType.VarChar,32),
                            new SqlParameter("@CompanyID", SqlDbType.Int,4)			};
            parameters[0].Value = UserName;
            parameters[1].Value = CompanyID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }		
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineCompanyUser model)
        {
            int ret = 0;
            SqlParameter[] parameters = {
					        new SqlParameter("@AutoID", SqlDbType.Int,4),
                            new SqlParameter("@UserName", SqlDbType.VarChar,32),
                            new SqlParameter("@Gender", SqlDbType.SmallInt,2),
                            new SqlParameter("@Mobile", SqlDbType.VarChar,15),
                            new SqlParameter("@CompanyID", SqlDbType.Int,4),
                            new SqlParameter("@Position", SqlDbType.VarChar,32)			};
            // AutoID is output only. The key the procedure assigns is read back below and
            // returned, and ret plays no part in the result.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.UserName;
            // Gender is sent as SmallInt and Mobile as VarChar(15); strings longer than a
            // parameter's declared size are cut to that size when sent.
            parameters[2].Value = model.Gender;
            parameters[3].Value = model.Mobile;
            parameters[4].Value = model.CompanyID;
            parameters[5].Value = model.Position;
            DbHelperMSSQL.RunProcedure("Pub_ExamineCompanyUser_ADD", parameters, out ret);
            // If the output comes back as DBNull, its text is empty and Convert.ToInt32 throws a
            // FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineCompanyUser model)
        {
            int ret = 0;
            SqlParameter[] parameters = {
					        new SqlParameter("@AutoID", SqlDbType.Int,4),
                            new SqlParameter("@UserName", SqlDbType.VarChar,32),
                            new SqlParameter("@Gender", SqlDbType.SmallInt,2),
                            new SqlParameter("@Mobile", SqlDbType.VarChar,15),
                            new SqlParameter("@CompanyID", SqlDbType.Int,4),
                            new SqlParameter("@Position", SqlDbType.VarChar,32)			};
            // Unlike Add, AutoID is an input here, so the procedure receives model.AutoID together
            // with the new field values.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.UserName;
            parameters[2].Value = model.Gender;
            parameters[3].Value = model.Mobile;
            parameters[4].Value = model.CompanyID;
            parameters[5].Value = model.Position;
            DbHelperMSSQL.RunProcedure("Pub_ExamineCompanyUser_Update", parameters, out ret);
            // The result is true only when ret is positive; a count of 0 or less gives false.
            if (ret > 0)
                return true;
            else
                return false;
        }

        #region  ExtensionMethod

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int ret = 0;
            SqlParameter[] parameters = {
					        new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // Takes just the key. As with Update, any positive ret from the helper makes the
            // method return true.
            DbHelperMSSQL.RunProcedure("Pub_ExamineCompanyUser_Delete", parameters, out ret);
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineCompanyUser GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					        new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineCompanyUser_GetModel", parameters))
            {
                // Only the first row becomes an entity. The using block disposes the reader
                // whether a row is found or null is returned.
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_ExamineCompanyUser(dr);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineCompanyUser> GetList()
        {
            SqlParameter[] parameters = {
			};
            IList<MELTERIA.Entity.Pub_ExamineCompanyUser> list = new List<MELTERIA.Entity.Pub_ExamineCompanyUser>();
            // With no parameters, every row the procedure yields is mapped in order; an empty
            // result gives an empty list.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineCompanyUser_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_ExamineCompanyUser(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 通过用户名获得Model
        /// </summary>
        public MELTERIA.Entity.Pub_UptownStruct GetModelForUserName(string UserName)
        {
            // Calls Pub_UptownStruct_GetModelForUserName with UserName as VarChar(50) and maps the
            // first row into a Pub_UptownStruct, returning null when no row comes back.
            SqlParameter[] parameters = {
					        new SqlParameter("@UserName", SqlDbType.VarChar,50)			};
            parameters[0].Value = UserName;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_UptownStruct_GetModelForUserName", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_UptownStruct(dr);
                }
                else
                    return null;
            }
        }

        #region 分页方法

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineCompanyUser> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Blank input is replaced by " where 2>1 ", which is always true, so the paging call
            // still gets a condition and matches every row.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					        new SqlParameter("@PageSize", SqlDbType.Int,4),
					        new SqlParameter("@PageIndex", SqlDbType.Int,4),
					        new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					        new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					        new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pages over the base table, selecting all columns, with AutoID named as the key
            // column for Pageation.
            parameters[3].Value = "Pub_ExamineCompanyUser";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Pub_ExamineCompanyUser> list = new List<MELTERIA.Entity.Pub_ExamineCompanyUser>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // If Tables[0] is null the list stays empty, but the count below is still read
                    // from Tables[1].
                    list = MELTERIA.Entity.Pub_ExamineCompanyUser.GetList(ds.Tables[0]);
                }
                // For example, a total of 45 matches sets RecordCount to 45 whatever the page
                // size; with no DataSet, the caller's value is kept.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 分页获得视图数据列表
        /// </summary>
        public IList<MELTERIA.Entity.VW_Pub_ExamineCompanyUser> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = {
					        new SqlParameter("@PageSize", SqlDbType.Int,4),
					        new SqlParameter("@PageIndex", SqlDbType.Int,4),
					        new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					        new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					        new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					        new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Same paging as GetList but over the VW_Pub_ExamineCompanyUser view, mapped to its
            // own entity type; AutoID is still the key column.
            parameters[3].Value = "VW_Pub_ExamineCompanyUser";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.VW_Pub_ExamineCompanyUser> list = new List<MELTERIA.Entity.VW_Pub_ExamineCompanyUser>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.VW_Pub_ExamineCompanyUser.GetList(ds.Tables[0]);
                }
                // The total count comes from the second result table, just as in GetList.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion
        #endregion  ExtensionMethod
    }
}
