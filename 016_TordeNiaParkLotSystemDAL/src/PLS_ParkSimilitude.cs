/*
 * Stores and reads rows of PLS_ParkSimilitude, each pairing a Character with a Numbers string,
 * using parameterized SQL run through DbHelperSQL. Exists lets a caller keep Character unique
 * before Add or Update. Add returns the new identity, so the record can be fetched again with
 * GetModel. Paging goes through the shared Pageation procedure, with the table name and key column
 * passed as text. No state is held, so calls may come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;
namespace TordeNia.ParkLotSystem.DAL
{
	 	//PLS_ParkSimilitude
		public class PLS_ParkSimilitude:IPLS_ParkSimilitude
	{
   		     
      	/// <summary>
		/// 判断字符是否已存在
		/// </summary>
         public bool Exists(string Character,int AutoID)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkSimilitude");
			strSql.Append(" where ");
                        strSql.Append(" Character = @Character  ");
			
            // Only a positive AutoID excludes that row. So 0 checks all rows for a new entry,
            // while an edited row's own Character is not counted. For example, Exists("A", 5)
            // ignores row 5.
            if(AutoID>0)
			{
				
				strSql.Append(" and AutoID<>"+AutoID);
			}
			SqlParameter[] parameters = {
					new SqlParameter("@Character", SqlDbType.VarChar,50)			};
		    		      
            parameters[0].Value = Character;
		    		        
			
		   return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}
       	#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_ParkSimilitude(");
			strSql.Append("Character,Numbers");
			strSql.Append(") values (");
			strSql.Append("@Character,@Numbers");
            strSql.Append(") ");
			// The trailing select returns the identity generated by this batch, which GetSingle
			// reads back as the new AutoID.
			strSql.Append(";select @@IDENTITY");
			
			SqlParameter[] parameters = {
					new SqlParameter("@Character", SqlDbType.VarChar,50),
					new SqlParameter("@Numbers", SqlDbType.VarChar,50)};
		    
            parameters[0].Value = model.Character;
            parameters[1].Value = model.Numbers;
            
			   	
			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// Returns 0 when no value comes back, so callers can treat 0 as a failed insert.
			// Otherwise the value is converted to int.
			if (newId == null)
			{
			    return 0;
			}
			else
			{
				return Convert.ToInt32(newId);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_ParkSimilitude set ");
			strSql.Append(" Character = @Character , ");
			strSql.Append(" Numbers = @Numbers  ");
			strSql.Append(" where AutoID=@AutoID ");
      
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Character", SqlDbType.VarChar,50),
					new SqlParameter("@Numbers", SqlDbType.VarChar,50)};
		    
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.Character;
            parameters[2].Value = model.Numbers;
            // Selects the row by AutoID and overwrites both columns. Returns true only when at
            // least one row changed.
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
		public bool Delete(int AutoID)
		{
		    
			StringBuilder strSql=new StringBuilder();
		    strSql.Append("delete from PLS_ParkSimilitude ");
		    strSql.Append(" where AutoID=@AutoID");
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
		    parameters[0].Value = AutoID;
		    int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
            
            // Returns true when a row was removed. An AutoID that matches no row gives false.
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
		public TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude GetModel(int AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Names the three columns explicitly, whereas GetList selects all columns.
			strSql.Append("select AutoID, Character, Numbers  ");
			strSql.Append("  from PLS_ParkSimilitude ");
			strSql.Append(" where AutoID=@AutoID");
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

			using(IDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
				    return new TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude(dr);
				}
			}
			// Returns null when no row has that AutoID.
			return null;
		}

		/// <summary>
		/// 得到数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> GetList()
		{
			StringBuilder strSql=new StringBuilder();
			// There is no ORDER BY, so the rows come back in whatever order the database returns
			// them.
			strSql.Append("select  * from  PLS_ParkSimilitude ");

            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> ls = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude>();
			using(IDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
			    while(dr.Read())
				{
				   ls.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude(dr));
				} 
			}
			return ls;
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> GetList(int PageSize, int PageIndex, string Where,string OrderBy, ref int RecordCount)
        {
            // A null or blank filter becomes an always-true condition, so Pageation still receives
            // a WHERE clause and returns every row.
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
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)  };

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_ParkSimilitude";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The first returned table holds the page, and the first cell of the second table
            // holds the total count written to RecordCount.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> modelList = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude>();
            // A null DataSet leaves RecordCount unchanged and gives an empty list.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    modelList = TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }

		#endregion  BasicMethod
	}
}
