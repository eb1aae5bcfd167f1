/*
 * Reads and writes rows of the Sys_TypeList table, where each item is identified by AutoID and
 * described by language, type, item id, name and value. Every statement is built as SQL text with
 * named parameters and run through DbHelperMSSQL. Single-row reads turn the first reader row into
 * an entity. List reads either collect every row or hand a filter to the shared Pageation
 * procedure. Writes report success by the affected-row count, and Add reports the new AutoID,
 * taken from @@IDENTITY in the same batch.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using PELVOTO.Interface;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Sys_TypeList
	/// </summary>
	public class Sys_TypeList:ISys_TypeList
	{
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int LangID,string SysType,int ItemID,string ItemName)
		{
			// A row counts only when all four fields match. AutoID is not checked, so the answer
			// is true whether one matching row exists or several.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sys_TypeList");
			strSql.Append(" where ");
			strSql.Append(" LangID = @LangID and  ");
			strSql.Append(" SysType = @SysType and  ");
			strSql.Append(" ItemID = @ItemID and  ");
			strSql.Append(" ItemName = @ItemName  ");
			SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100)			};
			parameters[0].Value = LangID;
			parameters[1].Value = SysType;
			parameters[2].Value = ItemID;
			parameters[3].Value = ItemName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long  Add(PELVOTO.Entity.Sys_TypeList model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sys_TypeList(");
			strSql.Append("LangID,SysType,ItemID,ItemName,ItemValue");
			strSql.Append(") values (");
			strSql.Append("@LangID,@SysType,@ItemID,@ItemName,@ItemValue");
			strSql.Append(") ");
			// The identity select runs in the same batch as the insert, so it returns the identity
			// value produced by that insert, which becomes the method's result.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
			parameters[0].Value = model.LangID;
			parameters[1].Value = model.SysType;
			parameters[2].Value = model.ItemID;
			parameters[3].Value = model.ItemName;
			parameters[4].Value = model.ItemValue;

			object newId = DbHelperMSSQL.GetSingle(strSql.ToString(),parameters);
			// A null from GetSingle yields 0, so 0 means no id came back; otherwise the numeric
			// identity is converted to long.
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
		public bool Update(PELVOTO.Entity.Sys_TypeList model)
		{
			// Every column is overwritten from the entity, so the caller must pass a fully filled
			// model. The row is chosen by AutoID alone.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sys_TypeList set ");
			strSql.Append(" LangID = @LangID , ");
			strSql.Append(" SysType = @SysType , ");
			strSql.Append(" ItemID = @ItemID , ");
			strSql.Append(" ItemName = @ItemName , ");
			strSql.Append(" ItemValue = @ItemValue  ");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@LangID", SqlDbType.TinyInt,1),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemID", SqlDbType.Int,4),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100),
					new SqlParameter("@AutoID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.LangID;
			parameters[1].Value = model.SysType;
			parameters[2].Value = model.ItemID;
			parameters[3].Value = model.ItemName;
			parameters[4].Value = model.ItemValue;
			parameters[5].Value = model.AutoID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			// False when zero rows were affected, such as when no row has this AutoID.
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
			
			// Removes only the row with this AutoID and returns false when nothing was deleted,
			// e.g. when that row is already gone.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sys_TypeList ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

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
		public PELVOTO.Entity.Sys_TypeList GetModel(long AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select LangID, SysType, ItemID, ItemName, ItemValue, AutoID  ");
			strSql.Append("  from Sys_TypeList ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			// The using statement owns the reader and covers the whole if/else, so the reader is
			// disposed after the entity is built or after null is returned.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			if(dr.Read())
			{
				return new PELVOTO.Entity.Sys_TypeList(dr);
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 根据类别和ID得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Sys_TypeList GetModel(string sysType,int itemID)
        {

            // Matches on SysType and ItemID without LangID. When several languages hold the same
            // item, only the first row the reader yields is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LangID, SysType, ItemID, ItemName, ItemValue, AutoID");
            strSql.Append(" from Sys_TypeList");
            strSql.Append(" where SysType=@SysType");
            strSql.Append(" and ItemID=@ItemID");
            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,30),
					new SqlParameter("@ItemID", SqlDbType.Int)			};
            parameters[0].Value = sysType;
            parameters[1].Value = itemID;

            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            if (dr.Read())
            {
                return new PELVOTO.Entity.Sys_TypeList(dr);
            }
            else
            {
                return null;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public System.Collections.Generic.IList<PELVOTO.Entity.Sys_TypeList> GetList()
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select  * from  Sys_TypeList ");
			System.Collections.Generic.IList<PELVOTO.Entity.Sys_TypeList> List = new System.Collections.Generic.List<PELVOTO.Entity.Sys_TypeList>();

			// No parameters are needed, so a null array is passed. Every row becomes an entity,
			// and the list stays empty when the table has none.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
			while(dr.Read())
			{
				List.Add(new PELVOTO.Entity.Sys_TypeList(dr));
			}

			return List;
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public System.Collections.Generic.IList<PELVOTO.Entity.Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter is replaced by an always-true where clause, so a non-blank Where must
            // begin with its own where keyword.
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
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The pager reads every column of Sys_TypeList and uses AutoID as its key column.
            parameters[3].Value = "Sys_TypeList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // As in the other paged reads, table 0 holds the page and the first cell of table 1
            // holds the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            System.Collections.Generic.IList<PELVOTO.Entity.Sys_TypeList> List = new System.Collections.Generic.List<PELVOTO.Entity.Sys_TypeList>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    List = PELVOTO.Entity.Sys_TypeList.GetList(ds.Tables[0]);
                }
                // Set only when a DataSet comes back; otherwise the caller's RecordCount is left
                // unchanged and the empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return List;
        }


		#endregion  BasicMethod
	}
}
