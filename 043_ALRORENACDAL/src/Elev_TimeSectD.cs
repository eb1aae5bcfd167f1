/*
 * Stores and reads Elev_TimeSectD rows through DbHelperMSSQL stored procedures. Each row has a
 * GroupID, a WeekNo and seven Start/End DateTime pairs. Writes copy the entity's fields into a
 * 17-slot parameter array whose order must match the procedure's parameters. Reads rebuild
 * entities from the data rows. Rows can be looked up by AutoID or by the GroupID and WeekNo pair,
 * and can also be listed whole or a page at a time through Pageation. Unlike the other tables
 * here, AutoID is sent as a smallint, which limits the keys that can be passed.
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
	public class Elev_TimeSectD : IElev_TimeSectD {
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists( ) {
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from Elev_TimeSectD");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AC.Entity.Elev_TimeSectD model) {
            int result = 0;
            // The index of each parameter is used below to assign values, so any parameter added
            // or reordered here must be matched in both Add and Update.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@Start7", SqlDbType.DateTime),
					new SqlParameter("@End7", SqlDbType.DateTime)};
			// The generated key comes back in a 2-byte smallint output, so keys above 32767 cannot
			// be returned this way.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.GroupID;
			parameters[2].Value = model.WeekNo;
			parameters[3].Value = model.Start1;
			parameters[4].Value = model.End1;
			parameters[5].Value = model.Start2;
			parameters[6].Value = model.End2;
			parameters[7].Value = model.Start3;
			parameters[8].Value = model.End3;
			parameters[9].Value = model.Start4;
			parameters[10].Value = model.End4;
			parameters[11].Value = model.Start5;
			parameters[12].Value = model.End5;
			parameters[13].Value = model.Start6;
			parameters[14].Value = model.End6;
			parameters[15].Value = model.Start7;
			parameters[16].Value = model.End7;

			DbHelperMSSQL.RunProcedure("Elev_TimeSectD_ADD",parameters,ref result);
			// The output is parsed from its string form; a DBNull output throws a FormatException.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_TimeSectD model) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@Start7", SqlDbType.DateTime),
					new SqlParameter("@End7", SqlDbType.DateTime)};
			// Here AutoID is an input, so the entity must already hold the key of the row to
			// change. All seven time pairs are written, which replaces every slot each time.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GroupID;
			parameters[2].Value = model.WeekNo;
			parameters[3].Value = model.Start1;
			parameters[4].Value = model.End1;
			parameters[5].Value = model.Start2;
			parameters[6].Value = model.End2;
			parameters[7].Value = model.Start3;
			parameters[8].Value = model.End3;
			parameters[9].Value = model.Start4;
			parameters[10].Value = model.End4;
			parameters[11].Value = model.Start5;
			parameters[12].Value = model.End5;
			parameters[13].Value = model.Start6;
			parameters[14].Value = model.End6;
			parameters[15].Value = model.Start7;
			parameters[16].Value = model.End7;

			DbHelperMSSQL.RunProcedure("Elev_TimeSectD_Update", parameters, ref result);
			// A positive result from the helper means success; zero or less gives false.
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
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Elev_TimeSectD_Delete",parameters,ref result);
			if(result > 0){
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_TimeSectD GetModel(int AutoID) {

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
			parameters[0].Value = AutoID;

			using(IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_TimeSectD_GetModel",parameters)){
				// Only the first matching row is turned into an entity; no row gives null.
				if(dataReader.Read()){
					return new ALROREN.AC.Entity.Elev_TimeSectD(dataReader);
				} else {
					return null;
				}
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_TimeSectD GetModel(int GroupID, int WeekNo) {

			// Both values go into tinyint parameters, so they must lie between 0 and 255. A WeekNo
			// of 256, for example, cannot be converted and the call fails.
			SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1)          };
			parameters[0].Value = GroupID;
			parameters[1].Value = WeekNo;

			// This lookup uses a separate procedure keyed by group and week number. If several
			// rows match, only the first is returned.
			using(IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_TimeSectD_GetModelByGroupID",parameters)){
				if(dataReader.Read()){
					return new ALROREN.AC.Entity.Elev_TimeSectD(dataReader);
				} else {
					return null;
				}
			}
		}


		/// <summary>
        /// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_TimeSectD> GetList() {
			SqlParameter[] parameters = new SqlParameter[0];

			IList<ALROREN.AC.Entity.Elev_TimeSectD> lstItems = new List<ALROREN.AC.Entity.Elev_TimeSectD>();
			using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_TimeSectD_GetList", parameters)) {
                while (dataReader.Read())
                {
                    lstItems.Add(new ALROREN.AC.Entity.Elev_TimeSectD(dataReader));
                }
			}
			return lstItems;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<ALROREN.AC.Entity.Elev_TimeSectD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
			// A null or blank Where is replaced by " where 2>1 ", which matches every row, so
			// unfiltered paging still passes a condition.
			if (string.IsNullOrWhiteSpace(Where))
            {
				Where = " where 2>1 ";
			}
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Paging reads the base table and selects every column, keyed by AutoID.
			parameters[3].Value = "Elev_TimeSectD";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_TimeSectD> lstItems = new List<ALROREN.AC.Entity.Elev_TimeSectD>();
			if (dataSet != null)
            {
				if (dataSet.Tables[0] != null)
                {
					lstItems = ALROREN.AC.Entity.Elev_TimeSectD.GetList(dataSet.Tables[0]);
				}
                // RecordCount is set only when a DataSet comes back, and it is read from the first
                // cell of the second table, which Pageation must supply.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
			}
			return lstItems;
		}

		#endregion  BasicMethod
	}
}
