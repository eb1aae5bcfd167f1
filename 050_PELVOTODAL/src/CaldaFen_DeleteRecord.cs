/*
 * Keeps a plain table of plate numbers with a type code in CaldaFen_DeleteRecord. Each call builds
 * SqlParameters and runs one statement through DbHelperMSSQL, and the list hands every reader row
 * to the entity constructor.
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
	/// 数据访问类:CaldaFen_DeleteRecord(删除记录:车牌、类型)
	/// </summary>
	public class CaldaFen_DeleteRecord:PELVOTO.Interface.ICMPark_DeleteRecord
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PELVOTO.Entity.CaldaFen_DeleteRecord model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.NVarChar,20),
					new SqlParameter("@Type", SqlDbType.Int,4)};
			// A null plate is stored as database NULL rather than being sent as a null parameter
			// value.
			parameters[0].Value = (object)model.Plate ?? DBNull.Value;
			parameters[1].Value = model.Type;
			return DbHelperMSSQL.ExecuteSql("insert into CaldaFen_DeleteRecord(Plate,Type) values(@Plate,@Type)", parameters);
		}

		/// <summary>
		/// 删除该车牌的记录
		/// </summary>
		public bool Delete(string plate)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Plate", SqlDbType.NVarChar,20)};
			parameters[0].Value = plate;
			// Removes every row with this plate, so duplicates go together; true when at least one
			// row was deleted.
			return DbHelperMSSQL.ExecuteSql("delete from CaldaFen_DeleteRecord where Plate=@Plate", parameters) > 0;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.CaldaFen_DeleteRecord> GetList()
		{
			IList<PELVOTO.Entity.CaldaFen_DeleteRecord> list = new List<PELVOTO.Entity.CaldaFen_DeleteRecord>();
			using (IDataReader dr = DbHelperMSSQL.ExecuteReader("select Plate,Type from CaldaFen_DeleteRecord"))
			{
				while (dr.Read())
				{
					list.Add(new PELVOTO.Entity.CaldaFen_DeleteRecord(dr));
				}
			}
			return list;
		}
	}
}
