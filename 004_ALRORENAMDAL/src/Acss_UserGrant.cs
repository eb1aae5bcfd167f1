/*
 * Stores and reads user grant rows, each linking a UserNo to a GrantID with an IsDeleted flag,
 * through stored procedures run by the DbHelperMSSQL helper. Add returns the key the insert
 * procedure produces, Update and Delete report success through RunProcedure's Result, and GetModel
 * and the two GetList overloads turn returned rows into entities. Paging uses the same Pageation
 * procedure as the other tables, with a filter clause and a total count. The class keeps no state
 * between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;


namespace ALROREN.AM.DAL
{
    public class Acss_UserGrant : ALROREN.AM.Interface.IAcss_UserGrant
    {
    

        #region  基本方法


        public bool Exists()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_UserGrant");
            strSql.Append(" where AutoID=@AutoID ");
            
            SqlParameter[] parameters = {					
                    new SqlParameter("@AutoID", SqlDbType.Int,4)		};
            parameters[0].Value = 0;

            return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
	
	
        /// <summary>
        /// Inserts a grant and returns the new key. Each value is matched to its parameter by array
        /// position, so reordering either list silently swaps fields.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_UserGrant model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // The procedure sets the value of this Int output after the insert; it is read back
            // once the call returns.
            parameters[0].Direction = ParameterDirection.Output;
            
            parameters[1].Value = model.UserNo;
            parameters[2].Value = model.GrantID;
            // IsDeleted is sent as a Bit, so the model's flag travels as 0 or 1.
            parameters[3].Value = model.IsDeleted;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;


            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_UserGrant_ADD", parameters, out Result);
            // If the procedure does not set @AutoID, its value is DBNull, whose text is empty, and
            // the conversion throws a FormatException instead of returning a number.
            return Convert.ToInt32(parameters[0].Value.ToString());
           
        }

        /// <summary>
        /// Sends all fields, with the model's AutoID selecting the row to change. The result is
        /// true only when Result is above zero.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_UserGrant model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@IsDeleted", SqlDbType.Bit,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.UserNo;
            parameters[2].Value = model.GrantID;
            parameters[3].Value = model.IsDeleted;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;


            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_UserGrant_Update", parameters, out Result);
            if (Result>0)
            {
                return true;
            }
            else
            {
                return false;
            }
          

        }

        
        /// <summary>
        /// Removes one grant by key and returns true only when Result is above zero, like Update.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int Result = 0;

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_UserGrant_Delete",parameters,out Result); 
           if (Result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        
        /// <summary>
        /// Returns an entity built from the first row, or null when the procedure returns no rows.
        /// The reader is disposed on both paths.
        /// </summary>
        public  ALROREN.AM.Entity.Acss_UserGrant GetModel(int  AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dataReader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_UserGrant_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_UserGrant(dataReader);
                }
            }
            return null;
        }
	
		
        /// <summary>
        /// Collects every row the procedure returns, in the order it returns them; no rows gives an
        /// empty list.
        /// </summary>
        public  IList<ALROREN.AM.Entity.Acss_UserGrant>  GetList()
        {
            SqlParameter[] parameters = new SqlParameter[]{					
                };

           IList<ALROREN.AM.Entity.Acss_UserGrant> Model = new List<ALROREN.AM.Entity.Acss_UserGrant>();
           using (IDataReader dataReader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_UserGrant_GetList",parameters))
           {
               while (dataReader.Read())
               {
                   Model.Add(new ALROREN.AM.Entity.Acss_UserGrant(dataReader));
               }
           }

           return Model;
            
        }
        //分页
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">页数</param>
        /// <param name="Where">查询语句</param>
        /// <param name="RecordCount">返回记录总数</param>
        public  IList<ALROREN.AM.Entity.Acss_UserGrant>  GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
        {
            // An empty, null or whitespace filter is replaced by an always-true clause so the
            // whole table is paged. A caller's filter must include its own where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where=" where 2>1 ";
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
			parameters[3].Value ="Acss_UserGrant";
			parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

            // The first table of the result holds the requested page; row 0, column 0 of the
            // second table holds the total number of matching rows.
            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_UserGrant>  Model = new List<ALROREN.AM.Entity.Acss_UserGrant>();
            // When ds is null, RecordCount keeps the caller's value and an empty list comes back.
            if (ds != null)
            {
                if (ds.Tables[0]!=null)
                {
                    Model = ALROREN.AM.Entity.Acss_UserGrant.GetList(ds.Tables[0]);
                }

                // The count is read whenever ds is not null, so a result that lacks a second table
                // makes this line throw.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
               return Model;

        } 


        #endregion  成员方法    
} } 
