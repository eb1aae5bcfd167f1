/*
 * Reads and writes rows of the PLS_List table through parameterized SQL passed to DbHelperSQL, and
 * maps the results to Entity.PLS_List objects built from a data reader or a DataTable. The
 * single-row operations all work through the AutoID column: Add returns the new AutoID, and
 * Update, Delete and GetModel find the row by it. The two paged queries share one pattern, passing
 * a table or view name, a WHERE clause and an ORDER BY to the Pageation stored procedure, which
 * gives back the page rows and the total count in separate result tables. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
	 	//PLS_List
		public class PLS_List:IPLS_List
	{
		     public bool Exists(long SID,long PID,long AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_List");
            strSql.Append(" where ");
            strSql.Append(" AutoID = @AutoID  ");
            SqlParameter[] parameters = {
				new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(Entity.PLS_List model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_List(");
			strSql.Append("ParkCode,CID,PID,Alias,OperID");
			strSql.Append(") values (");
			strSql.Append("@ParkCode,@CID,@PID,@Alias,@OperID");            
            strSql.Append(") ");            
            // The trailing select @@IDENTITY runs in the same batch as the insert, so GetSingle
            // returns the identity value that this insert generated for AutoID.
            strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkCode", SqlDbType.NVarChar,20),
					new SqlParameter("@CID", SqlDbType.BigInt,8),
					new SqlParameter("@PID", SqlDbType.BigInt,8),
					new SqlParameter("@Alias", SqlDbType.NVarChar,20),
					new SqlParameter("@OperID", SqlDbType.Int,4)};
			parameters[0].Value = model.ParkCode;
			parameters[1].Value = model.CID;
			parameters[2].Value = model.PID;
			parameters[3].Value = model.Alias;
			parameters[4].Value = model.OperID;

			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// Returns 0 when no value came back; otherwise the identity, which SQL Server returns
			// as a numeric value, is converted to long.
			if (newId == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt64(newId);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.PLS_List model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_List set ");
			strSql.Append(" ParkCode = @ParkCode , ");
			strSql.Append(" CID = @CID , ");
			strSql.Append(" PID = @PID , ");
			strSql.Append(" Alias = @Alias , ");
			strSql.Append(" OperID = @OperID  ");
			strSql.Append(" where AutoID=@AutoID ");
			// AutoID is parameter 0 here, unlike in Add, so the Value assignments below must keep
			// this index order to match each name to the right field.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ParkCode", SqlDbType.NVarChar,20),
					new SqlParameter("@CID", SqlDbType.BigInt,8),
					new SqlParameter("@PID", SqlDbType.BigInt,8),
					new SqlParameter("@Alias", SqlDbType.NVarChar,20),
					new SqlParameter("@OperID", SqlDbType.Int,4)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ParkCode;
			parameters[2].Value = model.CID;
			parameters[3].Value = model.PID;
			parameters[4].Value = model.Alias;
			parameters[5].Value = model.OperID;

			// True only when at least one row with the given AutoID changed; an AutoID that no row
			// has affects 0 rows and yields false.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
		public bool Delete(long AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_List ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;


			// Deleting an AutoID that is not present affects 0 rows and returns false instead of
			// throwing.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
		public Entity.PLS_List GetModel(long AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from PLS_List ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			// The reader is disposed on either branch; only the first row is mapped, and null
			// means no row has that AutoID.
			using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
                if (dr.Read())
            {
				return new Entity.PLS_List(dr);
			}
			else
				return null;
		}

		      /// <summary>
		      /// Loads every row of the table without filtering or paging; null is passed for the
		      /// parameters because the query has none.
		      /// </summary>
		      public IList<Entity.PLS_List> GetList( )
        {
           StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_List ");

            IList<Entity.PLS_List> list = new List<Entity.PLS_List>();
            using (IDataReader dr =  DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            while (dr.Read())
            {
                list.Add(new Entity.PLS_List(dr));
            }
            return list;
        }
		
		/// <summary>
		/// 分页获取数据列表及记录总数
		/// </summary>
		public IList<Entity.PLS_List> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
        {
      		// An empty or whitespace Where becomes a clause that is true for every row, so the
      		// procedure always receives a complete WHERE clause; a caller's value is passed
      		// unchanged, so it is expected in the same form, keyword included.
      		if (string.IsNullOrWhiteSpace(Where)){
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
			// Fixed values name the table, select all columns and pass AutoID as @TableID.
			parameters[3].Value = "PLS_List";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			// The procedure's first result table holds the page rows and its second holds a single
			// cell with the total count of matching rows.
			DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
			IList<Entity.PLS_List> list = new List<Entity.PLS_List>();
			if (ds !=null){
				if (ds.Tables[0] != null){
					list = Entity.PLS_List.GetList(ds.Tables[0]);
				}
				// RecordCount is only written when a DataSet comes back; otherwise the caller's
				// value stays as it was and the returned list is empty.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
        }
		
		/// <summary>
		/// 分页获取视图数据列表及记录总数
		/// </summary>
		public IList<VW_ListCategory> GetListFromVW(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
        {
      		// Follows the same paging path as GetList, but reads the VW_ListCategory view and maps
      		// its rows to VW_ListCategory objects; the empty-Where default works the same way.
      		if (string.IsNullOrWhiteSpace(Where)){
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
			parameters[3].Value = "VW_ListCategory";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
			IList<VW_ListCategory> list = new List<VW_ListCategory>();
			if (ds !=null){
				if (ds.Tables[0] != null){
					list = VW_ListCategory.GetList(ds.Tables[0]);
				}
				// The total comes from the second result table, as in GetList.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
        }

	}
}
