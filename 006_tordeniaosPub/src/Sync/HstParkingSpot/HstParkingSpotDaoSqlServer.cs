/*
 * Reads every row of HST_ParkingSpotSync and turns each one into a parking-spot report model ready
 * to send. GetList passes the query to DBAccessor.Query with this object as the row processor.
 * ProcessResultSet maps one DataRow onto a model.
 */
using System;
using System.Data;
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;

namespace tordenia.os.Pub.Sync.HstParkingSpot
{
	/// <summary>
	/// 实时汽位信息上报Dao实现-SqlServer。
	/// </summary>
	public class HstParkingSpotDaoSqlServer : DaoBase, HstParkingSpotDao, DBResultSetProcessor
	{
        private const string SQL_GET =
               @"SELECT actTime,parkingSpotId,totBerthNum,monthlyBerthNum,guesBerthNum,
                                                totRemainNum,monthlyRemainNum,guesRemainNum,platformId,Status
                                           FROM HST_ParkingSpotSync";

		/// <summary>
		/// 查询结果集处理
		/// </summary>
		/// <param name="row">指定的DataRow。</param>
		/// <returns>HstParkingSpotModel 返回对象实例.</returns>
		public object ProcessResultSet(DataRow row)
		{
			var model = new HstParkingSpotModel();
            // The server flag is read again for each row. For Dortavia or Norvebex the row becomes
            // a DortaviaParkingSpotModel, otherwise a plain HstParkingSpotModel, and both get the
            // same field mapping below.
            if (
                "Dortavia".Equals(Config.Get("config.server.flag"))
                || "Norvebex".Equals(Config.Get("config.server.flag"))
                )
            {
                model = new DortaviaParkingSpotModel();
            }
            else
            {
                model = new HstParkingSpotModel();
            }

            // Each row gets a fresh sequence number as its Version and is marked successful.
            // CommandID uses the HstParkingSpotModel type code even for the Dortavia subtype.
            model.Version = PackageUtil.NewSeqNo();
            model.Status = PackageConfig.SuccessFlag;
			model.CommandID = HstParkingSpotModel.PACKAGE_TYPE; 
            // ActTime is formatted only when the column holds a value; a NULL leaves it at its
            // default. The other columns go through Convert.ToString, which turns NULL into an
            // empty string, and the table's Status column is stored in ComStatus.
            if (row["ActTime"] != DBNull.Value)
            {
                model.ActTime = DateUtil.ToLongText(Convert.ToDateTime(row["ActTime"]));
            }
            model.ParkingSpotId = Convert.ToString(row["ParkingSpotId"]);
            model.TotBerthNum = Convert.ToString(row["TotBerthNum"]);
            model.MonthlyBerthNum = Convert.ToString(row["MonthlyBerthNum"]);
            model.GuesBerthNum = Convert.ToString(row["GuesBerthNum"]);
            model.TotRemainNum = Convert.ToString(row["TotRemainNum"]);
            model.MonthlyRemainNum = Convert.ToString(row["MonthlyRemainNum"]);
            model.GuesRemainNum = Convert.ToString(row["GuesRemainNum"]);
            model.PlatformId = Convert.ToString(row["PlatformId"]);
            model.ComStatus = Convert.ToString(row["Status"]);
            return model;
		}

        public List<HstParkingSpotModel> GetList()
        {
            return DBAccessor.Query<HstParkingSpotModel>(SQL_GET, this);
        }

	}
}
