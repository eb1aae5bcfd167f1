/*
 * Reads and writes Sys_TypeList code/type rows with inline parameterised SQL sent through
 * DbHelperMSSQL; paging is the exception and goes through the shared Pageation procedure. Add
 * inserts five columns and reads the new identity back in the same batch, while Update and Delete
 * key on AutoID and report whether any row changed. Lookups either build entities from a data
 * reader through the entity's reader constructor or, in GetListBySysType, map each DataSet column
 * by hand. The lookups by type and item, and GetListBySysType, are all fixed to LangID 1.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;
using System.Linq;


//主要表：Sys_TypeList
namespace MELTERIA.DAL
{
	 /// <summary>
	 /// Public implementation of ISys_TypeList that keeps no fields, so each call builds its own
	 /// SQL text and parameters.
	 /// </summary>
	 public class Sys_TypeList : ISys_TypeList
    {

        /// <summary>
        /// All four values must match exactly for a row to count, and the count query is handed to
        /// DbHelperMSSQL.Exists to become the bool. LangID goes out as TinyInt, so it must fit 0 to
        /// 255.
        /// </summary>
        public bool Exists(int LangID, string SysType, int ItemID, string ItemName)
        {
            StringBuilder strSql = new StringBuilder();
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

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


		#region  BasicMethod

		/// <summary>
		/// 增加
		/// </summary>
        public long Add( MELTERIA.Entity.Sys_TypeList model)
		{
			// The insert and select @@IDENTITY run as one batch, so the identity generated by the
			// insert in that session comes back as the single scalar GetSingle returns.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sys_TypeList(");
			// Only these five columns are written; columns such as CategoryID, PingYing or
			// IsEnable, which GetListBySysType reads, are left to whatever the table supplies.
			strSql.Append("LangID,SysType,ItemID,ItemName,ItemValue");
            strSql.Append(") values (");
            strSql.Append("@LangID,@SysType,@ItemID,@ItemName,@ItemValue");
            strSql.Append(") ");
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

			// @@IDENTITY comes back as a numeric value, hence Convert.ToInt64 rather than a cast;
			// a null result is turned into 0, so callers read 0 as no new key.
			object newId=  DbHelperMSSQL.GetSingle(strSql.ToString(),parameters);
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
        public bool Update( MELTERIA.Entity.Sys_TypeList model)
		{
			// Every editable column is overwritten from the model, so the model must carry the
			// row's full current values, not just the changed ones.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sys_TypeList set ");
			strSql.Append(" LangID = @LangID , ");
			strSql.Append(" SysType = @SysType , ");
			strSql.Append(" ItemID = @ItemID , ");
			strSql.Append(" ItemName = @ItemName , ");
			strSql.Append(" ItemValue = @ItemValue  ");			
			strSql.Append(" where AutoID=@AutoID ");
			
			// @AutoID sits last in this array while the SQL uses it in the where clause; SqlClient
			// binds by name, so only the index assignments below must line up with this array.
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
            
			// The affected-row count decides the result: 0 rows, meaning no row had that AutoID,
			// gives false.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(long AutoID)
		{
			
			// Removes the rows whose AutoID matches and returns false when none did.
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
		public  MELTERIA.Entity.Sys_TypeList GetModel(long AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Only six named columns are selected, so the reader handed to the entity constructor
			// holds just these fields, unlike the select * lookups below.
			strSql.Append("select LangID, SysType, ItemID, ItemName, ItemValue, AutoID  ");			
			strSql.Append("  from Sys_TypeList ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

            // The using block disposes the reader on both the early return and the null path; only
            // the first row is read.
            using (IDataReader idr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
            if (idr.Read())
           {
                return new MELTERIA.Entity.Sys_TypeList( idr);
           }
            }
            return null;
		}



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_TypeList GetModel(string systype,int itemId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  Sys_TypeList");
            // LangID is fixed at 1 in the SQL text, so this lookup sees only rows of that
            // language; if several rows share the type and item ID, the first row the reader
            // returns wins.
            strSql.Append(" where LangID=1 and SysType=@SysType and ItemID=@ItemID");
            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,20),new SqlParameter("@ItemID", SqlDbType.Int)			};
            parameters[0].Value = systype;
            parameters[1].Value = itemId;

            using (IDataReader idr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
            if (idr.Read())
            {
                return new MELTERIA.Entity.Sys_TypeList(idr);
            }
            }
            return null;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_TypeList GetModel(string systype, string itemName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  Sys_TypeList");
            // Same as the item-ID lookup but matched on ItemName, still limited to LangID 1;
            // ItemName is sent as VarChar of up to 100, the width Add uses.
            strSql.Append(" where LangID=1 and SysType=@SysType and ItemName=@ItemName");
            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,20),new SqlParameter("@ItemName", SqlDbType.VarChar,100)			};
            parameters[0].Value = systype;
            parameters[1].Value = itemName;

            using (IDataReader idr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
            if (idr.Read())
            {
                return new MELTERIA.Entity.Sys_TypeList(idr);
            }
            }
            return null;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Sys_TypeList> GetList()
		{
			// No filter and no paging: every row of every language is loaded into memory through
			// the reader.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  * from  Sys_TypeList "); 

            IList<MELTERIA.Entity.Sys_TypeList> IList = new List<MELTERIA.Entity.Sys_TypeList>();
            using (IDataReader idr = DbHelperMSSQL.ExecuteReader(strSql.ToString()))
            {
            while (idr.Read())
            {
                IList.Add(new MELTERIA.Entity.Sys_TypeList(idr));
            }
            }
            return IList;
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes the always-true 2>1 so the paging procedure always receives a
            // where clause; a supplied Where is raw SQL text with its own where keyword.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)		};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Only the filter, ordering, page size and page index vary; table, column list and key
            // column are fixed.
            parameters[3].Value = "Sys_TypeList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";


            DataSet Result = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Sys_TypeList> models = new List<MELTERIA.Entity.Sys_TypeList>();
            // If no DataSet comes back, the empty list is returned and the ref RecordCount is left
            // as the caller passed it.
            if (Result != null)
            {
                if (Result.Tables[0] != null)
                {
                    models = MELTERIA.Entity.Sys_TypeList.GetList(Result.Tables[0]);
                }
                // The total is the first cell of the second table; a value of 120 with PageSize 20
                // tells the caller there are six pages.
                RecordCount = Convert.ToInt32(Result.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }

        /// <summary>
        /// Builds an IN list with one numbered parameter per requested type rather than putting the
        /// values into the SQL text.
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes, string key)
        {
            string systype = string.Empty;
            List<SqlParameter> parameters = new List<SqlParameter>();
            for (int i = 0; i < sysTypes.Count; i++)
            {
                // For sysTypes ["A","B"] the loop yields "@SysType0,@SysType1," and two
                // parameters, and TrimEnd then drops the trailing comma.
                string parameterId = "@SysType" + i;
                systype += string.Format("{0},", parameterId);
                parameters.Add(new SqlParameter(parameterId,sysTypes[i]));
            }
            systype = systype.TrimEnd(',');
            string sql = "select * from Sys_TypeList where LangID=1 ";
            // An empty list leaves systype empty, so the SysType filter is dropped and every
            // LangID 1 row matches instead of none; a null list throws at sysTypes.Count before
            // this point.
            if (!string.IsNullOrEmpty(systype))
            {
                sql += string.Format(" and SysType in({0})",systype);
            }
           
            if (!string.IsNullOrEmpty(key))
            {
                // One @Key parameter serves all five tests: ItemName and ItemValue match it as a
                // substring, while PingYing, WuBi and InputCode must equal it exactly. A null or
                // empty key adds no condition at all.
                sql += " and (ItemName like '%'+@Key+'%' or ItemValue like '%'+@Key+'%' or PingYing=@Key or WuBi=@Key or InputCode=@Key)";
                parameters.Add(new SqlParameter("@Key", key));
            }

            DataSet ds = DbHelperMSSQL.Query(sql, parameters.ToArray());
            IList<MELTERIA.Entity.Sys_TypeList> list = new List<MELTERIA.Entity.Sys_TypeList>();
            if (ds!=null)
            {
                if (ds.Tables[0]!=null)
                {
                    // Columns are mapped by hand with Field<T>, which needs each column's stored
                    // type to match T exactly, e.g. AutoID as bigint for long and LangID as
                    // tinyint for byte. The int, bool and DateTime columns must also be non-null,
                    // while null string columns come back as null.
                    List<DataRow> drs=ds.Tables[0].AsEnumerable().ToList();
                    MELTERIA.Entity.Sys_TypeList item=null;
                    foreach (DataRow dr in drs)
                    {
                        // A fresh entity is created for every row, so each list entry is a
                        // distinct object even though the item variable is reused.
                        item = new MELTERIA.Entity.Sys_TypeList();
                        item.AutoID = dr.Field<long>("AutoID");
                        item.LangID = dr.Field<byte>("LangID");
                        item.SysType = dr.Field<string>("SysType");
                        item.ItemID = dr.Field<int>("ItemID");
                        item.ItemName = dr.Field<string>("ItemName");
                        item.ItemValue = dr.Field<string>("ItemValue");
                        item.CategoryID = dr.Field<int>("CategoryID");
                        item.PingYing = dr.Field<string>("PingYing");
                        item.WuBi = dr.Field<string>("WuBi");
                        item.InputCode = dr.Field<string>("InputCode");
                        item.Remark = dr.Field<string>("Remark");
                        item.OrderNum = dr.Field<int>("OrderNum");
                        item.IsEnable = dr.Field<bool>("IsEnable");
                        item.CreateTime = dr.Field<DateTime>("CreateTime");
                        item.OperID = dr.Field<int>("OperID");
                        list.Add(item);
                    }
                    
                }
            }
            return list;
        }

        /// <summary>
        /// Passes string.Empty as the key, so only the LangID 1 and SysType conditions apply.
        /// </summary>
        public IList<MELTERIA.Entity.Sys_TypeList> GetListBySysType(List<string> sysTypes)
        {
            return GetListBySysType(sysTypes, string.Empty);
        }



		#endregion
  }
}
