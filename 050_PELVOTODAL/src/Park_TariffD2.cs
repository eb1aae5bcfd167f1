/*
 * Reads and writes Park_TariffD2 rows, each a Charge for a TariffID, an InTime and a
 * StartPos-to-EndPos span, with an integer AutoID as key. Exists looks a row up by its four
 * descriptive columns rather than by AutoID, which lets a caller check for a matching span before
 * adding one. Every other single-row call uses AutoID. Writes and plain reads go through stored
 * procedures named after the table. Paging goes through the shared Pageation procedure, whose
 * first result table becomes entities and whose second gives the total count.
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
	 	//Park_TariffD2
		public class Park_TariffD2:IPark_TariffD2
	{
   		     
      	/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TariffID,int InTime,int StartPos,int EndPos)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_TariffD2");
			strSql.Append(" where ");
						strSql.Append(" TariffID = @TariffID and  ");
						strSql.Append(" InTime = @InTime and  ");
						strSql.Append(" StartPos = @StartPos and  ");
						strSql.Append(" EndPos = @EndPos  ");
						// Each column is compared for equality, so a row matches only when all
						// four values agree. For example, TariffID 3, InTime 0, StartPos 0 and
						// EndPos 60 must all be equal.
						SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),			
					new SqlParameter("@InTime", SqlDbType.SmallInt,2),			
					new SqlParameter("@StartPos", SqlDbType.SmallInt,2),			
					new SqlParameter("@EndPos", SqlDbType.SmallInt,2)			};
			parameters[0].Value = TariffID;
			parameters[1].Value = InTime;
			parameters[2].Value = StartPos;
			parameters[3].Value = EndPos;
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_TariffD2  model)
		{
			int result=0;
            SqlParameter[] parameters ={
					new SqlParameter("@AutoID", SqlDbType.Int,4),			
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),			
					new SqlParameter("@InTime", SqlDbType.SmallInt,2),			
					new SqlParameter("@StartPos", SqlDbType.SmallInt,2),			
					new SqlParameter("@EndPos", SqlDbType.SmallInt,2),			
					new SqlParameter("@Charge", SqlDbType.SmallInt,2)};
            // AutoID is first in this array and output only. It gets no value here and is read
            // back after the procedure as the new key.
            parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.TariffID;
			parameters[2].Value = model.InTime;
			parameters[3].Value = model.StartPos;
			parameters[4].Value = model.EndPos;
			parameters[5].Value = model.Charge;

			DbHelperMSSQL.RunProcedure("Park_TariffD2_ADD",parameters,ref result);
			// The output value is converted through its string form, so the caller receives the
			// key the procedure assigned.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffD2  model)
		{
			int result=0;
            SqlParameter[] parameters ={
					new SqlParameter("@AutoID", SqlDbType.Int,4),			
					new SqlParameter("@TariffID", SqlDbType.SmallInt,2),			
					new SqlParameter("@InTime", SqlDbType.SmallInt,2),			
					new SqlParameter("@StartPos", SqlDbType.SmallInt,2),			
					new SqlParameter("@EndPos", SqlDbType.SmallInt,2),			
					new SqlParameter("@Charge", SqlDbType.SmallInt,2)};
			
						// Update sends the same six parameters but passes AutoID as an ordinary
						// input, so the row to change is chosen by AutoID and every other column
						// is overwritten from the model.
						parameters[0].Value = model.AutoID; 
						parameters[1].Value = model.TariffID; 
						parameters[2].Value = model.InTime; 
						parameters[3].Value = model.StartPos; 
						parameters[4].Value = model.EndPos; 
						parameters[5].Value = model.Charge; 
			
  			    DbHelperMSSQL.RunProcedure("Park_TariffD2_Update",parameters,ref result);
			    // The value RunProcedure writes through the ref argument decides the outcome:
			    // positive means true.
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

			DbHelperMSSQL.RunProcedure("Park_TariffD2_Delete",parameters,ref result) ;
			// Same rule as Update: only a positive result from the procedure returns true.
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
		public PELVOTO.Entity.Park_TariffD2 GetModel(int AutoID)
		{
			SqlParameter[] parameters ={
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			using (IDataReader dr=DbHelperMSSQL.RunProcedure("Park_TariffD2_GetModel",parameters))
			{
				// Only the first row is used. With no row, the reader is disposed and null is
				// returned.
				if(dr.Read())
				{
					return new PELVOTO.Entity.Park_TariffD2(dr);
				}
			}
			return null;
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_TariffD2> GetList()
		{
			SqlParameter[] parameters ={};
            IList<PELVOTO.Entity.Park_TariffD2> list=new List<PELVOTO.Entity.Park_TariffD2>();
            using (IDataReader dr=DbHelperMSSQL.RunProcedure("Park_TariffD2_GetList",parameters))
            {
                while (dr.Read())
                {
                    // One entity per reader row, so an empty table yields an empty list rather
                    // than null.
                    list.Add(new PELVOTO.Entity.Park_TariffD2(dr));
                }
            }
			return list;
		}
		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public  IList<PELVOTO.Entity.Park_TariffD2> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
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
			// An empty or whitespace filter becomes an always-true WHERE clause, so Pageation
			// always gets a condition.
			if (string.IsNullOrWhiteSpace(Where))
			{
				Where = " where 2>1 ";
			}
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
            parameters[3].Value = "Park_TariffD2";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Pageation is given the table name, all columns, the caller's order and AutoID as the
            // key column.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation",parameters,"ds");
            IList<PELVOTO.Entity.Park_TariffD2> list = new List<PELVOTO.Entity.Park_TariffD2>();
            if (ds != null)
            {              
                if(ds.Tables[0]!=null)
                {
                  // The first table is mapped by the entity's static GetList, which replaces the
                  // empty list created above.
                  list = PELVOTO.Entity.Park_TariffD2.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second table. For example, a value of
                // 245 sets RecordCount to 245 even when the page holds only 20 rows.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}
 
	
        

	}
}
