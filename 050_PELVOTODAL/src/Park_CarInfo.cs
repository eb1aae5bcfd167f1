/*
 * Reads and writes car registrations in Park_CarInfo. Every method builds typed SqlParameters and
 * hands one statement or stored procedure to DbHelperMSSQL, and the class holds no state, so calls
 * can come in any order. Single rows and full lists are built by passing an open IDataReader to
 * the Park_CarInfo entity constructor. The paged list instead goes through the shared Pageation
 * procedure against the VW_Park_CarInfo view and is mapped by that view entity's static GetList.
 * Null reference fields are written as database NULL.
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
	/// 数据访问类:Park_CarInfo
	/// </summary>
	public class Park_CarInfo:PELVOTO.Interface.IPark_CarInfo
	{
		/// <summary>
		/// 是否存在该车牌的其它车辆
		/// </summary>
		public bool Exists(string LicensePlateNo, string LicensePlateNo2, int CarID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@LicensePlateNo", SqlDbType.NVarChar,20),
					new SqlParameter("@LicensePlateNo2", SqlDbType.NVarChar,20),
					new SqlParameter("@CarID", SqlDbType.Int,4)};
			// Nulls are sent as empty strings; with an empty second plate the SQL guard
			// @LicensePlateNo2<>'' is false, so only the main plate is compared.
			parameters[0].Value = LicensePlateNo ?? "";
			parameters[1].Value = LicensePlateNo2 ?? "";
			parameters[2].Value = CarID;
			// Matches another row whose main plate equals the given main plate, or whose second
			// plate equals the given non-empty second plate, and excludes CarID itself. Example:
			// saving car 5 with plate X while car 7 already has X gives true; if only car 5 holds
			// X it gives false.
			return DbHelperMSSQL.Exists("select count(1) from Park_CarInfo where (LicensePlateNo=@LicensePlateNo or (@LicensePlateNo2<>'' and LicensePlateNo2=@LicensePlateNo2)) and CarID<>@CarID", parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.Park_CarInfo model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CarID", SqlDbType.Int,4),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.NVarChar,20),
					new SqlParameter("@LicensePlateNo2", SqlDbType.NVarChar,20),
					new SqlParameter("@CarType", SqlDbType.SmallInt,2),
					new SqlParameter("@BrandID", SqlDbType.SmallInt,2),
					new SqlParameter("@ColorID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@Description", SqlDbType.NVarChar,200),
					new SqlParameter("@Photo", SqlDbType.Image),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CarDot", SqlDbType.VarChar,50)};
			parameters[0].Value = 0;
			parameters[1].Value = (object)model.CardNo ?? DBNull.Value;
			parameters[2].Value = (object)model.LicensePlateNo ?? DBNull.Value;
			parameters[3].Value = (object)model.LicensePlateNo2 ?? DBNull.Value;
			parameters[4].Value = model.CarType;
			parameters[5].Value = model.BrandID;
			parameters[6].Value = model.ColorID;
			parameters[7].Value = model.GroupID;
			parameters[8].Value = (object)model.Description ?? DBNull.Value;
			// Photo goes as an image parameter; a null photo leaves the column NULL.
			parameters[9].Value = (object)model.Photo ?? DBNull.Value;
			parameters[10].Value = model.COperID;
			parameters[11].Value = (object)model.CDateTime ?? DBNull.Value;
			parameters[12].Value = model.LMOperID;
			parameters[13].Value = (object)model.LMDateTime ?? DBNull.Value;
			parameters[14].Value = (object)model.CarDot ?? DBNull.Value;

			// The insert and SCOPE_IDENTITY run in one batch, so the value read back is the CarID
			// the table just assigned to this row, not one from another session.
			object newId = DbHelperMSSQL.GetSingle("insert into Park_CarInfo(CardNo,LicensePlateNo,LicensePlateNo2,CarType,BrandID,ColorID,GroupID,Description,Photo,COperID,CDateTime,LMOperID,LMDateTime,CarDot) values(@CardNo,@LicensePlateNo,@LicensePlateNo2,@CarType,@BrandID,@ColorID,@GroupID,@Description,@Photo,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CarDot);select SCOPE_IDENTITY()", parameters);
			// 0 means no id came back from the batch.
			return newId == null ? 0 : Convert.ToInt32(newId);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_CarInfo model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CarID", SqlDbType.Int,4),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.NVarChar,20),
					new SqlParameter("@LicensePlateNo2", SqlDbType.NVarChar,20),
					new SqlParameter("@CarType", SqlDbType.SmallInt,2),
					new SqlParameter("@BrandID", SqlDbType.SmallInt,2),
					new SqlParameter("@ColorID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@Description", SqlDbType.NVarChar,200),
					new SqlParameter("@Photo", SqlDbType.Image),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CarDot", SqlDbType.VarChar,50)};
			// CarID selects the row to overwrite. Every other column is replaced, including the
			// creation operator and time, so the model must carry the values read earlier.
			parameters[0].Value = model.CarID;
			parameters[1].Value = (object)model.CardNo ?? DBNull.Value;
			parameters[2].Value = (object)model.LicensePlateNo ?? DBNull.Value;
			parameters[3].Value = (object)model.LicensePlateNo2 ?? DBNull.Value;
			parameters[4].Value = model.CarType;
			parameters[5].Value = model.BrandID;
			parameters[6].Value = model.ColorID;
			parameters[7].Value = model.GroupID;
			parameters[8].Value = (object)model.Description ?? DBNull.Value;
			parameters[9].Value = (object)model.Photo ?? DBNull.Value;
			parameters[10].Value = model.COperID;
			parameters[11].Value = (object)model.CDateTime ?? DBNull.Value;
			parameters[12].Value = model.LMOperID;
			parameters[13].Value = (object)model.LMDateTime ?? DBNull.Value;
			parameters[14].Value = (object)model.CarDot ?? DBNull.Value;

			// True only when a row with this CarID existed and was updated.
			return DbHelperMSSQL.ExecuteSql("update Park_CarInfo set CardNo=@CardNo,LicensePlateNo=@LicensePlateNo,LicensePlateNo2=@LicensePlateNo2,CarType=@CarType,BrandID=@BrandID,ColorID=@ColorID,GroupID=@GroupID,Description=@Description,Photo=@Photo,COperID=@COperID,CDateTime=@CDateTime,LMOperID=@LMOperID,LMDateTime=@LMDateTime,CarDot=@CarDot where CarID=@CarID", parameters) > 0;
		}

		/// <summary>
		/// 按车牌更新卡号
		/// </summary>
		public bool UpdateCardNoByLicensePlateNo(string CardNo, string LicensePlateNo)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.NVarChar,20)};
			parameters[0].Value = CardNo;
			parameters[1].Value = LicensePlateNo;
			// Matches the main plate only, so a car known only by LicensePlateNo2 is left
			// unchanged; every row with that plate gets the card number.
			return DbHelperMSSQL.ExecuteSql("update Park_CarInfo set CardNo=@CardNo where LicensePlateNo=@LicensePlateNo", parameters) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CarID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CarID", SqlDbType.Int,4)};
			parameters[0].Value = CarID;
			// False when no car has this id.
			return DbHelperMSSQL.ExecuteSql("delete from Park_CarInfo where CarID=@CarID", parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_CarInfo GetModel(int CarID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CarID", SqlDbType.Int,4)};
			parameters[0].Value = CarID;

			// Reads the first row only; the using block disposes the reader on both return paths.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader("select * from Park_CarInfo where CarID=@CarID", parameters))
			{
				if (dr.Read())
				{
					return new PELVOTO.Entity.Park_CarInfo(dr);
				}
				return null;
			}
		}

		/// <summary>
		/// 按卡号得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_CarInfo GetModelByCardNo(string CardNo)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,20)};
			parameters[0].Value = CardNo;

			// top 1 with no order by: if several cars share a card number, which one is returned
			// is not fixed.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader("select top 1 * from Park_CarInfo where CardNo=@CardNo", parameters))
			{
				if (dr.Read())
				{
					return new PELVOTO.Entity.Park_CarInfo(dr);
				}
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_CarInfo> GetList()
		{
			IList<PELVOTO.Entity.Park_CarInfo> m_entitys = new List<PELVOTO.Entity.Park_CarInfo>();
			// Sorted by ascending CarID.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader("select * from Park_CarInfo order by CarID"))
			{
				while (dr.Read())
				{
					m_entitys.Add(new PELVOTO.Entity.Park_CarInfo(dr));
				}
			}
			return m_entitys;
		}

		/// <summary>
		/// 分页实现方法,输入参数为页大小，页索引，返回数据表和记录总数
		/// </summary>
		public IList<PELVOTO.Entity.VW_Park_CarInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)};

			// An empty filter is replaced by an always-true condition so the procedure always
			// receives a where clause; a supplied filter is likewise expected to include the where
			// keyword.
			if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }

			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Pages over the VW_Park_CarInfo view rather than the table, selecting all columns
			// with CarID as the key column.
			parameters[3].Value = "VW_Park_CarInfo";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "CarID";
			// The returned DataSet carries the page rows in Tables[0] and the total match count in
			// the first cell of Tables[1].
			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

			IList<PELVOTO.Entity.VW_Park_CarInfo> m_entitys = new List<PELVOTO.Entity.VW_Park_CarInfo>();
			// When no DataSet comes back the list stays empty and RecordCount keeps the value the
			// caller passed in.
			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
					m_entitys = PELVOTO.Entity.VW_Park_CarInfo.GetList(ds.Tables[0]);
				}
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return m_entitys;
		}
	}
}
