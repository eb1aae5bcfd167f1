/*
 * Manages plates that get a daily free parking allowance over a date range, stored in
 * Park_LicensePlateDiscount. Add records the creator fields and Update the modifier fields, so one
 * row keeps both sets. Single reads and the paged list both build entities from an IDataReader.
 * The paged path turns the procedure's in-memory table into a reader, so the same entity
 * constructor serves both.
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
	/// 数据访问类:Park_LicensePlateDiscount(车牌每日免费时长名单)
	/// </summary>
	public class Park_LicensePlateDiscount:PELVOTO.Interface.IPark_LicensePlateDiscount
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = AutoID;
			// True when a row with this AutoId exists.
			return DbHelperMSSQL.Exists("select count(1) from Park_LicensePlateDiscount where AutoId=@AutoId", parameters);
		}

		/// <summary>
		/// 增加一条数据(创建人、创建时间)
		/// </summary>
		public int Add(PELVOTO.Entity.Park_LicensePlateDiscount model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@LicensePlate", SqlDbType.NVarChar,20),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@EndDateTime", SqlDbType.DateTime),
					new SqlParameter("@EveryDayFreeTime", SqlDbType.Int,4),
					new SqlParameter("@COperID", SqlDbType.Int,4),
					new SqlParameter("@COperDateTime", SqlDbType.DateTime)};
			parameters[0].Value = model.LicensePlate;
			parameters[1].Value = model.StartDateTime;
			parameters[2].Value = model.EndDateTime;
			parameters[3].Value = model.EveryDayFreeTime;
			parameters[4].Value = model.COperID;
			parameters[5].Value = model.COperDateTime;
			// The insert and SCOPE_IDENTITY run as one batch so the AutoId of this row is
			// returned; 0 when none comes back.
			object newId = DbHelperMSSQL.GetSingle("insert into Park_LicensePlateDiscount(LicensePlate,StartDateTime,EndDateTime,EveryDayFreeTime,COperID,COperDateTime) values(@LicensePlate,@StartDateTime,@EndDateTime,@EveryDayFreeTime,@COperID,@COperDateTime);select SCOPE_IDENTITY()", parameters);
			return newId == null ? 0 : Convert.ToInt32(newId);
		}

		/// <summary>
		/// 更新一条数据(修改人、修改时间)
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_LicensePlateDiscount model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@LicensePlate", SqlDbType.NVarChar,20),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@EndDateTime", SqlDbType.DateTime),
					new SqlParameter("@EveryDayFreeTime", SqlDbType.Int,4),
					new SqlParameter("@NOperID", SqlDbType.Int,4),
					new SqlParameter("@MOperDateTime", SqlDbType.DateTime)};
			// AutoId picks the row; plate, period, daily free time and modifier fields are
			// overwritten, while the creator fields keep their stored values.
			parameters[0].Value = model.AutoId;
			parameters[1].Value = model.LicensePlate;
			parameters[2].Value = model.StartDateTime;
			parameters[3].Value = model.EndDateTime;
			parameters[4].Value = model.EveryDayFreeTime;
			parameters[5].Value = model.NOperID;
			parameters[6].Value = model.MOperDateTime;
			int rows = DbHelperMSSQL.ExecuteSql("update Park_LicensePlateDiscount set LicensePlate=@LicensePlate,StartDateTime=@StartDateTime,EndDateTime=@EndDateTime,EveryDayFreeTime=@EveryDayFreeTime,NOperID=@NOperID,MOperDateTime=@MOperDateTime where AutoId=@AutoId", parameters);
			// False when no row has this AutoId.
			return rows > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = AutoID;
			return DbHelperMSSQL.ExecuteSql("delete from Park_LicensePlateDiscount where AutoId=@AutoId", parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_LicensePlateDiscount GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
			parameters[0].Value = AutoID;
			// select * so the entity constructor sees every column; the using block closes the
			// reader before null is returned.
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader("select * from Park_LicensePlateDiscount where AutoId=@AutoId", parameters))
			{
				if (dr.Read())
				{
					return new PELVOTO.Entity.Park_LicensePlateDiscount(dr);
				}
			}
			return null;
		}

		/// <summary>
		/// 分页实现方法,输入参数为页大小，页索引，返回数据表和记录总数
		/// </summary>
		public IList<PELVOTO.Entity.Park_LicensePlateDiscount> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			// An empty filter becomes an always-true condition, so the procedure gets a where
			// clause even when the caller gives none.
			if (string.IsNullOrWhiteSpace(Where)) { Where = " where 2>1 "; }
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
			parameters[3].Value = "Park_LicensePlateDiscount";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoId";
			// Pageation returns the requested page in Tables[0] and the total match count in the
			// first cell of Tables[1].
			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
			IList<PELVOTO.Entity.Park_LicensePlateDiscount> list = new List<PELVOTO.Entity.Park_LicensePlateDiscount>();
			if (ds != null)
			{
				// CreateDataReader exposes the in-memory page as an IDataReader, so the same
				// reader-based constructor used by GetModel builds each entity.
				using (IDataReader dr = ds.Tables[0].CreateDataReader())
				{
					while (dr.Read())
					{
						list.Add(new PELVOTO.Entity.Park_LicensePlateDiscount(dr));
					}
				}
				// Set only when a DataSet came back; otherwise RecordCount keeps the caller's
				// value and the list is empty.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
		}
	}
}
