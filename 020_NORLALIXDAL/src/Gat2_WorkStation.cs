/*
 * Reads and writes rows of the Gat2_WorkStation table through DbHelperMSSQL, keyed by the
 * WorkStationNo string rather than an identity column. Each method builds its SQL in a
 * StringBuilder, binds values through a SqlParameter array indexed in a fixed order, and makes one
 * helper call, so nothing is shared between calls. Callers can test a number with Exists before
 * Add, because Add reports nothing back. Update and Delete report whether a row matched, and
 * GetModel returns null for an unknown number.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Entity;
using NORLALIX.Interface;
namespace NORLALIX.DAL
{   
	public class Gat2_WorkStation : IGat2_WorkStation       
	{
		/// <summary>
		/// True when a row already uses this station number; because Add returns no result, this is
		/// the check callers can make before inserting.
		/// </summary>
		public bool Exists(string workStationNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_WorkStation");
			strSql.Append(" where ");
			strSql.Append(" WorkStationNo = @WorkStationNo  ");
			SqlParameter[] parameters = { new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20) };
			parameters[0].Value = workStationNo;
			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// Inserts one station row and discards the affected-row count that ExecuteSql returns.
		/// </summary>
		public void Add(NORLALIX.Entity.Gat2_WorkStation model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_WorkStation(");
			strSql.Append("WorkStationNo,DeviceID,PCNo,COMIP,COMPortNo,Remark,COperID,CDateTime,LMOperID,LMDateTime,FullName)");
			strSql.Append(" values (");
			strSql.Append("@WorkStationNo,@DeviceID,@PCNo,@COMIP,@COMPortNo,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@FullName)");
			// Indexes 0 to 10 line up with the column list above; FullName, appended last, is
			// index 10 both here and in Update.
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@COMPortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@FullName", SqlDbType.VarChar,32)};
			parameters[0].Value = model.WorkStationNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.PCNo;
			parameters[3].Value = model.COMIP;
			parameters[4].Value = model.COMPortNo;
			parameters[5].Value = model.Remark;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;
            parameters[10].Value = model.FullName;
			DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
		}
        /// <summary>
        /// Finds the row by model.WorkStationNo and sets WorkStationNo to that same value, so a
        /// station's number cannot be changed through this method. Every other column, the creation
        /// fields included, is overwritten from the model, and the method returns false when no row
        /// matched.
        /// </summary>
        public bool Update(NORLALIX.Entity.Gat2_WorkStation model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_WorkStation set ");
			strSql.Append(" WorkStationNo = @WorkStationNo , ");
			strSql.Append(" DeviceID = @DeviceID , ");
			strSql.Append(" PCNo = @PCNo , ");
			strSql.Append(" COMIP = @COMIP , ");
			strSql.Append(" COMPortNo = @COMPortNo , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime,  ");
			strSql.Append(" FullName = @FullName  ");
			strSql.Append(" where WorkStationNo=@WorkStationNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@COMPortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
                    new SqlParameter("@FullName", SqlDbType.VarChar,32)
                    };
			parameters[0].Value = model.WorkStationNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.PCNo;
			parameters[3].Value = model.COMIP;
			parameters[4].Value = model.COMPortNo;
			parameters[5].Value = model.Remark;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;
            parameters[10].Value = model.FullName;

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
		/// Returns true when a row with this station number was removed, false when none matched.
		/// </summary>
		public bool Delete(string workStationNo)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_WorkStation ");
			strSql.Append(" where WorkStationNo=@WorkStationNo ");
			SqlParameter[] parameters = { new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20) };
			parameters[0].Value = workStationNo;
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
		/// Loads one station by number, or returns null when no row matches.
		/// </summary>
		public NORLALIX.Entity.Gat2_WorkStation GetModel(string workStationNo)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select WorkStationNo, DeviceID, PCNo, COMIP, COMPortNo, Remark, COperID, CDateTime, LMOperID, LMDateTime,FullName ");
			strSql.Append(" from Gat2_WorkStation ");
			strSql.Append(" where WorkStationNo=@WorkStationNo ");
			SqlParameter[] parameters = { new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20) };
			parameters[0].Value = workStationNo;
			NORLALIX.Entity.Gat2_WorkStation model=new NORLALIX.Entity.Gat2_WorkStation();
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// Text columns are copied as is, so DBNull becomes an empty string. DeviceID,
			// COMPortNo, the operator ids and the dates are parsed only when their text is
			// non-empty and otherwise keep the entity defaults.
			if(ds.Tables[0].Rows.Count>0)
			{
				model.WorkStationNo=ds.Tables[0].Rows[0]["WorkStationNo"].ToString();
                model.FullName = ds.Tables[0].Rows[0]["FullName"].ToString();
				if(ds.Tables[0].Rows[0]["DeviceID"].ToString()!="")
				{
					model.DeviceID=int.Parse(ds.Tables[0].Rows[0]["DeviceID"].ToString());
				}
				model.PCNo=ds.Tables[0].Rows[0]["PCNo"].ToString();
				model.COMIP=ds.Tables[0].Rows[0]["COMIP"].ToString();
				if(ds.Tables[0].Rows[0]["COMPortNo"].ToString()!="")
				{
					model.COMPortNo=int.Parse(ds.Tables[0].Rows[0]["COMPortNo"].ToString());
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
		/// strWhere is inserted as raw SQL after where; blank text returns the whole table.
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM Gat2_WorkStation ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// A top of 0 or less drops the TOP clause. orderFields is always appended, so it must name
		/// a column; for example, top 5 with strWhere "DeviceID=3" and orderFields "PCNo" gives
		/// select top 5 * FROM Gat2_WorkStation where DeviceID=3 order by PCNo.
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
			strSql.Append(" FROM Gat2_WorkStation ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderFields);
			return DbHelperMSSQL.Query(strSql.ToString());
		}
	}
}
