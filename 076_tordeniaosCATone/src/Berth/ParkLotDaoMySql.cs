/*
 * Makes the MySQL parking-lot status update an upsert: it runs the inherited UPDATE and, if no row
 * was affected, the inherited INSERT.
 */
using tordenia.os.Park.BerthStatus;
using tordenia.os.Util;
namespace tordenia.os.CATone.Berth
{
	//MySQL版车位状态数据访问类
	public class ParkLotDaoMySql : ParkLotDaoSqlServer
	{
		public override int UpdateParkLot(ParkLotModel parkLot)
		{
			string updateSql = GetUpdateSql(parkLot);
			int ret = DBAccessor.ExecuteNonQuery(updateSql);
			if (ret == 0)
			{
				string insertSql = GetInsertSql(parkLot);
				ret = DBAccessor.ExecuteNonQuery(insertSql);
			}
			return ret;
		}
	}
}
