/*
 * Reads and writes rows of the Gat2_GrantM table through DbHelperMSSQL, one SQL command per
 * method. Each command is built in a StringBuilder, and values are bound as typed SqlParameter
 * objects wherever the command uses parameters. The Exists overloads test for a key or a name that
 * is already taken. Add inserts a row and returns its new identity, while Update and Delete target
 * one row by AutoID and report whether anything changed. GetModel maps one row into an entity, and
 * the GetList overloads return filtered, top-N or paged results. No state is held between calls,
 * so the methods can be used in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using TordeNia.CardSystem.Function;
using NORLALIX.Entity;

namespace NORLALIX.DAL
{
	/// <summary>
	/// 数据访问类:Gat2_GrantM
	/// </summary>
	public class Gat2_GrantM:NORLALIX.Interface.IGat2_GrantM
	{		
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string grantName,int autoID)
		{
			// Counts rows with this name. When autoID is above zero, that row is excluded, so for
			// row 7 keeping its own name "A" the count ignores row 7 itself. With autoID 0, every
			// row is compared.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_GrantM");
			strSql.Append(" where ");
			strSql.Append(" GrantName = @GrantName  ");
            if (autoID > 0) {
                strSql.Append(" and AutoID!="+autoID);
            }
			// The name is bound as a VarChar(20) parameter and not pasted into the command text.
			SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20)			};
			parameters[0].Value = grantName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int autoID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_GrantM");
			strSql.Append(" where ");
			strSql.Append(" AutoID = @AutoID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.VarChar,20)			};
			parameters[0].Value = autoID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(NORLALIX.Entity.Gat2_GrantM model)
		{
			// The insert and "select @@IDENTITY" run as one batch, so GetSingle reads the identity
			// created by this insert in the same round trip. AutoID is left out of the column
			// list.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_GrantM(");
			strSql.Append("GrantName,Remark,COperID,CDateTime,LMOperID,LMDateTime");
			strSql.Append(") values (");
			strSql.Append("@GrantName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.GrantName;
			parameters[1].Value = model.Remark;
			parameters[2].Value = model.COperID;
			parameters[3].Value = model.CDateTime;
			parameters[4].Value = model.LMOperID;
			parameters[5].Value = model.LMDateTime;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar maps to 0. Any other scalar, such as 42, goes through Convert.ToInt32.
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
        public bool Update(NORLALIX.Entity.Gat2_GrantM model)
		{
			// Every column except AutoID is overwritten from the model, including COperID and
			// CDateTime, so the model must carry their current values or those values are
			// replaced.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_GrantM set ");
			strSql.Append(" GrantName = @GrantName , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" COperID = @COperID , ");
			strSql.Append(" CDateTime = @CDateTime , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime  ");
			strSql.Append(" where AutoID=@AutoID ");
			// Parameters are matched by name, so @AutoID can sit first in the array even though it
			// is used last in the command.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GrantName;
			parameters[2].Value = model.Remark;
			parameters[3].Value = model.COperID;
			parameters[4].Value = model.CDateTime;
			parameters[5].Value = model.LMOperID;
			parameters[6].Value = model.LMDateTime;

			// A row count of zero means no row had this AutoID, and the method returns false
			// without throwing.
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
		public bool Delete(int autoID)
		{
			
			// Removes the row by key and returns true only if the database reports at least one
			// affected row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_GrantM ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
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
		/// 得到一个对象实体
		/// </summary>
        public NORLALIX.Entity.Gat2_GrantM GetModel(int autoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AutoID, GrantName, Remark, COperID, CDateTime, LMOperID, LMDateTime  ");
			strSql.Append("  from Gat2_GrantM ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = autoID;

            NORLALIX.Entity.Gat2_GrantM model = new NORLALIX.Entity.Gat2_GrantM();
			// Only the first row of the first table is read.
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull turns into "" through ToString, so each check leaves the model's default
				// when the column is NULL. For example, a NULL COperID stays unset, while a value
				// of 12 parses to 12.
				if(ds.Tables[0].Rows[0]["AutoID"].ToString()!="")
				{
					model.AutoID=int.Parse(ds.Tables[0].Rows[0]["AutoID"].ToString());
				}
				// Text columns are copied as they are, and a NULL becomes "".
				model.GrantName=ds.Tables[0].Rows[0]["GrantName"].ToString();
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				if(ds.Tables[0].Rows[0]["COperID"].ToString()!="")
				{
					model.COperID=int.Parse(ds.Tables[0].Rows[0]["COperID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CDateTime"].ToString()!="")
				{
					// DateTime.Parse reads the text produced by ToString under the current
					// culture, so both sides of the conversion depend on that culture.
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
				// When no row matches, the method returns null rather than an empty model.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// strWhere is appended verbatim after "where", and a blank or whitespace value returns
			// every row. It must not be null, because Trim is called on it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM Gat2_GrantM ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int top,string strWhere,string orderFields)
		{
			// When top is zero or below, TOP is omitted and all matching rows come back. A top of
			// 5 produces "select  top 5  * ...". orderFields is always appended, so it must name
			// at least one column.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM Gat2_GrantM ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + orderFields);
			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<NORLALIX.Entity.Gat2_GrantM> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
		{
			// Paging is handed to the stored procedure "Pageation", which receives the table name,
			// field list, key column, sort order and condition as strings.
			var parameters = new[]
				{
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
				};
			// A blank condition becomes the always-true " where 2>1 ". This default carries its
			// own where keyword, matching the form in which the procedure receives the condition.
			if (string.IsNullOrWhiteSpace(where))
			{
				where = " where 2>1 ";
			}
			parameters[0].Value = pageSize;
			parameters[1].Value = pageIndex;
			parameters[2].Value = where;
			parameters[3].Value = "Gat2_GrantM";
			parameters[4].Value = "*";
			parameters[5].Value = orderBy;
			parameters[6].Value = "AutoID";
            // The first table of the result holds the page rows, and the first cell of the second
            // table holds the total record count.
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<NORLALIX.Entity.Gat2_GrantM> lstModel = new List<NORLALIX.Entity.Gat2_GrantM>();
			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
					// Entity.From converts the page table into entities. If ds is null, the method
					// returns an empty list and leaves recordCount at the caller's value.
					lstModel = NORLALIX.Entity.Gat2_GrantM.From(ds.Tables[0]);
				}
				recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return lstModel;
		}

		#endregion  BasicMethod
	}
}
