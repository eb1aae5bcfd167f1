/*
 * Reads and writes rows of the Gat2_Holiday table through DbHelperMSSQL, mapping each row to and
 * from the NORLALIX.Entity.Gat2_Holiday model. Every method builds its SQL text in a
 * StringBuilder, binds values through a SqlParameter array whose indexes must line up with the
 * order the values are assigned, and makes one helper call, so no state is kept between calls. The
 * name-based Exists lets callers test a holiday name for uniqueness before Add or Update. Add
 * returns the new AutoID, and the GetList overloads return either a raw DataSet or one page of
 * mapped entities together with the total count.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Entity;
using NORLALIX.Interface;
using System.Collections.Generic;
namespace NORLALIX.DAL
{   
	public class Gat2_Holiday: IGat2_Holiday       
	{
		/// <summary>
		/// Counts rows with the given name; when autoID is positive that row is left out of the
		/// count. For example, renaming holiday 5 while keeping its own name returns false, while
		/// autoID 0 checks every row, as for a new holiday.
		/// </summary>
		public bool Exists(string holidayName,int autoID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_Holiday");
			strSql.Append(" where HolidayName=@HolidayName ");
			if(autoID>0)
			{
				strSql.Append(" and AutoID<>"+autoID);
			}
			SqlParameter[] parameters = {
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20)			};
			parameters[0].Value = holidayName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}    
		/// <summary>
		/// True when a row with this AutoID is present.
		/// </summary>
		public bool Exists(long autoID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_Holiday");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = autoID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		public int Add(NORLALIX.Entity.Gat2_Holiday model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_Holiday(");
			strSql.Append("HolidayName,StMonth,StDay,EndMonth,EndDay,Remark,COperID,CDateTime,LMOperID,LMDateTime)");
			strSql.Append(" values (");
			strSql.Append("@HolidayName,@StMonth,@StDay,@EndMonth,@EndDay,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
			// The trailing select returns the identity value generated by the insert in the same
			// batch, so GetSingle reads it as the single result.
			strSql.Append(";select @@IDENTITY");
			// Parameter order must match the index assignments below, from HolidayName at index 0
			// to LMDateTime at index 9.
			SqlParameter[] parameters = {
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20),
					new SqlParameter("@StMonth", SqlDbType.TinyInt,1),
					new SqlParameter("@StDay", SqlDbType.TinyInt,1),
					new SqlParameter("@EndMonth", SqlDbType.TinyInt,1),
					new SqlParameter("@EndDay", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.HolidayName;
			parameters[1].Value = model.StMonth;
			parameters[2].Value = model.StDay;
			parameters[3].Value = model.EndMonth;
			parameters[4].Value = model.EndDay;
			parameters[5].Value = model.Remark;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;

			object newId = DbHelperMSSQL.GetSingle(strSql.ToString(),parameters);
			// A null result yields 0, which callers can read as no new id; otherwise the returned
			// identity object is converted to int.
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
		/// Overwrites every column of the row whose AutoID equals model.AutoID, including the
		/// creation fields COperID and CDateTime, so the model must carry their current values;
		/// returns false when no row matched.
		/// </summary>
		public bool Update(NORLALIX.Entity.Gat2_Holiday model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_Holiday set ");
			strSql.Append("HolidayName = @HolidayName , ");
			strSql.Append("StMonth = @StMonth , ");
			strSql.Append("StDay = @StDay , ");
			strSql.Append("EndMonth = @EndMonth , ");
			strSql.Append("EndDay = @EndDay , ");
			strSql.Append("Remark = @Remark , ");
			strSql.Append("COperID = @COperID , ");
			strSql.Append("CDateTime = @CDateTime , ");
			strSql.Append("LMOperID = @LMOperID , ");
			strSql.Append("LMDateTime = @LMDateTime  ");
			strSql.Append(" where AutoID=@AutoID ");
			// AutoID sits at index 0 here, so every other field is one index higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@HolidayName", SqlDbType.VarChar,20),
					new SqlParameter("@StMonth", SqlDbType.TinyInt,1),
					new SqlParameter("@StDay", SqlDbType.TinyInt,1),
					new SqlParameter("@EndMonth", SqlDbType.TinyInt,1),
					new SqlParameter("@EndDay", SqlDbType.TinyInt,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.HolidayName;
			parameters[2].Value = model.StMonth;
			parameters[3].Value = model.StDay;
			parameters[4].Value = model.EndMonth;
			parameters[5].Value = model.EndDay;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.COperID;
			parameters[8].Value = model.CDateTime;
			parameters[9].Value = model.LMOperID;
			parameters[10].Value = model.LMDateTime;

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
		/// Returns true when at least one row with this AutoID was removed, false when none
		/// matched.
		/// </summary>
		public bool Delete(int autoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_Holiday ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = autoID;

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
		/// Loads one holiday by AutoID, or returns null when no row matches.
		/// </summary>
		public NORLALIX.Entity.Gat2_Holiday GetModel(int autoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AutoID, HolidayName, StMonth, StDay, EndMonth, EndDay, Remark, COperID, CDateTime, LMOperID, LMDateTime  ");
			strSql.Append("  from Gat2_Holiday ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = autoID;

			NORLALIX.Entity.Gat2_Holiday model=new NORLALIX.Entity.Gat2_Holiday();
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// A DBNull column converts to an empty string, so numeric and date columns are parsed
			// only when their text is non-empty and otherwise keep the entity's default value;
			// text columns are copied as is, so a null name or remark becomes an empty string.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["AutoID"].ToString()!="")
				{
					model.AutoID=int.Parse(ds.Tables[0].Rows[0]["AutoID"].ToString());
				}
				model.HolidayName=ds.Tables[0].Rows[0]["HolidayName"].ToString();
				if(ds.Tables[0].Rows[0]["StMonth"].ToString()!="")
				{
					model.StMonth=int.Parse(ds.Tables[0].Rows[0]["StMonth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["StDay"].ToString()!="")
				{
					model.StDay=int.Parse(ds.Tables[0].Rows[0]["StDay"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EndMonth"].ToString()!="")
				{
					model.EndMonth=int.Parse(ds.Tables[0].Rows[0]["EndMonth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EndDay"].ToString()!="")
				{
					model.EndDay=int.Parse(ds.Tables[0].Rows[0]["EndDay"].ToString());
				}
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				if(ds.Tables[0].Rows[0]["COperID"].ToString()!="")
				{
					model.COperID=int.Parse(ds.Tables[0].Rows[0]["COperID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CDateTime"].ToString()!="")
				{
					model.CDateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CDateTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LMOperID"].ToString()!="")
				{
					model.LMOperID=int.Parse(ds.Tables[0].Rows[0]["LMOperID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LMDateTime"].ToString()!="")
				{
					model.LMDateTime=DateTime.Parse(ds.Tables[0].Rows[0]["LMDateTime"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// strWhere is appended as raw SQL after the keyword where; blank text returns every row.
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM Gat2_Holiday ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// A top of 0 or less omits the TOP clause. orderFields is always appended, so it must name
		/// at least one column; for example, top 10 with orderFields "StMonth, StDay" yields select
		/// top 10 * FROM Gat2_Holiday order by StMonth, StDay.
		/// </summary>
		public DataSet GetList(int top,string strWhere,string orderFields)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM Gat2_Holiday ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderFields);
			return DbHelperMSSQL.Query(strSql.ToString());
		}

        public IList<NORLALIX.Entity.Gat2_Holiday> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // The default condition carries its own where keyword and is always true, so a
            // caller's condition is passed in the same form, starting with where.
            if (string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }

            // These seven values feed the Pageation procedure: page size and index, the condition,
            // the table name, the selected columns, the ordering and the key column AutoID.
            var parameters = new[]{
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "Gat2_Holiday";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";

            // The result is read as two tables: table 0 holds the page rows, mapped by
            // Gat2_Holiday.From, and the first cell of table 1 holds the total matching count,
            // which is written back to recordCount.
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            // When the procedure yields no DataSet, an empty list is returned and recordCount is
            // left unchanged.
            IList<NORLALIX.Entity.Gat2_Holiday> list = new List<NORLALIX.Entity.Gat2_Holiday>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = NORLALIX.Entity.Gat2_Holiday.From(ds.Tables[0]);
                }

                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }
	}
}
