/*
 * Reads and writes electric-charging log rows in Cat_ChargingLog and copies them into
 * Cat_ChargingLogHistory. The SQL templates hold the column lists. Lookups append a WHERE clause
 * to SQL_GET, and ProcessResultSet, which this class hands to DBAccessor.Query, turns each
 * returned DataRow into a ChargingModel. AddCharging fills the VALUES list of SQL_INSERT partly
 * with named parameters and partly with literal text, and MoveToHistory appends an AutoID filter
 * to SQL_MOVE. Methods that bind parameters create them first and clear them after executing.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using System.Data;
using System.Globalization;

namespace tordenia.os.CATone.Charging
{
    public class ChargingDaoSqlServer: DaoBase, ChargingDao, DBResultSetProcessor
    {
        #region Sql 模板

        private const string SQL_GET = @"
            SELECT AutoID,AreaID,LicensePlate,OrderNo,StartTime,EndTime,CharingTime,StationId
                  ,StationNo,StationName,Power,ElecMoney,ServiceMoney
                  ,ParkOverTime,DiscountName,CDateTime
              FROM Cat_ChargingLog";

        /// <summary>
        /// {0} receives the fifteen comma-separated values built by AddCharging, in the same order
        /// as this column list; AutoID is not among the inserted columns.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_ChargingLog
                       (AreaID,LicensePlate,OrderNo,StartTime,EndTime,CharingTime,StationId
                       ,StationNo,StationName,Power,ElecMoney,ServiceMoney
                       ,ParkOverTime,DiscountName,CDateTime)
                 VALUES
                       ({0})";

        /// <summary>
        /// This template has no WHERE of its own, and MoveToHistory appends one. AutoID is copied
        /// as well, so the history row keeps the live row's number.
        /// </summary>
        private const string SQL_MOVE = @"
            INSERT INTO Cat_ChargingLogHistory
                       (AutoID,AreaID,LicensePlate,OrderNo,StartTime,EndTime,CharingTime,StationId
                       ,StationNo,StationName,Power,ElecMoney,ServiceMoney
                       ,ParkOverTime,DiscountName,CDateTime)
                SELECT AutoID,AreaID,LicensePlate,OrderNo,StartTime,EndTime,CharingTime,StationId
                       ,StationNo,StationName,Power,ElecMoney,ServiceMoney
                       ,ParkOverTime,DiscountName,CDateTime
              FROM Cat_ChargingLog";
        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Columns that may be DBNull are checked first and left at the model's default when null.
        /// String columns go through Convert.ToString, which gives an empty string for DBNull.
        /// AutoID and AreaID are read without a null check.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ChargingModel entity = new ChargingModel();
            
            entity.AutoID = Convert.ToInt64(row["AutoID"]);
            entity.AreaID = Convert.ToInt32(row["AreaID"]);
            entity.LicensePlate = Convert.ToString(row["LicensePlate"]);
            entity.OrderNo = Convert.ToString(row["OrderNo"]);
            if (DBNull.Value != row["StartTime"])
            {
                entity.StartTime = Convert.ToDateTime(row["StartTime"]);
            }
            if (DBNull.Value != row["EndTime"])
            {
                entity.EndTime = Convert.ToDateTime(row["EndTime"]);
            }
            if (DBNull.Value != row["CharingTime"])
            {
                entity.CharingTime = Convert.ToInt32(row["CharingTime"]);
            }
            entity.StationId = Convert.ToString(row["StationId"]);
            entity.StationNo = Convert.ToString(row["StationNo"]);
            entity.StationName = Convert.ToString(row["StationName"]);
            if (DBNull.Value != row["Power"])
            {
                entity.Power = Convert.ToSingle(row["Power"]);
            }
            if (DBNull.Value != row["ElecMoney"])
            {
                entity.ElecMoney = Convert.ToSingle(row["ElecMoney"]);
            }
            if (DBNull.Value != row["ServiceMoney"])
            {
                entity.ServiceMoney = Convert.ToSingle(row["ServiceMoney"]);
            }
            entity.ParkOverTime = Convert.ToString(row["ParkOverTime"]);
            entity.DiscountName = Convert.ToString(row["DiscountName"]);
            if (DBNull.Value != row["CDateTime"])
            {
                entity.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return entity;
        }

        public ChargingModel GetCharging(int areaId, string orderNo)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            // A null order number is bound as an empty string. When several rows match, only the
            // first row returned is used, and null means no match.
            DBAccessor.AddParameters(1, "@OrderNo", orderNo ?? string.Empty);
            List<ChargingModel> list = DBAccessor.Query<ChargingModel>(
                string.Format("{0} where AreaID=@AreaID and OrderNo=@OrderNo",
                    SQL_GET),
                this);
            DBAccessor.ClearParameters();
            return (list != null && list.Count > 0 ? list[0] : null);
        }

        public ChargingModel GetCharging(string licensePlate)
        {
            DBAccessor.CreateParameters(1);
            // The same empty-string rule applies to a null plate. The query has no ORDER BY, so
            // when several rows share one plate, the row returned depends on the database's row
            // order.
            DBAccessor.AddParameters(0, "@LicensePlate", licensePlate ?? string.Empty);
            List<ChargingModel> list = DBAccessor.Query<ChargingModel>(
                string.Format("{0} where LicensePlate=@LicensePlate",
                    SQL_GET),
                this);
            DBAccessor.ClearParameters();
            return (list != null && list.Count > 0 ? list[0] : null);
        }

        public int AddCharging(ChargingModel charging)
        {
            // Seven parameters, at indexes 0 to 6, cover the text fields; numbers and dates are
            // written into the SQL text instead. The values must stay in the order of SQL_INSERT's
            // column list, because adding or moving one here without changing the other shifts
            // every later value into the wrong column.
            DBAccessor.CreateParameters(7);
            StringBuilder fieldValues = new StringBuilder();
            fieldValues.Append("").Append(charging.AreaID).Append(",");
            fieldValues.Append("@LicensePlate,");
            // LicensePlate and OrderNo fall back to an empty string, while the station, overtime
            // and discount strings below are bound as DBNull when null.
            DBAccessor.AddParameters(0, "@LicensePlate", charging.LicensePlate ?? string.Empty);
            fieldValues.Append("@OrderNo,");
            DBAccessor.AddParameters(1, "@OrderNo", charging.OrderNo ?? string.Empty);
            fieldValues.Append("").Append(GetFieldValueSql(charging.StartTime)).Append(",");
            fieldValues.Append("").Append(GetFieldValueSql(charging.EndTime)).Append(",");
            fieldValues.Append("").Append(charging.CharingTime).Append(",");
            fieldValues.Append("@StationId,");
            DBAccessor.AddParameters(2, "@StationId", (object)charging.StationId ?? DBNull.Value);
            fieldValues.Append("@StationNo,");
            DBAccessor.AddParameters(3, "@StationNo", (object)charging.StationNo ?? DBNull.Value);
            fieldValues.Append("@StationName,");
            DBAccessor.AddParameters(4, "@StationName", (object)charging.StationName ?? DBNull.Value);
            // Floats are appended with the invariant culture, so the decimal separator is always
            // a period regardless of the current culture.
            fieldValues.Append("").Append(charging.Power.ToString(CultureInfo.InvariantCulture)).Append(",");
            fieldValues.Append("").Append(charging.ElecMoney.ToString(CultureInfo.InvariantCulture)).Append(",");
            fieldValues.Append("").Append(charging.ServiceMoney.ToString(CultureInfo.InvariantCulture)).Append(",");
            fieldValues.Append("@ParkOverTime,");
            DBAccessor.AddParameters(5, "@ParkOverTime", (object)charging.ParkOverTime ?? DBNull.Value);
            fieldValues.Append("@DiscountName,");
            DBAccessor.AddParameters(6, "@DiscountName", (object)charging.DiscountName ?? DBNull.Value);
            // CDateTime is always the local time of insertion rather than a value from the model.
            // It is the last value, so it takes no trailing comma.
            fieldValues.Append("").Append(GetFieldValueSql(DateTime.Now)).Append("");
            int records = DBAccessor.ExecuteNonQuery(
                string.Format(SQL_INSERT,
                    fieldValues));
            DBAccessor.ClearParameters();
            return records;
        }

        /// <summary>
        /// Inserts a copy only, and the live Cat_ChargingLog row stays in place. Returns the number
        /// of rows copied, which is 0 when no row has that AutoID.
        /// </summary>
        public int MoveToHistory(long autoId)
        {
            return DBAccessor.ExecuteNonQuery(
                string.Format("{0} where AutoID={1}",
                    SQL_MOVE,
                    autoId));
        }
        #endregion
    }
}
