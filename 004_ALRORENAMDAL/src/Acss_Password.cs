/*
 * Reads and writes Acss_Password rows, each holding a password for a ControlID under a GrantID,
 * almost entirely through stored procedures run by DbHelperMSSQL. Add, Update, Delete, GetModel
 * and the full list each call their own Acss_Password_ procedure with SqlParameter arrays typed to
 * the column types. Rows read back become entities through the Acss_Password reader constructor or
 * its static DataTable conversion. Paging reuses the shared Pageation procedure, passing the table
 * name and AutoID as key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using Dapper;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 重点区域人员密码 Acss_Password
    /// </summary>
    public class Acss_Password : ALROREN.AM.Interface.IAcss_Password
    {

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_Password");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = 0;

            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_Password model)
        {
            int val = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
					new SqlParameter("@Pswd", SqlDbType.Char,6),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ValidNo", SqlDbType.TinyInt,1),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // AutoID is output only. The procedure assigns the new key, which is read back and
            // returned after the call, so any AutoID on the model is ignored on insert.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.ControlID;
            // Pswd is typed char(6). Shorter values are space-padded by the server, and longer
            // ones are cut to six characters.
            parameters[2].Value = model.Pswd;
            parameters[3].Value = model.GrantID;
            parameters[4].Value = model.ValidNo;
            parameters[5].Value = model.IsDeleted;
            parameters[6].Value = model.COperID;
            parameters[7].Value = model.CDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;


            DbHelperMSSQL.RunProcedure("Acss_Password_ADD", parameters, out val);
            // Converting through ToString throws FormatException if the procedure leaves the
            // output as DBNull, since that prints as an empty string.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_Password model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
					new SqlParameter("@Pswd", SqlDbType.Char,6),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ValidNo", SqlDbType.TinyInt,1),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Unlike in Add, AutoID is an input here and picks the row the procedure updates.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.ControlID;
            parameters[2].Value = model.Pswd;
            parameters[3].Value = model.GrantID;
            parameters[4].Value = model.ValidNo;
            parameters[5].Value = model.IsDeleted;
            parameters[6].Value = model.COperID;
            parameters[7].Value = model.CDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_Password_Update", parameters, out result);
            // Success means the count RunProcedure reports through its out argument is positive.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // Deletes by AutoID through the procedure. Returns false when the reported count is
            // zero.
            DbHelperMSSQL.RunProcedure("Acss_Password_Delete", parameters, out result);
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
        public ALROREN.AM.Entity.Acss_Password GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The entity constructor reads its fields from the reader's current record. The reader
            // is disposed by using after at most one row is read.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_Password_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_Password(reader);
                }
            }
            // Returns null when the procedure returns no row.
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_Password> GetList()
        {
            // The list procedure takes no arguments, so an empty parameter array is passed.
            SqlParameter[] parameters = new SqlParameter[] {
            };

            IList<ALROREN.AM.Entity.Acss_Password> list = new List<ALROREN.AM.Entity.Acss_Password>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_Password_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_Password(reader));
                } 
            }
            return list;
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_Password> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // As in the face paging, the condition must carry the where keyword, and a blank one
            // is replaced by an always-true clause.
            if (String.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000),
                    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_Password";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // Pageation receives Acss_Password as the table, "*" as the select list and AutoID as
            // the TableID argument.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_Password> ls = new List<ALROREN.AM.Entity.Acss_Password>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    ls = ALROREN.AM.Entity.Acss_Password.GetList(ds.Tables[0]);
                }
                // The first cell of the second result set carries the total count for RecordCount.
                // When ds is null, the caller's value is left unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return ls;
        }

        #endregion  BasicMethod
    }
}
