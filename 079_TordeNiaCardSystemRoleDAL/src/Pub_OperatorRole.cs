/*
 * Reads and writes the operator-to-role link rows in Pub_OperatorRole using inline parameterized
 * SQL through DbHelperMSSQL; only paging uses the shared Pageation procedure. Every single-row
 * method selects by OperID alone, so Update, Delete and GetModel treat each operator as having one
 * role row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.DAL
{
	/// <summary>
	/// 表Pub_OperatorRole的数据访问层
	/// </summary>
	public class Pub_OperatorRole:IPub_OperatorRole
	{
		
		#region  BasicMethod
        /// <summary>
        /// 检查Pub_OperatorRole是否已经存在
        /// </summary>
        public bool Exists(int OperID)
        {
            // Returns true when at least one link row exists for the operator. Add does no such
            // check itself, so a second Add for the same OperID inserts another row unless a table
            // constraint rejects it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_OperatorRole");
            strSql.Append(" where ");
            strSql.Append(" OperID = @OperID  ");

            SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.Int,4)			};
            parameters[0].Value = OperID;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);

        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public  void Add(Entity.Pub_OperatorRole model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Pub_OperatorRole(");
			strSql.Append("OperID,RoleID");
			strSql.Append(") values (");
			strSql.Append("@OperID,@RoleID");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@RoleID", SqlDbType.Int,4)};
			parameters[0].Value = model.OperID;
			parameters[1].Value = model.RoleID;

			// The affected-row count from ExecuteSql is discarded, so Add reports no outcome.
			DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_OperatorRole model)
		{
			StringBuilder strSql=new StringBuilder();
			// OperID is both set and matched with the same value, so only RoleID changes. Moving a
			// role row to another operator takes Delete followed by Add.
			strSql.Append("update Pub_OperatorRole set ");
			strSql.Append(" OperID = @OperID , ");
			strSql.Append(" RoleID = @RoleID  ");
			strSql.Append(" where OperID=@OperID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@RoleID", SqlDbType.Int,4)};
			parameters[0].Value = model.OperID;
			parameters[1].Value = model.RoleID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			// Returns true when at least one row matched, and false when the operator has no link
			// row.
			if (rows > 0)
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
		public bool Delete(int OperID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Pub_OperatorRole ");
			// Removes every link row for the operator and returns true if any were removed.
			strSql.Append(" where OperID=@OperID ");
			SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.Int,4)			};
			parameters[0].Value = OperID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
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
		public Entity.Pub_OperatorRole GetModel(int OperID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OperID, RoleID  ");
			strSql.Append("  from Pub_OperatorRole ");
			strSql.Append(" where OperID=@OperID ");
			SqlParameter[] parameters = {
					new SqlParameter("@OperID", SqlDbType.Int,4)			};
			parameters[0].Value = OperID;

			// Only the first matching row is mapped; null means the operator has no role row.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					return new Entity.Pub_OperatorRole(dr);
				}
			} 
			return null;
		}

		/// <summary>
		/// 获得数据列表 
		/// </summary>
		public IList<Entity.Pub_OperatorRole> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			// Unfiltered read of the whole table, in whatever order the server returns the rows.
			strSql.Append("select  * from  Pub_OperatorRole ");
			IList<Entity.Pub_OperatorRole> list = new List<Entity.Pub_OperatorRole>();
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString()))
			{
				while(dr.Read())
				{
					list.Add(new Entity.Pub_OperatorRole(dr));
				}
			} 
			return list;
		}
		
		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public IList<Entity.Pub_OperatorRole> GetList(int PageSize,int PageIndex, string Where,string OrderBy, ref int RecordCount)
		{

            // A blank filter becomes the always-true " where 2>1 ", so a supplied filter must
            // carry its own "where".
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] Parameters ={
                new SqlParameter("@PageSize",SqlDbType.Int,4),
                new SqlParameter("@PageIndex",SqlDbType.Int,4),
                new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            Parameters[0].Value = PageSize;
            Parameters[1].Value = PageIndex;
            Parameters[2].Value = Where;
            Parameters[3].Value = "Pub_OperatorRole"; 
            Parameters[4].Value = "*";
            Parameters[5].Value = OrderBy;
            // OperID is the key column passed to Pageation for this table.
            Parameters[6].Value = "OperID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", Parameters, "ds");
            IList<Entity.Pub_OperatorRole> list = new List<Entity.Pub_OperatorRole>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    for (int n = 0; n < ds.Tables[0].Rows.Count; n++)
                        list.Add(new Entity.Pub_OperatorRole(ds.Tables[0].Rows[n]));
                }
                // The total count comes from Tables[1]; RecordCount is left unchanged when no
                // DataSet is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

		#endregion  BasicMethod
	}
}
