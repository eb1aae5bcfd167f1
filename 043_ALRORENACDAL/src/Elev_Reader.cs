/*
 * Reads and writes Elev_Reader rows, such as controller number, reader number, floor number and
 * remark, through stored procedures run by DbHelperMSSQL. Writes fill typed parameters from an
 * entity and report the outcome through an output key or the helper's ref result. Reads build
 * entities from each data row, either one row, all rows, or a page from the shared Pageation
 * procedure. The class holds no fields, so every call is independent.
 */
namespace ALROREN.AC.DAL {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;
	using ALROREN.AC.Interface;
	using ALROREN.AC.Entity;
	using TordeNia.CardSystem.Function;
	public class Elev_Reader : IElev_Reader {
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists( ) {
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from Elev_Reader");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			// The parameter is always 0, so the check only reports whether a row keyed 0 is
			// present.
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AC.Entity.Elev_Reader model) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			// The key comes back through this output parameter, which is why model.AutoID is
			// ignored on insert but used by Update.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.ReaderNo;
			parameters[3].Value = model.FloorNo;
			parameters[4].Value = model.Remark;

			DbHelperMSSQL.RunProcedure("Elev_Reader_ADD", parameters, ref result);
			// The new key is parsed from its string form, so a DBNull output makes Convert.ToInt32
			// throw.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_Reader model) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.ReaderNo;
			parameters[3].Value = model.FloorNo;
			parameters[4].Value = model.Remark;

			DbHelperMSSQL.RunProcedure("Elev_Reader_Update",parameters,ref result);
			// True only for a positive count from the helper; a row that was not found normally
			// gives false, not an exception.
			if(result > 0){
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Elev_Reader_Delete",parameters,ref result);
			if(result > 0){
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_Reader GetModel(int AutoID) {

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			using(IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_Reader_GetModel",parameters)){
				// A missing key gives null, so callers must check the result before using it.
				if(dataReader.Read()){
					return new ALROREN.AC.Entity.Elev_Reader(dataReader);
				} else {
					return null;
				}
			}
		}


		/// <summary>
        /// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_Reader> GetList() {
			SqlParameter[] parameters = new SqlParameter[0];

			IList<ALROREN.AC.Entity.Elev_Reader> lstItems = new List<ALROREN.AC.Entity.Elev_Reader>();
			using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_Reader_GetList", parameters)) {
                while (dataReader.Read())
                {
                    lstItems.Add(new ALROREN.AC.Entity.Elev_Reader(dataReader));
                }
			}
			return lstItems;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_Reader> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
			// A blank filter becomes the always-true " where 2>1 ", so the procedure gets a
			// non-empty condition; any other text is passed through unchanged.
			if (string.IsNullOrWhiteSpace(Where))
            {
				Where = " where 2>1 ";
			}
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Unlike the grant pages, these pages read the base table, with AutoID passed as the
			// key column.
			parameters[3].Value = "Elev_Reader";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_Reader> lstItems = new List<ALROREN.AC.Entity.Elev_Reader>();
			if (dataSet != null)
            {
				if (dataSet.Tables[0] != null)
                {
					lstItems = ALROREN.AC.Entity.Elev_Reader.GetList(dataSet.Tables[0]);
				}
                // The count cell is converted through its string form, so a missing second table
                // or an empty first row throws instead of giving 0.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
			}
			return lstItems;
		}

		#endregion  BasicMethod
	}
}
