/*
 * Stores and reads video settings, each tied to a workstation and a video number with a location,
 * X and Y coordinates and a remark, through stored procedures run by the DbHelperMSSQL helper.
 * Exists runs an inline count to keep each WorkStationNo and VideoNo pair unique, optionally
 * leaving out the record being edited. Add, Update and Delete send positional parameters and
 * return either the new key or a success flag, and GetModel and both GetList overloads build
 * entities from the returned rows. The class keeps no fields, so calls do not affect one another.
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
    public class Acss_VideoSet : ALROREN.AM.Interface.IAcss_VideoSet
    {
    

        #region  基本方法

         
        public bool Exists(string WorkStationNo,int AutoID,int VideoNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_VideoSet");
            strSql.Append(" where ");
            // The trailing spaces on each fragment keep the keywords apart once the pieces are
            // joined.
            strSql.Append(" WorkStationNo = @WorkStationNo and  ");
            strSql.Append(" VideoNo = @VideoNo  ");            

            if(AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }

            // VideoNo is declared TinyInt, a type that holds only 0 to 255, while the method takes
            // an int.
            SqlParameter[] parameters = { 
                     new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
                 	new SqlParameter("@VideoNo", SqlDbType.TinyInt,1)};
            parameters[0].Value = WorkStationNo;
            parameters[1].Value = VideoNo;


            return TordeNia.CardSystem.Function.DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }
	
	
        /// <summary>
        /// Inserts a setting and returns the key that the procedure produces. The parameter array
        /// and the value assignments share indexes 0 to 10, so a new field must be added at the
        /// same position in both.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_VideoSet model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@VideoNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@XPos", SqlDbType.SmallInt,2),
					new SqlParameter("@YPos", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // This parameter carries no input value; the procedure writes the new key into it.
            parameters[0].Direction = ParameterDirection.Output;
            
            parameters[1].Value = model.WorkStationNo;
            parameters[2].Value = model.VideoNo;
            parameters[3].Value = model.Location;
            parameters[4].Value = model.XPos;
            parameters[5].Value = model.YPos;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;


            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_VideoSet_ADD", parameters, out Result);
            // Reads the output key through its text. If the key comes back as DBNull, the text is
            // empty and Convert.ToInt32 throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
           
        }

        /// <summary>
        /// Rewrites every field of the row selected by the model's AutoID, which is an input here
        /// rather than an output. Returns true only when Result is above zero.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_VideoSet model)
        {
            int Result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@VideoNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@XPos", SqlDbType.SmallInt,2),
					new SqlParameter("@YPos", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.WorkStationNo;
            parameters[2].Value = model.VideoNo;
            parameters[3].Value = model.Location;
            parameters[4].Value = model.XPos;
            parameters[5].Value = model.YPos;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;


            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_VideoSet_Update", parameters, out Result);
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
        /// Deletes by key; a Result of zero or below comes back as false.
        /// </summary>
        public bool Delete(int AutoID)
        {
            int Result = 0;

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

            TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_VideoSet_Delete",parameters,out Result); 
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
        /// Returns the first row as an entity, or null when nothing matches; callers must check for
        /// null. Any extra rows are ignored.
        /// </summary>
        public  ALROREN.AM.Entity.Acss_VideoSet GetModel(int  AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            using (IDataReader dataReader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_VideoSet_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_VideoSet(dataReader);
                }
            }
            return null;
        }
	
		
        /// <summary>
        /// The list exists before the reader opens, so a query with no rows still returns an empty
        /// list rather than null.
        /// </summary>
        public  IList<ALROREN.AM.Entity.Acss_VideoSet>  GetList()
        {
            SqlParameter[] parameters = new SqlParameter[]{					
                };

           IList<ALROREN.AM.Entity.Acss_VideoSet> Model = new List<ALROREN.AM.Entity.Acss_VideoSet>();
           using (IDataReader dataReader = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Acss_VideoSet_GetList",parameters))
           {
               while (dataReader.Read())
               {
                   Model.Add(new ALROREN.AM.Entity.Acss_VideoSet(dataReader));
               }
           }

           return Model;
            
        }
        //分页
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">页数</param>
        /// <param name="Where">查询语句</param>
        /// <param name="RecordCount">返回记录总数</param>
        public  IList<ALROREN.AM.Entity.Acss_VideoSet>  GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
        {
            // Whitespace or null becomes an always-true clause that keeps every row. Any other
            // filter is sent unchanged and must begin with where, and OrderBy is passed as given.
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
			parameters[3].Value ="Acss_VideoSet";
			parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

            // The code below relies on the result order: the page of rows in the first table, the
            // total count in the first cell of the second table.
            DataSet ds = TordeNia.CardSystem.Function.DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_VideoSet>  Model = new List<ALROREN.AM.Entity.Acss_VideoSet>();
            // A null DataSet leaves RecordCount at the caller's value and returns an empty list.
            if (ds != null)
            {
                if (ds.Tables[0]!=null)
                {
                    Model = ALROREN.AM.Entity.Acss_VideoSet.GetList(ds.Tables[0]);
                }

                // With a count of 40 the cell text "40" gives RecordCount 40. A result with only
                // one table throws here, because the count is read without checking for it.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
               return Model;

        } 


        #endregion  成员方法    
} }
