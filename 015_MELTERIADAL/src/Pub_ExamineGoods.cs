/*
 * Reads and writes goods records in Pub_ExamineGoods, keyed by the integer AutoID. Exists runs a
 * count query, while add, update, delete and the single and full list reads each call a stored
 * procedure. Paged reads go through the shared "Pageation" procedure. Rows are turned into
 * entities by the entity's own reader constructor or its static GetList, so this class holds no
 * mapping code of its own.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
using System.Collections.Generic;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_ExamineGoods
    /// </summary>
    public class Pub_ExamineGoods : IPub_ExamineGoods
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int AutoID)
        {
            // The count(1) query is passed to DbHelperMSSQL.Exists, which turns the count into the
            // boolean returned here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_ExamineGoods");
            strSql.Append(" where ");
            strSql.Append(" AutoID = @AutoID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineGoods model)
        {
            // The new key is not taken from the procedure's return; it comes back through the
            // @AutoID output parameter.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.NVarChar,64),
					new SqlParameter("@GoodsNumber", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,128)};
            // Marking @AutoID as output lets Pub_ExamineGoods_ADD fill in the generated identity,
            // which is read back after the call; the result out-value is not used by this method.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FullName;
            parameters[3].Value = model.GoodsNumber;
            parameters[4].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Pub_ExamineGoods_ADD", parameters,out result);
            // The output value is converted through ToString, so it must hold an integer once the
            // procedure has run.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineGoods model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,20),
					new SqlParameter("@FullName", SqlDbType.NVarChar,64),
					new SqlParameter("@GoodsNumber", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,128)};
            // AutoID selects the row to change, and the other four values replace its columns.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FullName;
            parameters[3].Value = model.GoodsNumber;
            parameters[4].Value = model.Remark;

            DbHelperMSSQL.RunProcedure("Pub_ExamineGoods_Update", parameters,out result);
            // Success is judged only by the count handed back through result; zero means no row
            // matched the AutoID.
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
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
            parameters[0].Value = AutoID;

            // Returns true only when the procedure reports at least one affected row.
            DbHelperMSSQL.RunProcedure("Pub_ExamineGoods_Delete", parameters, out result);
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
        public MELTERIA.Entity.Pub_ExamineGoods GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
            parameters[0].Value = AutoID;

            // The using block disposes the reader on both paths, including the early return of the
            // entity.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineGoods_GetModel", parameters))
            {
                if (dr.Read())
                {
                    // The entity's constructor reads its columns straight from the current reader
                    // row, so the procedure's column set must match what that constructor expects.
                    return new MELTERIA.Entity.Pub_ExamineGoods(dr);
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineGoods> GetList()
        {
            // Pub_ExamineGoods_GetList takes no arguments, so an empty parameter array is passed.
            SqlParameter[] parameters = new SqlParameter[]{
			};
            IList<MELTERIA.Entity.Pub_ExamineGoods> list = new List<MELTERIA.Entity.Pub_ExamineGoods>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineGoods_GetList", parameters))
            {
                // Rows are read one at a time until the reader is exhausted, and no rows gives an
                // empty list.
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_ExamineGoods(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineGoods> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true clause so Pageation always receives a
                // condition.
                Where = " where 2>1 ";
            }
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
            parameters[2].Value = Where;
            parameters[3].Value = "Pub_ExamineGoods";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is given as the key column the procedure pages on.
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_ExamineGoods> list = new List<MELTERIA.Entity.Pub_ExamineGoods>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                        list = MELTERIA.Entity.Pub_ExamineGoods.GetList(ds.Tables[0]);
                }
                // The total count comes from the first cell of the second result table;
                // RecordCount stays unchanged when no DataSet came back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
