/*
 * Reads and writes rows of the Elev_CardInfo table on SQL Server for the IElev_CardInfo interface,
 * keyed by CardNo. Exists runs one inline parameterized count query. Add, Update, Delete, GetModel
 * and the unpaged GetList each call a stored procedure named after the table through
 * DbHelperMSSQL, while the paged GetList calls the shared Pageation procedure. The class holds no
 * fields, so each call builds its own parameters and calls do not depend on one another.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Interface;
using ALROREN.AC.Entity;
namespace ALROREN.AC.DAL {
	/// <summary>
	/// 数据访问类:Elev_CardInfo
	/// </summary>
	public class Elev_CardInfo:IElev_CardInfo {

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string CardNo) {
			// The card number is sent as the @CardNo parameter rather than joined into the text,
			// so the query string stays fixed and only the value changes.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from Elev_CardInfo");
			strSql.Append(" where ");
			strSql.Append(" CardNo = @CardNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;

			return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(ALROREN.AC.Entity.Elev_CardInfo model) {
			// RtnRowCount receives the affected-row count from RunProcedure, but Add discards it
			// and returns nothing, so a caller cannot learn from this method whether a row was
			// inserted.
			int RtnRowCount = 0;
			// The values are set by array index below, so the order of this array and of the
			// assignments must stay in step, while the procedure binds them by their @ names.
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@DefGroup", SqlDbType.Bit,1),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@HolidayLevel", SqlDbType.SmallInt,2),
					new SqlParameter("@GrantID1", SqlDbType.Int,4),
					new SqlParameter("@GrantID2", SqlDbType.Int,4),
					new SqlParameter("@GrantID3", SqlDbType.Int,4),
					new SqlParameter("@GrantID4", SqlDbType.Int,4),
					new SqlParameter("@GrantID5", SqlDbType.Int,4),
					new SqlParameter("@GrantID6", SqlDbType.Int,4),
					new SqlParameter("@GrantID7", SqlDbType.Int,4),
					new SqlParameter("@GrantID8", SqlDbType.Int,4),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.CardNo;
			parameters[1].Value = model.CardTypeID;
			parameters[2].Value = model.CardStatus;
			parameters[3].Value = model.DefGroup;
			parameters[4].Value = model.StartDate;
			parameters[5].Value = model.ExpiryDate;
			parameters[6].Value = model.HolidayLevel;
			parameters[7].Value = model.GrantID1;
			parameters[8].Value = model.GrantID2;
			parameters[9].Value = model.GrantID3;
			parameters[10].Value = model.GrantID4;
			parameters[11].Value = model.GrantID5;
			parameters[12].Value = model.GrantID6;
			parameters[13].Value = model.GrantID7;
			parameters[14].Value = model.GrantID8;
			parameters[15].Value = model.IssueDateTime;
			parameters[16].Value = model.LMOperID;
			parameters[17].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_CardInfo_ADD", parameters, ref RtnRowCount);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_CardInfo model) {
			// Update reports success only through RtnRowCount: if no row matches model.CardNo the
			// count stays 0 and the method returns false.
			int RtnRowCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@CardTypeID", SqlDbType.SmallInt,2),
					new SqlParameter("@CardStatus", SqlDbType.SmallInt,2),
					new SqlParameter("@DefGroup", SqlDbType.Bit,1),
					new SqlParameter("@StartDate", SqlDbType.DateTime),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@HolidayLevel", SqlDbType.SmallInt,2),
					new SqlParameter("@GrantID1", SqlDbType.Int,4),
					new SqlParameter("@GrantID2", SqlDbType.Int,4),
					new SqlParameter("@GrantID3", SqlDbType.Int,4),
					new SqlParameter("@GrantID4", SqlDbType.Int,4),
					new SqlParameter("@GrantID5", SqlDbType.Int,4),
					new SqlParameter("@GrantID6", SqlDbType.Int,4),
					new SqlParameter("@GrantID7", SqlDbType.Int,4),
					new SqlParameter("@GrantID8", SqlDbType.Int,4),
					new SqlParameter("@IssueDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.CardNo;
			parameters[1].Value = model.CardTypeID;
			parameters[2].Value = model.CardStatus;
			parameters[3].Value = model.DefGroup;
			parameters[4].Value = model.StartDate;
			parameters[5].Value = model.ExpiryDate;
			parameters[6].Value = model.HolidayLevel;
			parameters[7].Value = model.GrantID1;
			parameters[8].Value = model.GrantID2;
			parameters[9].Value = model.GrantID3;
			parameters[10].Value = model.GrantID4;
			parameters[11].Value = model.GrantID5;
			parameters[12].Value = model.GrantID6;
			parameters[13].Value = model.GrantID7;
			parameters[14].Value = model.GrantID8;
			parameters[15].Value = model.IssueDateTime;
			parameters[16].Value = model.LMOperID;
			parameters[17].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_CardInfo_Update", parameters, ref RtnRowCount);
			if(RtnRowCount > 0) {
				return true;
			}else {
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string CardNo) {
			// As in Update, true comes back only when the procedure reports at least one affected
			// row, so deleting a CardNo that is not stored yields false.
			int RtnRowCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;

			DbHelperMSSQL.RunProcedure("Elev_CardInfo_Delete", parameters, ref RtnRowCount);
			if(RtnRowCount > 0) {
				return true;
			}else {
				return false;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_CardInfo GetModel(string CardNo) {

			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = CardNo;

			// The using block disposes the reader on every path, including the early return from
			// inside it.
			System.Data.IDataReader ds = DbHelperMSSQL.RunProcedure("Elev_CardInfo_GetModel", parameters);
			using(ds) {
				// Only the first row is turned into an entity; any further rows are ignored, and
				// an empty result falls through to return null.
				if(ds.Read()) {
					return new ALROREN.AC.Entity.Elev_CardInfo(ds);
				}
			}
			return null;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_CardInfo> GetList() {
			// The procedure takes no parameters, so an empty array is passed; the list starts
			// empty and is returned empty when no rows come back.
			SqlParameter[] parameters = { };
			IList<ALROREN.AC.Entity.Elev_CardInfo> list = new List<ALROREN.AC.Entity.Elev_CardInfo>();
			System.Data.IDataReader ds = DbHelperMSSQL.RunProcedure("Elev_CardInfo_GetList", parameters);
			using(ds) {
				while(ds.Read()) {
					list.Add(new ALROREN.AC.Entity.Elev_CardInfo(ds));
				}
			}
			return list;

		}
		/// <summary>
		/// 获得数据列表
		/// PageSize=每页多少条数据 PageIndex=当前第几页 Where=查询条件 OrderBy=排序字段 RecordCount=数据表总共多少条数据
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {

			// A null or blank filter is replaced by the always-true " where 2>1 ", so the whole
			// table is paged; a caller's Where must likewise carry its own "where" keyword.
			if(string.IsNullOrWhiteSpace(Where)) {
				Where = " where 2>1 ";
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
			// Table, column list and key column are fixed here; only page size, page index,
			// condition and sort order come from the caller.
			parameters[3].Value = "Elev_CardInfo";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "CardNo";

			// The result is read as two tables: the page's rows in table 0 and the total record
			// count in the first cell of table 1.
			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
			IList<ALROREN.AC.Entity.Elev_CardInfo> list;
			if(ds != null) {
				if(ds.Tables[0] != null) {
					list = ALROREN.AC.Entity.Elev_CardInfo.GetList(ds.Tables[0]);
				} else {
					list = new List<ALROREN.AC.Entity.Elev_CardInfo>();
				}
				// The total is read as text and parsed, e.g. a cell holding 57 gives "57" and then
				// RecordCount 57; when ds is null this is skipped and RecordCount keeps the value
				// the caller passed in.
				RecordCount = System.Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			} else {
				list = new List<ALROREN.AC.Entity.Elev_CardInfo>();
			}
			return list;
		}

		#endregion  BasicMethod
	}
}
