/*
 * Reads and writes rows of the PLS_Category table for the IPLS_Category interface. Each method
 * builds parameterized SQL text and hands it to DbHelperSQL to run. Add and Update copy the same
 * eleven entity columns into parameters picked by array index. Reads turn each data reader row, or
 * each row of a paged DataTable, into an entity through the entity's own constructor or its
 * GetList. The paged list goes through the stored procedure Pageation, which returns the page in
 * its first result table and the total row count in the second. The class holds no state, so its
 * methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_Category
	/// </summary>
	public class PLS_Category:IPLS_Category
	{
		public PLS_Category()
		{}
        
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string Code,string FullName,long AutoID)
		{
			// The count is taken by AutoID alone, and DbHelperSQL.Exists reports whether that
			// count found a match.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_Category");
			strSql.Append(" where ");
			strSql.Append(" AutoID = @AutoID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
			parameters[0].Value = AutoID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(TordeNia.ParkLotSystem.Entity.PLS_Category model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_Category(");
			strSql.Append("ImgData,OperID,OrderNum,Code,FullName,PIDS,PID,IsLeaf,Remark,CreateTime,ImgPath");
			strSql.Append(") values (");
			strSql.Append("@ImgData,@OperID,@OrderNum,@Code,@FullName,@PIDS,@PID,@IsLeaf,@Remark,@CreateTime,@ImgPath");
			strSql.Append(") ");
			// Appending select @@IDENTITY to the insert makes the same batch return the new AutoID
			// as a single value, which GetSingle passes back.
			strSql.Append(";select @@IDENTITY");
			// Parameter positions must match the indexes used in the assignments below: index 0 is
			// @ImgData and index 10 is @ImgPath. AutoID is left out because the database assigns
			// it.
			SqlParameter[] parameters = {
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@OrderNum", SqlDbType.BigInt,8),
					new SqlParameter("@Code", SqlDbType.NVarChar,20),
					new SqlParameter("@FullName", SqlDbType.NVarChar,50),
					new SqlParameter("@PIDS", SqlDbType.NVarChar,1024),
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@IsLeaf", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50)};
			parameters[0].Value = model.ImgData;
			parameters[1].Value = model.OperID;
			parameters[2].Value = model.OrderNum;
			parameters[3].Value = model.Code;
			parameters[4].Value = model.FullName;
			parameters[5].Value = model.PIDS;
			parameters[6].Value = model.PID;
			parameters[7].Value = model.IsLeaf;
			parameters[8].Value = model.Remark;
			parameters[9].Value = model.CreateTime;
			parameters[10].Value = model.ImgPath;

			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null result maps to 0, so callers read 0 as no id returned. Otherwise the value is
			// converted to long; for example, a numeric 42 from @@IDENTITY becomes 42L.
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
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_Category model)
		{
			StringBuilder strSql=new StringBuilder();
			// Overwrites every stored column, including CreateTime and ImgData, with the model's
			// values, so the model must be fully filled in (for example, loaded by GetModel)
			// before it is passed here.
			strSql.Append("update PLS_Category set ");
			strSql.Append(" ImgData = @ImgData , ");
			strSql.Append(" OperID = @OperID , ");
			strSql.Append(" OrderNum = @OrderNum , ");
			strSql.Append(" Code = @Code , ");
			strSql.Append(" FullName = @FullName , ");
			strSql.Append(" PIDS = @PIDS , ");
			strSql.Append(" PID = @PID , ");
			strSql.Append(" IsLeaf = @IsLeaf , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" CreateTime = @CreateTime , ");
			strSql.Append(" ImgPath = @ImgPath  ");
			strSql.Append(" where AutoID=@AutoID ");
			// Here @AutoID sits at index 0, which shifts every other parameter up by one compared
			// with Add. The assignments below follow that shift.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@OrderNum", SqlDbType.BigInt,8),
					new SqlParameter("@Code", SqlDbType.NVarChar,20),
					new SqlParameter("@FullName", SqlDbType.NVarChar,50),
					new SqlParameter("@PIDS", SqlDbType.NVarChar,1024),
					new SqlParameter("@PID", SqlDbType.Int,4),
					new SqlParameter("@IsLeaf", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,50)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ImgData;
			parameters[2].Value = model.OperID;
			parameters[3].Value = model.OrderNum;
			parameters[4].Value = model.Code;
			parameters[5].Value = model.FullName;
			parameters[6].Value = model.PIDS;
			parameters[7].Value = model.PID;
			parameters[8].Value = model.IsLeaf;
			parameters[9].Value = model.Remark;
			parameters[10].Value = model.CreateTime;
			parameters[11].Value = model.ImgPath;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// True only when at least one row had the given AutoID. A missing AutoID gives false
			// rather than an exception.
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
			// Removes the row from the table outright, whereas the whitelist class only marks its
			// rows with a status.
			strSql.Append("delete from PLS_Category ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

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
		public TordeNia.ParkLotSystem.Entity.PLS_Category GetModel(long AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AutoID, ImgData, OperID, OrderNum, Code, FullName, PIDS, PID, IsLeaf, Remark, CreateTime, ImgPath  ");
			strSql.Append("  from PLS_Category ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			// The using block disposes the reader on both paths. Only the first row is read, and
			// an unknown AutoID yields null.
			using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(reader.Read())
				{
					return new TordeNia.ParkLotSystem.Entity.PLS_Category(reader);
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TordeNia.ParkLotSystem.Entity.PLS_Category GetModel(string Code,string FullName)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from PLS_Category ");
			// Looks the row up by the pair Code and FullName. If several rows share the pair, the
			// first one the server returns is used; if none match, the result is null.
			strSql.Append(" where Code=@Code and FullName=@FullName");
			SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.NVarChar,20),
					new SqlParameter("@FullName", SqlDbType.NVarChar,50)			};
			parameters[0].Value = Code;
			parameters[1].Value = FullName;

			using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(reader.Read())
				{
					return new TordeNia.ParkLotSystem.Entity.PLS_Category(reader);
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
		public IList<TordeNia.ParkLotSystem.Entity.PLS_Category> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			// Loads every row with no filter and no ORDER BY, building one entity per row. An
			// empty table gives an empty list, never null.
			strSql.Append("select  * from  PLS_Category ");
			IList<TordeNia.ParkLotSystem.Entity.PLS_Category> list = new List<TordeNia.ParkLotSystem.Entity.PLS_Category>();
			using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
			{
				while(reader.Read())
				{
					list.Add(new TordeNia.ParkLotSystem.Entity.PLS_Category(reader));
				}
			}
			return list;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_Category> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			// The seven parameters feed the Pageation procedure: page size, page index, a
			// condition, the table, the selected columns, the order clause and the key column.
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
			// Where is passed through unchanged, so a caller must include the where keyword
			// itself, as the fallback ' where 2>1 ' does. That fallback is always true and selects
			// every row.
			if(!string.IsNullOrWhiteSpace(Where))
			{
				parameters[2].Value = Where;
			}
			else
			{
				parameters[2].Value = " where 2>1 ";
			}
			parameters[3].Value = "PLS_Category";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";
			DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
			IList<TordeNia.ParkLotSystem.Entity.PLS_Category> list = new List<TordeNia.ParkLotSystem.Entity.PLS_Category>();
			// Result table 0 holds the page rows and table 1 holds a single cell with the total
			// count; for example, '57' is parsed into RecordCount as 57. If the data set is null,
			// the list stays empty and RecordCount keeps the caller's value.
			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
					list = TordeNia.ParkLotSystem.Entity.PLS_Category.GetList(ds.Tables[0]);
				}
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
		}


		#endregion  BasicMethod
	}
}
