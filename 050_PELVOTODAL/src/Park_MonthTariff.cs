/*
 * Stores monthly rental tariffs in Park_MonthTariff, each with a name, a charge and a car type.
 * Add, Update, Delete, the lookup by id and the full list each go through a dedicated stored
 * procedure. Name lookups and the default tariff use inline SQL, and the paged list uses the
 * shared Pageation procedure. GetCharge and GetTariffName wrap GetModel, costing one round trip
 * each, and fall back to 0 or null for an unknown id. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_MonthTariff
	/// </summary>
	public class Park_MonthTariff:PELVOTO.Interface.IPark_MonthTariff
	{
		/// <summary>
		/// 是否存在同名的其它档次
		/// </summary>
		public bool Exists(string TariffName,int TariffID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@TariffName", SqlDbType.NVarChar,50),
					new SqlParameter("@TariffID", SqlDbType.Int,4)};
			parameters[0].Value = TariffName;
			parameters[1].Value = TariffID;
			// Looks for a different tariff with the same name; the row with TariffID itself is
			// excluded. Example: saving tariff 3 under its current name gives false, while a name
			// already held by tariff 5 gives true.
			return DbHelperMSSQL.Exists("select count(1) from Park_MonthTariff where TariffName=@TariffName and TariffID<>@TariffID", parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_MonthTariff model)
		{
			int rows = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int,4),
					new SqlParameter("@TariffName", SqlDbType.NVarChar,50),
					new SqlParameter("@Charge", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int,4),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CarTypeID", SqlDbType.Int,4)};
			// TariffID is an output parameter: no input value is sent, and the procedure writes
			// the new id into it.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = (object)model.TariffName ?? DBNull.Value;
			parameters[2].Value = model.Charge;
			parameters[3].Value = (object)model.Remark ?? DBNull.Value;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = (object)model.LMOperID ?? DBNull.Value;
			parameters[7].Value = (object)model.LMDateTime ?? DBNull.Value;
			parameters[8].Value = model.CarTypeID;

			// The affected count returned through rows is not used here; the result comes from the
			// output parameter instead.
			DbHelperMSSQL.RunProcedure("Park_MonthTariff_ADD", parameters, out rows);
			// Reads the id after the procedure has run; the procedure must have set it, otherwise
			// the string conversion fails.
			return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_MonthTariff model)
		{
			int rows = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int,4),
					new SqlParameter("@TariffName", SqlDbType.NVarChar,50),
					new SqlParameter("@Charge", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int,4),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CarTypeID", SqlDbType.Int,4)};
			parameters[0].Value = model.TariffID;
			parameters[1].Value = (object)model.TariffName ?? DBNull.Value;
			parameters[2].Value = model.Charge;
			parameters[3].Value = (object)model.Remark ?? DBNull.Value;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.CDateTime;
			parameters[6].Value = (object)model.LMOperID ?? DBNull.Value;
			parameters[7].Value = (object)model.LMDateTime ?? DBNull.Value;
			parameters[8].Value = model.CarTypeID;

			// rows receives the procedure's affected count; true only when at least one tariff was
			// changed.
			DbHelperMSSQL.RunProcedure("Park_MonthTariff_Update", parameters, out rows);
			return rows > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TariffID)
		{
			int rows = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int,4)};
			parameters[0].Value = TariffID;

			// False when the procedure reports zero affected rows.
			DbHelperMSSQL.RunProcedure("Park_MonthTariff_Delete", parameters, out rows);
			return rows > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_MonthTariff GetModel(int TariffID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@TariffID", SqlDbType.Int,4)};
			parameters[0].Value = TariffID;

			// Only the first row of the procedure's reader is mapped; null when the id is unknown.
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_MonthTariff_GetModel", parameters))
			{
				if (dr.Read())
				{
					return new PELVOTO.Entity.Park_MonthTariff(dr);
				}
				return null;
			}
		}

		/// <summary>
		/// 按档次名称得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_MonthTariff GetModel(string tariffName)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@TariffName", SqlDbType.NVarChar,50)};
			parameters[0].Value = tariffName;

			// top 1 with no order by: among tariffs sharing a name, which one is returned is not
			// fixed.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader("select top 1 * from Park_MonthTariff where TariffName=@TariffName", parameters))
			{
				if (dr.Read())
				{
					return new PELVOTO.Entity.Park_MonthTariff(dr);
				}
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_MonthTariff> GetList()
		{
			// The list procedure takes no arguments, so an empty parameter array is passed.
			SqlParameter[] parameters = { };
			IList<PELVOTO.Entity.Park_MonthTariff> m_entitys = new List<PELVOTO.Entity.Park_MonthTariff>();
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_MonthTariff_GetList", parameters))
			{
				while (dr.Read())
				{
					m_entitys.Add(new PELVOTO.Entity.Park_MonthTariff(dr));
				}
			}
			return m_entitys;
		}

		/// <summary>
		/// 默认月租档次:默认收费车型的档次
		/// </summary>
		public int GetDefaultMonthTariffId()
		{
			// Joins to Park_CarType and takes a tariff whose car type has DefaultCharge=1; with
			// several such tariffs and no order by, which one comes back is not fixed. Returns 0
			// when none exists.
			object tariffId = DbHelperMSSQL.GetSingle("select top 1 a.TariffID from Park_MonthTariff a, Park_CarType b where a.CarTypeID=b.CarTypeID and b.DefaultCharge=1");
			return tariffId == null ? 0 : Convert.ToInt32(tariffId);
		}

		/// <summary>
		/// 月租金额
		/// </summary>
		public int GetCharge(int monthTariffId)
		{
			// Loads the whole tariff to read one field; 0 for an unknown id.
			PELVOTO.Entity.Park_MonthTariff model = GetModel(monthTariffId);
			return model == null ? 0 : model.Charge;
		}

		/// <summary>
		/// 月租档次名称
		/// </summary>
		public string GetTariffName(int monthTariffId)
		{
			PELVOTO.Entity.Park_MonthTariff model = GetModel(monthTariffId);
			return model == null ? null : model.TariffName;
		}

		/// <summary>
		/// 分页实现方法,输入参数为页大小，页索引，返回数据表和记录总数
		/// </summary>
		public IList<PELVOTO.Entity.Park_MonthTariff> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)};

			// An empty filter becomes an always-true where clause for the procedure.
			if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }

			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Park_MonthTariff";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "TariffID";
			// Page rows arrive in Tables[0] and the total count in the first cell of Tables[1];
			// both are read only when a DataSet comes back.
			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

			IList<PELVOTO.Entity.Park_MonthTariff> m_entitys = new List<PELVOTO.Entity.Park_MonthTariff>();
			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
					// The entity's static GetList maps the whole page table in one call.
					m_entitys = PELVOTO.Entity.Park_MonthTariff.GetList(ds.Tables[0]);
				}
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return m_entitys;
		}

		/// <summary>
		/// 是否已有该档次名称
		/// </summary>
		public bool GetTariffCount(string tariffName)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@TariffName", SqlDbType.NVarChar,50)};
			parameters[0].Value = tariffName;
			// Returns a bool: true when any tariff, including the one being edited, already has
			// this name; unlike Exists, no id is excluded.
			return DbHelperMSSQL.Exists("select count(1) from Park_MonthTariff where TariffName=@TariffName", parameters);
		}
	}
}
