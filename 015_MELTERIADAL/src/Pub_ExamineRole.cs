/*
 * Manages Pub_ExamineRole records, each holding an AutoID key and a FullName, through
 * DbHelperMSSQL. Exists builds its count query inline. Add, Update, Delete, GetModel and GetList
 * call Pub_ExamineRole_* stored procedures. The paged GetList passes the table name to the shared
 * Pageation procedure and reads a page table plus a total-count table. The entity's reader
 * constructor and its static GetList turn results into objects. The class keeps no state between
 * calls.
 */
using System;
using System.Data;
using TordeNia.CardSystem.Function;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MELTERIA.Entity;
using MELTERIA.Interface;
namespace MELTERIA.DAL
{
	/// <summary>
	/// Pub_ExamineRole
	/// </summary>
	public class Pub_ExamineRole:IPub_ExamineRole
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID,string FullName)
		{
			// Checks whether FullName is already taken. For example, Exists(5, "A") counts rows
			// named A other than AutoID 5, so editing role 5 does not clash with itself. Exists(0,
			// "A") counts every row named A.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_ExamineRole");
			strSql.Append(" where ");
			strSql.Append(" FullName = @FullName  ");
            if (AutoID > 0)
            {
                // AutoID is an int, so it is appended to the SQL text as digits. Only FullName
                // goes through a parameter.
                strSql.Append(" and AutoID<>" + AutoID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.NVarChar,32)			};
			parameters[0].Value = FullName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Pub_ExamineRole model)
		{
			int rowsAffected=0;
			// AutoID is SmallInt here, so keys lie in the range -32768 to 32767. It is an output
			// parameter that the procedure fills with the new key.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@FullName", SqlDbType.NVarChar,32)};
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.FullName;

			DbHelperMSSQL.RunProcedure("Pub_ExamineRole_ADD", parameters,out rowsAffected);
			// Returns the new key that the procedure wrote into the output parameter.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_ExamineRole model)
		{
			int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@FullName", SqlDbType.NVarChar,32)};
			// AutoID selects the row and FullName is its new value.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.FullName;

            DbHelperMSSQL.RunProcedure("Pub_ExamineRole_Update", parameters, out rowsAffected);
			// Returns true only when the procedure reports at least one affected row.
			if (rowsAffected > 0)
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
			int rowsAffected = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
			// The int argument is bound to a SmallInt parameter, matching the key type used by
			// Add.
			parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("Pub_ExamineRole_Delete", parameters, out rowsAffected);
			if (rowsAffected>0)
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
		public MELTERIA.Entity.Pub_ExamineRole GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
			parameters[0].Value = AutoID;

            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_ExamineRole_GetModel", parameters))
			{
                // Returns the first row only, or null once the reader has been disposed with no
                // rows.
                if (dataReader.Read())
				{
                    return new MELTERIA.Entity.Pub_ExamineRole(dataReader);
				}
			}
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Pub_ExamineRole> GetList()
		{
			SqlParameter[] parameters = new SqlParameter[0];
            IList<MELTERIA.Entity.Pub_ExamineRole> list = new List<MELTERIA.Entity.Pub_ExamineRole>();
             // Every row the procedure returns is added in reader order. An empty result gives an
             // empty list, never null.
             using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_ExamineRole_GetList", parameters))
			{
                while (dataReader.Read())
				{
                    list.Add(new MELTERIA.Entity.Pub_ExamineRole(dataReader));
				}
			} 
			
			return list;
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineRole> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            if (String.IsNullOrWhiteSpace(Where))
            {
                // A blank condition becomes the always-true " where 2>1 ". Any other text must
                // bring its own where keyword.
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
            // Paging queries the Pub_ExamineRole table directly, with AutoID as the key column
            // passed as TableID.
            parameters[3].Value = "Pub_ExamineRole";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Pub_ExamineRole> list = new List<MELTERIA.Entity.Pub_ExamineRole>();
            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Pub_ExamineRole.GetList(dataSet.Tables[0]);
                }
                // The total count comes from the first cell of the second result table, and is set
                // only when a DataSet is returned.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }
		#endregion  BasicMethod
	}
}
