/*
 * Provides the MySQL data-access classes, which reuse the SQL Server classes' SQL builders. The
 * booking-config update becomes an upsert: it fills empty create and update dates, runs the
 * UPDATE, and runs an INSERT when no row was affected. The organization DAO inherits everything
 * unchanged.
 */
using System;
using tordenia.os.Park.Booking;
using tordenia.os.Util;
namespace tordenia.os.CATone.Area
{
	/// <summary>
	/// 车场预约配置数据访问类。
	/// </summary>
	public class ParkBookingConfigDaoMySql : ParkBookingConfigDaoSqlServer
	{
		public override int UpdateParkBookingConfig(BookingConfigModel bookingConfig)
		{
			DateTime now = DateTime.Now;
			// The dates are filled before either SQL string is built, so a fallback insert gets
			// the same timestamps.
			if (DateUtil.IsEmpty(bookingConfig.CreateDate)) { bookingConfig.CreateDate = now; }
			if (DateUtil.IsEmpty(bookingConfig.UpdateDate)) { bookingConfig.UpdateDate = now; }
			string updateSql = GetUpdateSql(bookingConfig);
			int ret = DBAccessor.ExecuteNonQuery(updateSql);
			if (ret == 0)
			{
				string insertSql = GetInsertSql(bookingConfig);
				ret = DBAccessor.ExecuteNonQuery(insertSql);
			}
			return ret;
		}
	}

	//MySQL版机构数据访问类
	public class OrganizationDaoMySql : OrganizationDaoSqlServer { }
}
