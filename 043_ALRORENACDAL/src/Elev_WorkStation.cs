/*
 * Reads and writes rows of the Elev_WorkStation table for the IElev_WorkStation interface, keyed
 * by WorkStationNo. It follows the same pattern as the card data class: an inline count query for
 * Exists, table-named stored procedures through DbHelperMSSQL for adding, updating, deleting and
 * listing, and the shared Pageation procedure for paging. No state is kept between calls.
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
	/// 数据访问类:Elev_WorkStation
	/// </summary>
	public class Elev_WorkStation:IElev_WorkStation {

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string WorkStationNo) {
			// WorkStationNo is passed as a parameter, so the count query text never changes with
			// the input.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from Elev_WorkStation");
			strSql.Append(" where ");
			strSql.Append(" WorkStationNo = @WorkStationNo  ");
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = WorkStationNo;

			return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(ALROREN.AC.Entity.Elev_WorkStation model) {
			// Add ignores the row count written into RtnRowCount and returns nothing, so success
			// is not reported to the caller.
			int RtnRowCount = 0;
			// Assignments below go by index, so this array order must match them; COMIP is
			// declared up to 30 characters and Remark up to 50, wider than the 20 used for the
			// station and PC numbers.
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@COMPortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@COMNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.WorkStationNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.PCNo;
			parameters[3].Value = model.COMIP;
			parameters[4].Value = model.COMPortNo;
			parameters[5].Value = model.COMNo;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.COperID;
			parameters[8].Value = model.CDateTime;
			parameters[9].Value = model.LMOperID;
			parameters[10].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_WorkStation_ADD", parameters, ref RtnRowCount);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_WorkStation model) {
			// The result depends only on the count the procedure reports: an unmatched
			// WorkStationNo leaves it at 0 and gives false.
			int RtnRowCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@PCNo", SqlDbType.VarChar,20),
					new SqlParameter("@COMIP", SqlDbType.VarChar,30),
					new SqlParameter("@COMPortNo", SqlDbType.SmallInt,2),
					new SqlParameter("@COMNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.WorkStationNo;
			parameters[1].Value = model.DeviceID;
			parameters[2].Value = model.PCNo;
			parameters[3].Value = model.COMIP;
			parameters[4].Value = model.COMPortNo;
			parameters[5].Value = model.COMNo;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.COperID;
			parameters[8].Value = model.CDateTime;
			parameters[9].Value = model.LMOperID;
			parameters[10].Value = model.LMDateTime;

			DbHelperMSSQL.RunProcedure("Elev_WorkStation_Update", parameters, ref RtnRowCount);
			if(RtnRowCount > 0) {
				return true;
			}else {
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string WorkStationNo) {
			// Delete returns true only if at least one row was reported affected, so a missing
			// WorkStationNo gives false.
			int RtnRowCount = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = WorkStationNo;

			DbHelperMSSQL.RunProcedure("Elev_WorkStation_Delete", parameters, ref RtnRowCount);
			if(RtnRowCount > 0) {
				return true;
			}else {
				return false;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_WorkStation GetModel(string WorkStationNo) {

			SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = WorkStationNo;

			// The using block closes the reader whether a row is found or not.
			System.Data.IDataReader ds = DbHelperMSSQL.RunProcedure("Elev_WorkStation_GetModel", parameters);
			using(ds) {
				// Only the first row is used, and an empty result leads to null.
				if(ds.Read()) {
					return new ALROREN.AC.Entity.Elev_WorkStation(ds);
				}
			}
			return null;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_WorkStation> GetList() {
			// No parameters are needed, and an empty table yields an empty list rather than null.
			SqlParameter[] parameters = { };
			IList<ALROREN.AC.Entity.Elev_WorkStation> list = new List<ALROREN.AC.Entity.Elev_WorkStation>();
			System.Data.IDataReader ds = DbHelperMSSQL.RunProcedure("Elev_WorkStation_GetList", parameters);
			using(ds) {
				while(ds.Read()) {
					list.Add(new ALROREN.AC.Entity.Elev_WorkStation(ds));
				}
			}
			return list;

		}
		/// <summary>
		/// 获得数据列表
		/// PageSize=每页多少条数据 PageIndex=当前第几页 Where=查询条件 OrderBy=排序字段 RecordCount=数据表总共多少条数据
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_WorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {

			// Blank or null input becomes " where 2>1 ", which matches every row; any supplied
			// condition must include its own "where".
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
			// The table, all columns and the WorkStationNo key are fixed; the caller controls only
			// paging, filter and order.
			parameters[3].Value = "Elev_WorkStation";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "WorkStationNo";

			// Table 0 of the returned set holds the page's rows and table 1 holds the total count.
			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
			IList<ALROREN.AC.Entity.Elev_WorkStation> list;
			if(ds != null) {
				if(ds.Tables[0] != null) {
					list = ALROREN.AC.Entity.Elev_WorkStation.GetList(ds.Tables[0]);
				} else {
					list = new List<ALROREN.AC.Entity.Elev_WorkStation>();
				}
				// The count cell is converted through its text, e.g. 12 gives "12" and RecordCount
				// 12; a null ds leaves RecordCount unchanged.
				RecordCount = System.Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			} else {
				list = new List<ALROREN.AC.Entity.Elev_WorkStation>();
			}
			return list;
		}

		#endregion  BasicMethod
	}
}
