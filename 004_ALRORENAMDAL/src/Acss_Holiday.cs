/*
 * Stores and reads holiday rows through stored procedures run by the DbHelperMSSQL helper, plus
 * one inline count query that checks whether a name is already taken. Add and Update send every
 * entity field as positional SqlParameter entries, while Delete and GetModel look rows up by
 * AutoID. Both GetList overloads build entities from the returned rows, one row at a time or
 * through the entity's static table mapper. The class keeps no state, so each call builds its own
 * parameters and does not depend on earlier calls.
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
    public class Acss_Holiday : ALROREN.AM.Interface.IAcss_Holiday
    {
    

        #region  基本方法

         
        public bool Exists(string HolidayName,int AutoID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_Holiday");
            strSql.Append(" where HolidayName=@HolidayName ");
            if(AutoID>0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }

            // SqlParameter trims a string to its declared size before sending it, so two names
            // that differ only after the 20th character are treated as the same name.
            SqlParameter[] parameters = {					
                    new SqlParameter("@HolidayName", SqlDbType.VarChar,20)		};
            parameters[0].Value = HolidayName;

            return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
	
	
        /// <summary>
        /// Inserts a holiday and returns the key that the procedure writes back. Fields are bound
        /// by array index, so the parameter list and the assignments below must stay in the same
        /// order; inserting a parameter shifts every later index.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_Holiday model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20),
					new SqlParameter("@LevelNo", SqlDbType.SmallInt,2),
					new SqlParameter("@StMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@StDay", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@EndDay", SqlDbType.SmallInt,2),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // @AutoID gets no input value; the procedure fills it, and it is read only after
            // RunProcedure returns.
            parameters[0].Direction = ParameterDirection.Output;
            
            parameters[1].Value = model.HolidayName;
            parameters[2].Value = model.LevelNo;
            parameters[3].Value = model.StMonth;
            parameters[4].Value = model.StDay;
            parameters[5].Value = model.StTime;
            parameters[6].Value = model.EndMonth;
            parameters[7].Value = model.EndDay;
            parameters[8].Value = model.EndTime;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;


            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_Holiday_ADD", parameters, out Result);
            // The SmallInt output comes back as an object and is turned into an int through its
            // text. If the procedure leaves it unset, Value is DBNull, whose text is empty, and
            // Convert.ToInt32 throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
           
        }

        public bool Update(ALROREN.AM.Entity.Acss_Holiday model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20),
					new SqlParameter("@LevelNo", SqlDbType.SmallInt,2),
					new SqlParameter("@StMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@StDay", SqlDbType.SmallInt,2),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndMonth", SqlDbType.SmallInt,2),
					new SqlParameter("@EndDay", SqlDbType.SmallInt,2),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.HolidayName;
            parameters[2].Value = model.LevelNo;
            parameters[3].Value = model.StMonth;
            parameters[4].Value = model.StDay;
            parameters[5].Value = model.StTime;
            parameters[6].Value = model.EndMonth;
            parameters[7].Value = model.EndDay;
            parameters[8].Value = model.EndTime;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.CDateTime;
            parameters[12].Value = model.LMOperID;
            parameters[13].Value = model.LMDateTime;


            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_Holiday_Update", parameters, out Result);
            if (Result>0)
            {
                return true;
            }
            else
            {
                return false;
            }
          

        }

        
        public bool Delete(int AutoID)
        {
            int Result = 0;

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_Holiday_Delete",parameters,out Result); 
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
        /// Builds the entity from the first row only and ignores any later rows. The using block
        /// disposes the reader even on the early return, and null means no row came back.
        /// </summary>
        public  ALROREN.AM.Entity.Acss_Holiday GetModel(int  AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            using (IDataReader dataReader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_Holiday_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_Holiday(dataReader);
                }
            }
            return null;
        }
	
		
        /// <summary>
        /// The list is created before the query runs, so an empty result gives an empty list, never
        /// null.
        /// </summary>
        public  IList<ALROREN.AM.Entity.Acss_Holiday>  GetList()
        {
            SqlParameter[] parameters = new SqlParameter[]{					
                };

           IList<ALROREN.AM.Entity.Acss_Holiday> Model = new List<ALROREN.AM.Entity.Acss_Holiday>();
           using (IDataReader dataReader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_Holiday_GetList",parameters))
           {
               while (dataReader.Read())
               {
                   Model.Add(new ALROREN.AM.Entity.Acss_Holiday(dataReader));
               }
           }

           return Model;
            
        }
        //分页
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">页数</param>
        /// <param name="Where">查询语句</param>
        /// <param name="RecordCount">返回记录总数</param>
        public  IList<ALROREN.AM.Entity.Acss_Holiday>  GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
        {
            // A null or blank filter becomes a clause that is always true, so every row qualifies.
            // Any other filter must start with its own where keyword and is sent as written, as is
            // OrderBy.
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
			parameters[3].Value ="Acss_Holiday";
			parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

            // Later code expects the page of rows in the first table and the total count in row 0,
            // column 0 of the second table.
            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_Holiday>  Model = new List<ALROREN.AM.Entity.Acss_Holiday>();
            // If ds is null, the method returns an empty list and RecordCount keeps the value the
            // caller passed in through ref.
            if (ds != null)
            {
                if (ds.Tables[0]!=null)
                {
                    Model = ALROREN.AM.Entity.Acss_Holiday.GetList(ds.Tables[0]);
                }

                // For a stored count of 57 the cell text is "57" and RecordCount becomes 57. This
                // line runs whenever ds exists, so a DataSet without a second table throws here.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
               return Model;

        } 


        #endregion  成员方法    
} }
