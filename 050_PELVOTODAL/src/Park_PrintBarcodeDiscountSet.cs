/*
 * Records printed coupon batches in Park_PrintBarcodeDiscount and finds a batch's AutoID again
 * afterwards. Add returns only the affected row count. A caller needing the new id follows it with
 * GetMainIdToBusiness, passing the same business, discount and print time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:Park_PrintBarcodeDiscount(优惠券打印批次)
	/// </summary>
	public class Park_PrintBarcodeDiscountSet:PELVOTO.Interface.IPark_PrintBarcodeDiscount
	{
		/// <summary>
		/// 增加一条打印批次,返回影响行数
		/// </summary>
		public int Add(PELVOTO.Entity.Park_PrintBarcodeDiscount model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@DiscountId", SqlDbType.Int,4),
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@SpaceDay", SqlDbType.BigInt,8),
					new SqlParameter("@EveryDayMaxNo", SqlDbType.Int,4),
					new SqlParameter("@ExpiryDate", SqlDbType.DateTime),
					new SqlParameter("@PrintTotalPage", SqlDbType.Int,4),
					new SqlParameter("@PrintDate", SqlDbType.DateTime),
					new SqlParameter("@OperId", SqlDbType.Int,4)};
			// Any null field is written as database NULL.
			parameters[0].Value = (object)model.DiscountId ?? DBNull.Value;
			parameters[1].Value = (object)model.BusinessId ?? DBNull.Value;
			parameters[2].Value = (object)model.SpaceDay ?? DBNull.Value;
			parameters[3].Value = (object)model.EveryDayMaxNo ?? DBNull.Value;
			parameters[4].Value = (object)model.ExpiryDate ?? DBNull.Value;
			parameters[5].Value = (object)model.PrintTotalPage ?? DBNull.Value;
			parameters[6].Value = (object)model.PrintDate ?? DBNull.Value;
			parameters[7].Value = (object)model.OperId ?? DBNull.Value;
			// Returns the affected row count, not the new AutoID.
			return DbHelperMSSQL.ExecuteSql("insert into Park_PrintBarcodeDiscount(DiscountId,BusinessId,SpaceDay,EveryDayMaxNo,ExpiryDate,PrintTotalPage,PrintDate,OperId) values(@DiscountId,@BusinessId,@SpaceDay,@EveryDayMaxNo,@ExpiryDate,@PrintTotalPage,@PrintDate,@OperId)", parameters);
		}

		/// <summary>
		/// 商家、优惠、打印时间对应的打印批次号
		/// </summary>
		public int GetMainIdToBusiness(int BusinessId, int DiscountId, DateTime PrintDate)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@DiscountId", SqlDbType.Int,4),
					new SqlParameter("@PrintDate", SqlDbType.DateTime)};
			parameters[0].Value = BusinessId;
			parameters[1].Value = DiscountId;
			parameters[2].Value = PrintDate;
			// PrintDate must equal the stored value exactly; max(AutoID) picks the newest batch
			// when the same business, discount and time were printed more than once.
			object lastAutoId = DbHelperMSSQL.GetSingle("select max(AutoID) from Park_PrintBarcodeDiscount where BusinessId=@BusinessId and DiscountId=@DiscountId and PrintDate=@PrintDate", parameters);
			// 0 when GetSingle returns null.
			return lastAutoId == null ? 0 : Convert.ToInt32(lastAutoId);
		}
	}
}
