/*
 * Reads and writes Park_ExchangeSet rows through DbHelperMSSQL. Every method fills a SqlParameter
 * array and hands it to a named stored procedure; Exists is the exception and sends an inline
 * count query. Rows come back as PELVOTO.Entity.Park_ExchangeSet objects, built either from a live
 * data reader or, for paging, from a DataTable. The class holds no state, so its methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Interface;
using PELVOTO.Entity;

using TordeNia.CardSystem.Function;


namespace PELVOTO.DAL
{
	/// <summary>
	/// 交班设置表
	/// </summary>
	public class Park_ExchangeSet : IPark_ExchangeSet
	{

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string ExchangeID)
		{
			// The query is built inline, and whatever DbHelperMSSQL.Exists returns for it is
			// passed straight back to the caller.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Park_ExchangeSet");
			strSql.Append(" where ");
			strSql.Append(" ExchangeID = @ExchangeID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@ExchangeID", SqlDbType.VarChar,20)			};
			parameters[0].Value = ExchangeID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_ExchangeSet model)
		{
			int Id = 0;
			// Values are assigned by array index below, so the order of these eight parameters
			// must stay matched to the assignments that follow.
			SqlParameter[] parameters = {
					new SqlParameter("@ExchangeID", SqlDbType.VarChar,20),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ExchangeName", SqlDbType.VarChar,100),
					new SqlParameter("@FromTime", SqlDbType.DateTime),
					new SqlParameter("@ToTime", SqlDbType.DateTime),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.ExchangeID;
			parameters[1].Value = model.LMOperID;
			parameters[2].Value = model.LMDateTime;
			parameters[3].Value = model.ExchangeName;
			parameters[4].Value = model.FromTime;
			parameters[5].Value = model.ToTime;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;

			DbHelperMSSQL.RunProcedure("Park_ExchangeSet_ADD", parameters, ref Id);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_ExchangeSet model)
		{
			int Id = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ExchangeID", SqlDbType.VarChar,20),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@ExchangeName", SqlDbType.VarChar,100),
					new SqlParameter("@FromTime", SqlDbType.DateTime),
					new SqlParameter("@ToTime", SqlDbType.DateTime),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.ExchangeID;
			parameters[1].Value = model.LMOperID;
			parameters[2].Value = model.LMDateTime;
			parameters[3].Value = model.ExchangeName;
			parameters[4].Value = model.FromTime;
			parameters[5].Value = model.ToTime;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;

			// Id starts at 0, and success is reported only when the procedure leaves a positive
			// value in it. If Id comes back as 1, the result is true; if it stays 0, the result is
			// false.
			DbHelperMSSQL.RunProcedure("Park_ExchangeSet_Update", parameters, ref Id);
			if (Id > 0)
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
		public bool Delete(string ExchangeID)
		{
			int Id = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@ExchangeID", SqlDbType.VarChar,20)			};
			parameters[0].Value = ExchangeID;

			// Like Update, a positive Id means the delete succeeded; any value of zero or below
			// returns false.
			DbHelperMSSQL.RunProcedure("Park_ExchangeSet_Delete", parameters, ref Id);
			if (Id > 0)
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
		public PELVOTO.Entity.Park_ExchangeSet GetModel(string ExchangeID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@ExchangeID", SqlDbType.VarChar,20)			};
			parameters[0].Value = ExchangeID;

			// Only the first row is mapped. The using block disposes the reader even when the
			// method returns from inside it.
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_ExchangeSet_GetModel", parameters))
			{
				if(dr.Read())
				{
					return new PELVOTO.Entity.Park_ExchangeSet(dr);
				}
			}

			// This null is returned when the procedure yields no row for the given ExchangeID.
			return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_ExchangeSet> GetList()
		{
			// The procedure takes no arguments, so an empty array is passed.
			SqlParameter[] parameters = { };
			IList<PELVOTO.Entity.Park_ExchangeSet> result = new List<PELVOTO.Entity.Park_ExchangeSet>();
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_ExchangeSet_GetList", parameters))
			{
				while (dr.Read())
				{
					// The entity constructor reads the reader's current row, so it must run inside
					// this loop after Read returns true.
					result.Add(new PELVOTO.Entity.Park_ExchangeSet(dr));
				}
			}
			return result;
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_ExchangeSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			// A null or blank filter becomes an always-true condition, so every row matches. The
			// default carries its own where keyword, which means a caller's filter is expected to
			// carry it too.
			if (string.IsNullOrWhiteSpace(Where))
			{
				Where = " where 2>1 ";
			}
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
			// The table, the column list (*) and the key column are fixed here. Only the page
			// size, page index, filter and ordering come from the caller.
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Park_ExchangeSet";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "ExchangeID";


			// The result is expected to hold two tables: the page rows first, then the total
			// count.
			DataSet dss = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

			IList<PELVOTO.Entity.Park_ExchangeSet> result = new List<PELVOTO.Entity.Park_ExchangeSet>();
			if (dss != null)
			{
				if (dss.Tables[0] != null)
				{
					result=PELVOTO.Entity.Park_ExchangeSet.GetList(dss.Tables[0]);
				}
				// RecordCount comes from the first cell of the second table; for example, a cell
				// holding 37 sets it to 37. If dss is null, RecordCount keeps the caller's value
				// and the returned list stays empty.
				RecordCount= Convert.ToInt32(dss.Tables[1].Rows[0][0].ToString());
			}

			return result;
		}
		

		#endregion  BasicMethod
	}
}
