/*
 * Maps rows of the Elev_GrantD data to entity objects and back through the DbHelperMSSQL helper.
 * Each write builds a fixed array of typed SqlParameter objects in the order the stored procedure
 * expects, then reads the outcome from that array or from the helper's ref result. Single-row and
 * list reads turn each IDataReader row into an entity through its reader constructor. The paged
 * read goes through the shared Pageation procedure, reading from the VW_Elev_GrantD view. No state
 * is kept between calls, so the methods can be called in any order.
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
	public class Elev_GrantD : IElev_GrantD {
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists( ) {
			StringBuilder strSql = new StringBuilder();
			// The statement is plain parameterised SQL run directly, not a stored procedure like
			// the other methods.
			strSql.Append("select count(1) from Elev_GrantD");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			// The key is fixed at 0, so the result depends only on whether a row with AutoID 0
			// exists, whatever the caller has in mind.
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AC.Entity.Elev_GrantD model) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GrantFloors", SqlDbType.VarChar,255),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@GrantFloors2", SqlDbType.VarChar,512)};
			// AutoID is marked as output and given no value, so the key that Elev_GrantD_ADD
			// produces comes back in this parameter after the call.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.GrantID;
			parameters[2].Value = model.ControllerNo;
			parameters[3].Value = model.TimeGroupID;
			parameters[4].Value = model.GrantFloors;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;
			parameters[9].Value = model.GrantFloors2;

			// The ref result filled in here is not used; the new key is read from the output
			// parameter instead.
			DbHelperMSSQL.RunProcedure("Elev_GrantD_ADD",parameters,ref result);
			// If the procedure leaves the output as DBNull, ToString yields an empty string and
			// Convert.ToInt32 throws a FormatException instead of returning 0.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_GrantD model) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GrantID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@TimeGroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GrantFloors", SqlDbType.VarChar,255),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@GrantFloors2", SqlDbType.VarChar,512)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.GrantID;
			parameters[2].Value = model.ControllerNo;
			parameters[3].Value = model.TimeGroupID;
			parameters[4].Value = model.GrantFloors;
			parameters[5].Value = model.COperID;
			parameters[6].Value = model.CDateTime;
			parameters[7].Value = model.LMOperID;
			parameters[8].Value = model.LMDateTime;
			parameters[9].Value = model.GrantFloors2;

			DbHelperMSSQL.RunProcedure("Elev_GrantD_Update", parameters, ref result);
			// Success depends only on the number the helper writes into result: 1 or more gives
			// true, while 0 or a negative value gives false.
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

			// As in Update, the method returns true only when result comes back positive, so
			// deleting a missing AutoID gives false if the procedure reports zero.
			DbHelperMSSQL.RunProcedure("Elev_GrantD_Delete",parameters,ref result);
			if(result > 0){
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AC.Entity.Elev_GrantD GetModel(int AutoID) {

			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			parameters[0].Value = AutoID;

			using(IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_GrantD_GetModel",parameters)){
				// Only the first row is read even if more come back, and the using block disposes
				// the reader on both the return and the null path.
				if(dataReader.Read()){
					return new ALROREN.AC.Entity.Elev_GrantD(dataReader);
				} else {
					return null;
				}
			}
		}


		/// <summary>
        /// 获得数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_GrantD> GetList() {
			SqlParameter[] parameters = new SqlParameter[0];

			IList<ALROREN.AC.Entity.Elev_GrantD> lstItems = new List<ALROREN.AC.Entity.Elev_GrantD>();
			// The list starts empty and is filled one entity per row, so an empty result gives an
			// empty list, never null.
			using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_GrantD_GetList", parameters)) {
                while (dataReader.Read())
                {
                    lstItems.Add(new ALROREN.AC.Entity.Elev_GrantD(dataReader));
                }
			}
			return lstItems;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<ALROREN.AC.Entity.Elev_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
			// An empty or whitespace filter is replaced with an always-true condition, so
			// Pageation always receives a usable WHERE clause. For example, a null Where becomes "
			// where 2>1 ".
			if (string.IsNullOrWhiteSpace(Where))
            {
				Where = " where 2>1 ";
			}
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Rows are paged from the view rather than the table, so the columns selected with "*"
			// are those of VW_Elev_GrantD.
			parameters[3].Value = "VW_Elev_GrantD";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_GrantD> lstItems = new List<ALROREN.AC.Entity.Elev_GrantD>();
			if (dataSet != null)
            {
				if (dataSet.Tables[0] != null)
                {
					lstItems = ALROREN.AC.Entity.Elev_GrantD.GetList(dataSet.Tables[0]);
				}
                // The total count is taken from the first cell of the second result table, so
                // Pageation must return two result sets. If there is no DataSet, RecordCount keeps
                // the caller's value and the list stays empty.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
			}
			return lstItems;
		}

		#endregion  BasicMethod
	}
}
