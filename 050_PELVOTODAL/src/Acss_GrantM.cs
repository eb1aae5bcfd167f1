/*
 * Reads and writes Acss_GrantM records, almost entirely through stored procedures called by name;
 * only the name-uniqueness check builds its own count query. Each method fills a SqlParameter
 * array in the positional order the procedure expects and runs it through DbHelperMSSQL. The
 * procedure's out value becomes an id or a bool, and reader rows become entities through the
 * entity's DataReader constructor. The paged GetList hands table, field, key and condition strings
 * to the shared Pageation procedure and takes the total count from its second result table. No
 * state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using PELVOTO.Entity;
using PELVOTO.Interface;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类：Acss_GrantM
    /// </summary>
    public class Acss_GrantM : IAcss_GrantM
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GrantName, int AutoID)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select count(1) from Acss_GrantM");
            strSql.Append(" where ");
            strSql.Append(" GrantName = @GrantName  ");
            // A positive AutoID leaves that record out of the count, so an edit keeps its own
            // name: renaming record 7 to a name only record 7 holds gives false. With 0, as for a
            // new record, every row counts. AutoID is an int, so only its digits enter the text.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20)			};
            parameters[0].Value = GrantName;


            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Acss_GrantM model)
        {
            int out_result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // @AutoID is marked as output and gets no value. Add returns out_result as
            // RunProcedure fills it, and parameters[0] is never read back here.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GrantName;
            parameters[2].Value = model.IsDeleted;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;

            // The parameter names and order must match what Acss_GrantM_ADD declares.
            DbHelperMSSQL.RunProcedure("Acss_GrantM_ADD", parameters, out out_result);

            return out_result;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Acss_GrantM model)
        {
            int out_result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GrantName;
            parameters[2].Value = model.IsDeleted;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_GrantM_Update", parameters, out out_result);
            // Success means a positive out_result; zero or a negative value gives false.
            return out_result > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int out_result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Acss_GrantM_Delete", parameters, out out_result);
            if (out_result > 0)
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
        public PELVOTO.Entity.Acss_GrantM GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The using block closes the reader on every path. Only the first row is turned into
            // an entity, and null comes back when there is none.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_GrantM_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Acss_GrantM(dr);
                }
            }
            return null;
        }

        public bool CopyAcssGrantM(int AutoID, int COperID)
        {
            int out_result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2)};
            parameters[0].Value = AutoID;
            parameters[1].Value = COperID;
            // Sends the source AutoID and the operator to Accs_GrantM_Copy, with the procedure
            // name as written here. The result is true only when out_result is positive.
            DbHelperMSSQL.RunProcedure("Accs_GrantM_Copy", parameters, out out_result);
            if (out_result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Acss_GrantM> GetList()
        {
            // Acss_GrantM_GetList is called with no arguments, so an empty array is passed. With
            // no rows the list stays empty rather than null.
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<PELVOTO.Entity.Acss_GrantM> list = new List<PELVOTO.Entity.Acss_GrantM>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_GrantM_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new PELVOTO.Entity.Acss_GrantM(dr));
                }
            }
            return list;
        }


        /// <summary>
        /// 后台分页存储过程
        /// </summary>
        public IList<PELVOTO.Entity.Acss_GrantM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // A blank Where becomes an always-true clause, so the procedure always gets a
            // condition. The default shows the form this slot takes: a full clause that starts
            // with where.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_GrantM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // Pageation gets this table, every field ("*") and AutoID as the key column. It is
            // expected to return the page rows in table 0 and a one-cell total in table 1.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Acss_GrantM> list = new List<PELVOTO.Entity.Acss_GrantM>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = PELVOTO.Entity.Acss_GrantM.GetList(ds.Tables[0]);
                }
                // RecordCount holds the total of all matching rows, not the page size. For
                // example, 45 matches at PageSize 10 give at most 10 entities and RecordCount 45.
                // If ds is null, RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
