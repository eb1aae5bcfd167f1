/*
 * Reads and writes rows of the Acss_LineSet table for the IAcss_LineSet interface, and sends every
 * call through DbHelperMSSQL. Exists runs an inline parameterized count query. Add, Update, Delete
 * and GetModel call stored procedures named after the table. The two GetList overloads build
 * entities either from a reader or from a paged DataSet. Each method builds its own SqlParameter
 * array, so no state is shared and the calls can be made in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Function;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// Acss_LineSet
    /// </summary>
    public class Acss_LineSet : ALROREN.AM.Interface.IAcss_LineSet
    {
        #region IAcss_LineSet 成员

        /// <summary>
        /// 是否存在该记录
        /// </summary> 
        public bool Exists(string LineName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_LineSet");
            strSql.Append(" where ");
            strSql.Append(" LineName = @LineName  ");
            // LineName goes in as a VarChar(20) parameter, so its value travels apart from the SQL
            // text.
            SqlParameter[] parameters = {
					new SqlParameter("@LineName", SqlDbType.VarChar,20)};
            parameters[0].Value = LineName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_LineSet model)
        {
            int Result = 0;
            // The assignments below index this array by position, from 0 for AutoID to 7 for
            // LMDateTime, so the declaration order must stay in step with them.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LineName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupNoList", SqlDbType.VarChar,200),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};

            // AutoID is not taken from the model. It is an output parameter that the procedure
            // fills with the new row's key, which is read after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.LineName;
            parameters[2].Value = model.GroupNoList;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Acss_LineSet_ADD", parameters, ref Result);

            // The return value is the output AutoID, not the helper's Result. For example, if the
            // procedure sets @AutoID to 7, Add returns 7.
            return Convert.ToInt32(parameters[0].Value.ToString());

        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_LineSet model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LineName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupNoList", SqlDbType.VarChar,200),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Here AutoID is an input that picks the row to change, unlike in Add, where it is an
            // output.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.LineName;
            parameters[2].Value = model.GroupNoList;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Acss_LineSet_Update", parameters, ref Result);
            // Success depends only on Result coming back above zero, so a Result of 0 gives false.
            if (Result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            int Result = 0;
            // The int key is sent as SmallInt, the same type AutoID uses in Add and Update.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Acss_LineSet_Delete", parameters, ref Result);

            if (Result > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_LineSet GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader on both paths, including the early return from
            // inside it.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_LineSet_GetModel", parameters))
            {

                // Only the first row is read. If the procedure returns no rows, control falls
                // through to return null.
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_LineSet(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 得到对象实体列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_LineSet> GetList()
        {
            // An empty array is passed because this procedure call takes no arguments.
            SqlParameter[] parameters ={ };
            IList<ALROREN.AM.Entity.Acss_LineSet> Ilist = new List<ALROREN.AM.Entity.Acss_LineSet>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_LineSet_GetList", parameters))
            {
                // Each row becomes one entity, so an empty result gives an empty list, never null.
                while (dr.Read())
                {
                    Ilist.Add(new ALROREN.AM.Entity.Acss_LineSet(dr));
                }
            }
            return Ilist;
        }

        /// <summary>
        /// 得到对象实体列表（分页）
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_LineSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter is replaced with an always-true condition. The caller's Where text
            // must therefore carry its own "where" keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
			        new SqlParameter("@PageIndex", SqlDbType.Int, 4),
			        new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
			        new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
			        new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
			        new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
	                new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table, the column list and the key column are fixed here. Only the page size,
            // page index, filter and order come from the caller.
            parameters[3].Value = "Acss_LineSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The result is read as two tables: table 0 holds the page's rows, and table 1 holds
            // the total count in its first cell.
            DataSet dt = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_LineSet> Ilist = new List<ALROREN.AM.Entity.Acss_LineSet>();
            if (dt != null)
            {
                if (dt.Tables[0] != null)
                    Ilist = ALROREN.AM.Entity.Acss_LineSet.GetList(dt.Tables[0]);
                // RecordCount is written only when a DataSet comes back. Otherwise the caller's
                // value stays as it was and an empty list is returned.
                RecordCount = Convert.ToInt32(dt.Tables[1].Rows[0][0].ToString());
            }
            return Ilist;
        }

        #endregion

    }
}
