/*
 * Reads and writes Pub_ExaminePort records, each holding an AutoID key and a FullName of up to 20
 * characters. Add, Update, Delete, GetModel and the full GetList call stored procedures named
 * after the table. Exists runs a parameterised count query, and the paged GetList goes through the
 * shared Pageation procedure. Every call hands its SQL and parameters to DbHelperMSSQL. Rows that
 * come back become entities through the entity type's IDataReader constructor or its GetList
 * helper, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Interface;


namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_ExaminePort
    /// </summary>
    public class Pub_ExaminePort:IPub_ExaminePort
    {
        #region  BasicMethod
       /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			// Counts rows with the given key, and DbHelperMSSQL.Exists turns that count query into
			// the bool returned.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_ExaminePort");
			strSql.Append(" where ");
			strSql.Append(" AutoID = @AutoID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExaminePort model)
        {
            int iReturn = 0;
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@FullName", SqlDbType.VarChar,20)};
            // AutoID is an output parameter only, so the model's own AutoID is never sent and the
            // procedure supplies the new key.
            parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.FullName;

            DbHelperMSSQL.RunProcedure("Pub_ExaminePort_ADD", parameters, out iReturn);
            // The new key is read back from the output parameter after the call, not from iReturn,
            // which Add ignores.
            return  Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExaminePort model)
        {
            int iReturn = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@FullName", SqlDbType.VarChar,20)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.FullName;

            DbHelperMSSQL.RunProcedure("Pub_ExaminePort_Update", parameters, out iReturn);
            // True only when the integer returned through iReturn is above zero; zero or a
            // negative value gives false.
            if (iReturn > 0)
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
		public bool Delete(int AutoID )
		{
            int iReturn = 0;	

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            // Same rule as Update: a positive value through iReturn is reported as a successful
            // delete.
            DbHelperMSSQL.RunProcedure("Pub_ExaminePort_Delete", parameters, out iReturn);
            if (iReturn > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		/// <summary>
		/// 获得数据实体
		/// </summary>
		public MELTERIA.Entity.Pub_ExaminePort GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            // Only the first row of the reader is used, and the using block disposes the reader
            // both on the return inside it and on fall-through.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExaminePort_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_ExaminePort(dr);
                }
            }
            // Reached when the procedure yields no row, so callers must expect null for an AutoID
            // that is not stored.
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList< MELTERIA.Entity.Pub_ExaminePort> GetList()
		{
			SqlParameter[] parameters = { };

            IList<MELTERIA.Entity.Pub_ExaminePort> models =new List<MELTERIA.Entity.Pub_ExaminePort>();
            // Each row read becomes one entity through the entity's IDataReader constructor, so no
            // rows gives an empty list rather than null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExaminePort_GetList", parameters))
            {
                while (dr.Read())
                {
                    models.Add( new MELTERIA.Entity.Pub_ExaminePort(dr));
                }
            }
            return models;
		}

		/// <summary>
		/// 根据条件格式返回相应的列表(支持字段少的表,需要关联字段多的表怎关联一次,这样效率高)
		/// </summary>
		/// <param name="PageSize">每页显示行数</param>
		/// <param name="PageIndex">当前页</param>
		/// <param name="Where">条件</param>
		/// <param name="OrderBy">排序</param>
		/// <param name="RecordCount">返回总行数</param>
		/// <returns></returns>
		public IList<MELTERIA.Entity.Pub_ExaminePort> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// A blank filter is replaced by an always-true clause, so the Pageation procedure
			// always receives Where text that begins with where.
			if(string.IsNullOrWhiteSpace(Where))Where=" where 2>1 ";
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
            // Pageation is told the source table, to select every column and to use AutoID as the
            // key column, while the caller's sort text goes in unchanged.
            parameters[3].Value = "Pub_ExaminePort";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<MELTERIA.Entity.Pub_ExaminePort> models = new List<MELTERIA.Entity.Pub_ExaminePort>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = MELTERIA.Entity.Pub_ExaminePort.GetList(ds.Tables[0]);
                }
                // The second result table must hold the total row count in its first cell; it is
                // read only when a DataSet came back, otherwise RecordCount keeps the caller's
                // value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
		}

       #endregion  BasicMethod

    }
}
