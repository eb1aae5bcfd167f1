/*
 * Loads one vehicle ledger row from Park_Ledger by its CardInID. GetLedger appends a WHERE clause
 * to the fixed column list and passes the SQL and this object to DBAccessor.Query, which calls
 * ProcessResultSet back for each row to build a LedgerModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    public class LedgerDaoSqlServer : DaoBase, LedgerDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询进出台账所使用的SQL语句
        /// </summary>
        private const string SQL_GET = @"SELECT CardInID
                                              ,EnvironmentalCode
                                              ,LicensePlate
                                              ,RegisterDate
                                              ,VIN
                                              ,EngineNO
                                              ,DischargeStage
                                              ,AccompanyList
                                              ,DrivingLicense
                                              ,ShipmentName
                                              ,FreightVolume
                                              ,MotorcadeName,PlateColor,FuelType,CarType
                                          FROM Park_Ledger";

        #region DBResultSetProcessor Members

        public Object ProcessResultSet(DataRow row)
        {
            LedgerModel model = new LedgerModel();
            // Convert.ToInt64 is applied without a DBNull check, so CardInID must be non-NULL in
            // every row.
            model.CardInID = Convert.ToInt64(row["CardInID"]);
            model.EnvironmentalCode = Convert.ToString(row["EnvironmentalCode"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            // PlateColor, RegisterDate and FreightVolume are checked against DBNull so those
            // properties keep their defaults; Convert.ToString turns DBNull text columns into
            // empty strings.
            if (DBNull.Value != row["PlateColor"])
            {
                model.PlateColor = Convert.ToInt32(row["PlateColor"]);
            }
            model.FuelType = Convert.ToString(row["FuelType"]);
            model.CarType = Convert.ToString(row["CarType"]);
			if (DBNull.Value != row["RegisterDate"])
			{
				model.RegisterDate = Convert.ToDateTime(row["RegisterDate"]);
			}
            model.VIN = Convert.ToString(row["VIN"]);
            model.EngineNO = Convert.ToString(row["EngineNO"]);
            model.DischargeStage = Convert.ToString(row["DischargeStage"]);
            model.AccompanyList = Convert.ToString(row["AccompanyList"]);
            model.DrivingLicense = Convert.ToString(row["DrivingLicense"]);
            model.ShipmentName = Convert.ToString(row["ShipmentName"]);
			if (DBNull.Value != row["FreightVolume"])
            {
                model.FreightVolume = Convert.ToDecimal(row["FreightVolume"]);
            }
            model.MotorcadeName = Convert.ToString(row["MotorcadeName"]);
            return model;
        }

        #endregion

        /// <summary>
        /// 获取一条完整的进出台账信息
        /// </summary>
        /// <param name="cardInID">进出记录编号</param>
        /// <returns>一条完整的进出台账信息</returns>
        public LedgerModel GetLedger(Int64 cardInID)
        {
            // The ID is formatted straight into the SQL text, for example 1024 gives "... FROM
            // Park_Ledger WHERE CardInID = 1024".
            string sql = string.Format("{0} WHERE CardInID = {1}", SQL_GET, cardInID);
            // 调用数据库，查询数据
            List<LedgerModel> list = DBAccessor.Query<LedgerModel>(sql, this);
            // Returns null when nothing matches; if several rows share the ID, only the first is
            // returned.
            return (null == list || 0 == list.Count) ? null : list[0];
        }
    }
}
