/*
 * Reads and writes Park_Similitude rows, each holding a Character and a Numbers text and keyed by
 * the integer AutoID. Exists uses a parameterised count query. Add, update, delete and the single
 * or full reads call stored procedures named after the table. Paging goes through the shared
 * Pageation procedure. Results arrive either as data readers, turned into entities one row at a
 * time, or as a DataSet table that the entity's static GetList converts.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using 			System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.DAL	
{
	 	//Park_Similitude
		public class Park_Similitude:IPark_Similitude
	{
   		     
      	/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			// The count query is handed to DbHelperMSSQL.Exists, and its bool is returned
			// unchanged.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_Similitude");
			strSql.Append(" where ");
						strSql.Append(" AutoID = @AutoID ");
						SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_Similitude  model)
		{
			int result=0;
            SqlParameter[] parameters ={
					new SqlParameter("@Character", SqlDbType.NVarChar,50),			
					new SqlParameter("@Numbers", SqlDbType.NVarChar,50),			
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
            // AutoID is output only: the procedure fills it with the new key, which is read back
            // after the call and converted through its string form.
            parameters[2].Direction = ParameterDirection.Output;
			parameters[0].Value = model.Character;
			parameters[1].Value = model.Numbers;

			DbHelperMSSQL.RunProcedure("Park_Similitude_ADD",parameters,ref result);
			return Convert.ToInt32(parameters[2].Value.ToString());
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_Similitude  model)
		{
			int result=0;
            SqlParameter[] parameters ={
					new SqlParameter("@Character", SqlDbType.NVarChar,50),			
					new SqlParameter("@Numbers", SqlDbType.NVarChar,50),			
					new SqlParameter("@AutoID", SqlDbType.Int,4)};
			
						parameters[0].Value = model.Character; 
						parameters[1].Value = model.Numbers; 
						parameters[2].Value = model.AutoID; 
			
  			    DbHelperMSSQL.RunProcedure("Park_Similitude_Update",parameters,ref result);
			    // result is filled through the ref argument of RunProcedure. Any positive value
			    // counts as success, and zero or a negative value as failure.
			    if(result>0)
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
			int result=0;
            SqlParameter[] parameters ={
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Park_Similitude_Delete",parameters,ref result) ;
			// Same rule as Update: true only when the procedure reports a positive result.
			if(result>0)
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
		public PELVOTO.Entity.Park_Similitude GetModel(int AutoID)
		{
			SqlParameter[] parameters ={
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			using (IDataReader dr=DbHelperMSSQL.RunProcedure("Park_Similitude_GetModel",parameters))
			{
				// Only the first row is used. When there is none, the using block disposes the
				// reader and null is returned.
				if(dr.Read())
				{
					return new PELVOTO.Entity.Park_Similitude(dr);
				}
			}
			return null;
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_Similitude> GetList()
		{
			SqlParameter[] parameters ={};
            IList<PELVOTO.Entity.Park_Similitude> list=new List<PELVOTO.Entity.Park_Similitude>();
            using (IDataReader dr=DbHelperMSSQL.RunProcedure("Park_Similitude_GetList",parameters))
            {
                while (dr.Read())
                {
                    // Each reader row becomes one entity, so an empty result gives an empty list,
                    // never null.
                    list.Add(new PELVOTO.Entity.Park_Similitude(dr));
                }
            }
			return list;
		}
		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public  IList<PELVOTO.Entity.Park_Similitude> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{  
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                };
			// An empty or whitespace filter is replaced by an always-true WHERE clause, so the
			// procedure always receives a condition.
			if (string.IsNullOrWhiteSpace(Where))
			{
				Where = " where 2>1 ";
			}
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
            parameters[3].Value = "Park_Similitude";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Pageation receives the table name, the selected columns, the order and the key
            // column. The code reads the page rows from the first table of its result and the
            // total count from the second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<PELVOTO.Entity.Park_Similitude> list = new List<PELVOTO.Entity.Park_Similitude>();
            if (ds != null)
            {              
                if(ds.Tables[0]!=null)
                {
                  list = PELVOTO.Entity.Park_Similitude.GetList(ds.Tables[0]);
                }
                // RecordCount is set only when a DataSet came back. Otherwise the caller's value
                // stays unchanged and the list is empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}
 
	}
}
